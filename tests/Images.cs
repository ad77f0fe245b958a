using System.Drawing;

namespace DllFastSplitImage.Tests
{
    /// <summary>
    /// Test images made in code.
    /// </summary>
    public static class Images
    {
        public static Color cellColor(int column, int row)
        {
            return Color.FromArgb(255, 40 + 50 * column, 40 + 50 * row, 200);
        }

        /// <summary>
        /// An n x n grid of cells of the given size, each filled with cellColor.
        /// </summary>
        public static Bitmap makeGrid(int n, int cellWidth, int cellHeight)
        {
            Bitmap bmp = new Bitmap(n * cellWidth, n * cellHeight);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        using (SolidBrush brush = new SolidBrush(cellColor(i, j)))
                        {
                            g.FillRectangle(brush, i * cellWidth, j * cellHeight, cellWidth, cellHeight);
                        }
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// A white (fully lit) edge image.
        /// </summary>
        public static Bitmap makeLit(int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
            }
            return bmp;
        }

        /// <summary>
        /// Blackens column x, leaving its first lit rows lit.
        /// </summary>
        public static void darkenColumn(Bitmap bmp, int x, int lit)
        {
            for (int y = lit; y < bmp.Height; y++)
            {
                bmp.SetPixel(x, y, Color.Black);
            }
        }

        public static void assertColor(Color expected, Color actual)
        {
            Xunit.Assert.Equal(expected.ToArgb(), actual.ToArgb());
        }
    }
}
