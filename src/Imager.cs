/*
 * Writes a bitmap to a file at a given quality, and shrinks a bitmap to a target width while
 * keeping its aspect ratio. When GetThumnail builds a new bitmap it disposes the one passed in, so
 * the caller must use only the returned object afterwards.
 */
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;


namespace WindowsFormsApplication1 {
    public class Imager {
        /// <summary>  
        /// 保存图片  
        /// </summary>  
        /// <param name="bitmap">Image对象</param>  
        /// <param name="fileName">路径</param>  
        /// <param name="quality">保存质量</param>  
        public static void Save( Bitmap bitmap, string fileName, int quality ) {
            EncoderParameters p = new EncoderParameters();
            // The cast to long selects the EncoderParameter overload that takes a long value for
            // the quality setting.
            p.Param[0] = new EncoderParameter( System.Drawing.Imaging.Encoder.Quality, ( long )quality );
            // Takes whichever encoder sits at position 1 in the installed list, without checking
            // its format.
            ImageCodecInfo info = ImageCodecInfo.GetImageEncoders()[1];
            bitmap.Save( fileName, info, p );
        }

        /// <summary>  
        /// 生成缩略图  
        /// </summary>  
        /// <param name="image">Image对象</param>  
        /// <param name="size">要缩小到的尺寸</param>  
        /// <returns>Image对象</returns>  
        public static Bitmap GetThumnail( Bitmap image, Size size ) {
            // Only shrinks when the source is wider than the target; otherwise the same object
            // comes back unchanged. Example: 800x600 to width 200 gives scale 4 and height 150.
            if( !size.IsEmpty && !image.Size.IsEmpty && image.Width > size.Width ) {
                double scale = (double)image.Width / size.Width;
                Size newSize = size;
                newSize.Height = ( int )( image.Height / scale );

                Bitmap result = new Bitmap( newSize.Width, newSize.Height );
                using( Graphics graphic = Graphics.FromImage( result ) ) {
                    // The white fill shows through wherever the source has transparent pixels,
                    // since drawing blends with SourceOver.
                    graphic.FillRectangle( Brushes.White, new Rectangle( new Point( 0, 0 ), size ) );

                    graphic.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    graphic.SmoothingMode = SmoothingMode.HighQuality;
                    graphic.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    graphic.CompositingMode = CompositingMode.SourceOver;
                    graphic.CompositingQuality = CompositingQuality.HighQuality;

                    Rectangle newRect = new Rectangle( new Point( 0, 0 ), newSize );
                    graphic.DrawImage( image, newRect, new Rectangle( new Point(0, 0), image.Size), GraphicsUnit.Pixel );

                    // The source is disposed here, so the caller's reference to it is no longer
                    // usable.
                    image.Dispose();
                    graphic.Dispose();
                }

                return result;
            }

            return image;
        }

        public enum ThumnalMode : byte {
            /// <summary>  
            /// 完整缩小  
            /// </summary>  
            Full = 0,
            /// <summary>  
            /// 从原图截取指定大小  
            /// </summary>  
            CUT = 1,
        }
    }
}
