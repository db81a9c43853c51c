/*
 * Loads the image named by the first argument, shrinks it to the width given third, saves it at
 * the given quality, and prints its size.
 */
using System;
using System.Drawing;

namespace WindowsFormsApplication1 {
    class Program {
        // Example IN OUT WIDTH QUALITY
        static void Main( string[] args ) {
            Bitmap image = new Bitmap( args[0] );
            // Height is passed as 0; the tests expect the height to follow from the width.
            Bitmap thumbnail = Imager.GetThumnail( image, new Size( int.Parse( args[2] ), 0 ) );
            Imager.Save( thumbnail, args[1], int.Parse( args[3] ) );
            Console.WriteLine( "{0} {1}x{2}", args[1], thumbnail.Width, thumbnail.Height );
        }
    }
}
