using System;
using System.Collections.Generic;
using System.Drawing;
using DllFastSplitImage;

namespace Example
{
    /// <summary>
    /// Reads an edge image, prints its arrangement, its cut lines and the strips cut along them,
    /// then cuts the file into an N x N grid of tile files plus their overlap tiles.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: mono Example.exe IMAGE [N]");
                return;
            }
            int n = args.Length > 1 ? int.Parse(args[1]) : 3;
            Bitmap bmp = new Bitmap(args[0]);
            Console.WriteLine("isOldArrange: " + FastSplitImage.isOldArrange(bmp));
            List<int> linePos = FastSplitImage.splitImgToFour(bmp);
            Console.WriteLine("cut lines: " + string.Join(", ", linePos));
            foreach (Bitmap strip in FastSplitImage.splitImge(bmp, linePos, 1))
            {
                Console.WriteLine("strip width: " + strip.Width);
            }

            int widthStep, heightStep;
            List<string> tiles = FastSplitImage.splitImgToManyByCrossLineReturnFileNameList(args[0], n, out widthStep, out heightStep);
            Console.WriteLine("steps: " + widthStep + " x " + heightStep);
            foreach (string tile in tiles)
            {
                Console.WriteLine(tile);
            }
        }
    }
}
