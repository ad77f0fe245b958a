using System.Drawing;
using System.Drawing.Drawing2D;

namespace DllImageUtil
{
    /// <summary>
    /// Loads image files and copies rectangles out of bitmaps for the splitters.
    /// </summary>
    public class ImageUtil
    {
        /// <summary>
        /// A new bitmap of the rectangle's size holding that area of bmp. The part of the
        /// rectangle outside bmp stays transparent.
        /// </summary>
        public static Bitmap copyImage(Bitmap bmp, Rectangle rect)
        {
            Bitmap cutBmp = new Bitmap(rect.Width, rect.Height);
            Rectangle srcRect = Rectangle.Intersect(rect, new Rectangle(0, 0, bmp.Width, bmp.Height));
            if (srcRect.Width > 0 && srcRect.Height > 0)
            {
                using (Graphics g = Graphics.FromImage(cutBmp))
                {
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.PixelOffsetMode = PixelOffsetMode.Half;
                    Rectangle destRect = new Rectangle(srcRect.X - rect.X, srcRect.Y - rect.Y, srcRect.Width, srcRect.Height);
                    g.DrawImage(bmp, destRect, srcRect, GraphicsUnit.Pixel);
                }
            }
            return cutBmp;
        }

        public static Image FromFile(string fileName)
        {
            return Image.FromFile(fileName);
        }
    }
}
