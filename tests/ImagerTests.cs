/*
 * Xunit tests of Imager that check JPEG output size against quality, width-based scaling that
 * disposes the source, and a passthrough when the image is narrow or the size is empty.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace WindowsFormsApplication1 {
    public class ImagerTests {
        [Fact]
        public void SaveWritesSmallerJpegAtLowerQuality() {
            string low = Path.GetTempFileName(), high = Path.GetTempFileName();
            using( Bitmap bitmap = new Bitmap( 64, 64 ) ) {
                for( int x = 0; x < 64; x++ )
                    for( int y = 0; y < 64; y++ )
                        bitmap.SetPixel( x, y, Color.FromArgb( x * 4, y * 4, ( x * y ) % 256 ) );
                Imager.Save( bitmap, low, 10 );
                Imager.Save( bitmap, high, 95 );
            }
            byte[] bytes = File.ReadAllBytes( low );
            // 0xFF 0xD8 opens every JPEG file.
            Assert.Equal( new byte[] { 0xFF, 0xD8 }, new[] { bytes[0], bytes[1] } );
            Assert.True( bytes.Length < new FileInfo( high ).Length );
        }

        [Fact]
        public void GetThumnailShrinksByWidthAndDisposesSource() {
            Bitmap image = new Bitmap( 1600, 1200 );
            using( Graphics g = Graphics.FromImage( image ) )
                g.Clear( Color.Red );
            using( Bitmap thumb = Imager.GetThumnail( image, new Size( 400, 50 ) ) ) {
                // Only the width counts: 1600x1200 scaled by a quarter gives 400x300, ignoring
                // height 50.
                Assert.Equal( new Size( 400, 300 ), thumb.Size );
                Assert.Equal( Color.Red.ToArgb(), thumb.GetPixel( 200, 150 ).ToArgb() );
            }
            // A disposed Bitmap throws here, proving the source was disposed.
            Assert.Throws<ArgumentException>( () => image.Width );
        }

        [Fact]
        public void GetThumnailReturnsSameImageWhenNarrowOrSizeEmpty() {
            using( Bitmap image = new Bitmap( 100, 80 ) ) {
                Assert.Same( image, Imager.GetThumnail( image, new Size( 400, 50 ) ) );
                Assert.Same( image, Imager.GetThumnail( image, Size.Empty ) );
            }
        }
    }
}
