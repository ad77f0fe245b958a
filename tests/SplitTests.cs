using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Xunit;

namespace DllFastSplitImage.Tests
{
    /// <summary>
    /// Strips and grids in memory, rectangles moved back, BMP bytes.
    /// </summary>
    public class SplitTests
    {
        [Fact]
        public void splitImgeCutsStripsFromRightToLeft()
        {
            // Four 200 x 50 cells a side make an 800 x 200 image.
            Bitmap bmp = Images.makeGrid(4, 200, 50);
            // Each strip lies between neighbouring positions, taken right to left, and the -1
            // entry yields no strip. So 800-410, 410-200 and 200-0 give widths 390, 210 and 200.
            List<Bitmap> strips = FastSplitImage.splitImge(bmp, new List<int> { 800, -1, 410, 200, 0 }, 1);
            Assert.Equal(3, strips.Count);
            Assert.Equal(new[] { 390, 210, 200 }, strips.ConvertAll(s => s.Width));
            Assert.All(strips, s => Assert.Equal(200, s.Height));
            // The first strip starts at x 410, 10 pixels into the third column of cells.
            Images.assertColor(Images.cellColor(2, 3), strips[0].GetPixel(0, 199));
            Images.assertColor(Images.cellColor(3, 0), strips[0].GetPixel(190, 0));
            Images.assertColor(Images.cellColor(1, 0), strips[1].GetPixel(0, 0));

            Bitmap half = Images.makeGrid(4, 100, 25);
            // The positions follow the 0.5 scale: 410 acts as 205, giving 400-205=195, 205-100=105
            // and 100-0=100.
            List<Bitmap> halfStrips = FastSplitImage.splitImge(half, new List<int> { 800, -1, 410, 200, 0 }, 0.5f);
            Assert.Equal(new[] { 195, 105, 100 }, halfStrips.ConvertAll(s => s.Width));
        }

        [Fact]
        public void gridsListTilesColumnByColumn()
        {
            Bitmap bmp = Images.makeGrid(3, 30, 20);
            List<Bitmap> tiles = FastSplitImage.splitImgToManyByCrossLine(bmp, 3);
            Bitmap[] nine = FastSplitImage.splitImgToNinieByCrossLine(bmp);
            Assert.Equal(9, tiles.Count);
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Assert.Equal(new Size(30, 20), tiles[i * 3 + j].Size);
                    // cellColor takes column then row, so tile index i * 3 + j runs down each
                    // column before moving to the next.
                    Images.assertColor(Images.cellColor(i, j), tiles[i * 3 + j].GetPixel(0, 0));
                    Images.assertColor(Images.cellColor(i, j), tiles[i * 3 + j].GetPixel(29, 19));
                    Images.assertColor(Images.cellColor(i, j), nine[i * 3 + j].GetPixel(15, 10));
                }
            }

            List<Bitmap> four = FastSplitImage.splitImgToFourByCrossLine(Images.makeGrid(2, 30, 20));
            Assert.Equal(new Size(30, 20), four[3].Size);
            Images.assertColor(Images.cellColor(0, 1), four[1].GetPixel(0, 0));
            // four[1] is the lower-left quadrant and four[2] the upper-right, in the same
            // column-by-column order.
            Images.assertColor(Images.cellColor(1, 0), four[2].GetPixel(0, 0));
        }

        [Fact]
        public void rectifyRectListMovesByTheOffsets()
        {
            List<Rectangle> moved = FastSplitImage.rectifyRectList(new List<Rectangle> { new Rectangle(1, 2, 3, 4), new Rectangle(0, 0, 5, 6) }, 10, 20);
            Assert.Equal(new List<Rectangle> { new Rectangle(11, 22, 3, 4), new Rectangle(10, 20, 5, 6) }, moved);
            Assert.Null(FastSplitImage.rectifyRectList(null, 10, 20));
            List<Rectangle> empty = new List<Rectangle>();
            // An empty list comes back as the same instance rather than a copy, and null stays
            // null.
            Assert.Same(empty, FastSplitImage.rectifyRectList(empty, 10, 20));
        }

        [Fact]
        public void toByteArrayGivesBmpBytes()
        {
            byte[] bytes = ImageUtils.ToByteArray(Images.makeGrid(2, 7, 5));
            // 'B' then 'M' is the BMP file signature.
            Assert.Equal((byte)'B', bytes[0]);
            Assert.Equal((byte)'M', bytes[1]);
            using (Bitmap decoded = new Bitmap(new MemoryStream(bytes)))
            {
                // Two 7 x 5 cells a side give 14 x 10, and (13, 9) is the last pixel of the
                // bottom-right cell.
                Assert.Equal(new Size(14, 10), decoded.Size);
                Images.assertColor(Images.cellColor(1, 1), decoded.GetPixel(13, 9));
            }
        }
    }
}
