using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace DllFastSplitImage.Tests
{
    /// <summary>
    /// The scans of edge images.
    /// </summary>
    public class CutLineTests
    {
        /// <summary>
        /// 800 x 100, lit but for: empty columns 200 and 220 in the first window (170 to 228),
        /// columns 380 and 410 with 5 and 3 lit pixels in the second (370 to 428), nothing in the
        /// third (570 to 628).
        /// </summary>
        private static Bitmap makeEdgeImage()
        {
            Bitmap bmp = Images.makeLit(800, 100);
            Images.darkenColumn(bmp, 200, 0);
            Images.darkenColumn(bmp, 220, 0);
            Images.darkenColumn(bmp, 380, 5);
            Images.darkenColumn(bmp, 410, 3);
            return bmp;
        }

        [Fact]
        public void splitImgToFourAndEightFindTheCutLines()
        {
            Bitmap bmp = makeEdgeImage();
            Assert.Equal(new List<int> { 800, -1, 410, 200, 0 }, FastSplitImage.splitImgToFour(bmp));
            // Windows start at 70, 170, ..., 670: the lines fall in the second and fourth.
            Assert.Equal(new List<int> { 800, -1, -1, -1, 410, -1, 200, -1, 0 }, FastSplitImage.splitImgToEight(bmp));
        }

        [Fact]
        public void findVerticalEmpytPosTakesFirstEmptyElseEmptiestUnderTenElseNone()
        {
            Bitmap bmp = makeEdgeImage();
            Assert.Equal(200, FastSplitImage.findVerticalEmpytPos(bmp, 170));
            Assert.Equal(410, FastSplitImage.findVerticalEmpytPos(bmp, 370));
            Assert.Equal(-1, FastSplitImage.findVerticalEmpytPos(bmp, 570));
            Images.darkenColumn(bmp, 600, 10);
            Assert.Equal(-1, FastSplitImage.findVerticalEmpytPos(bmp, 570));
        }

        [Fact]
        public void isOldArrangeComparesVerticalWithHorizontalBands()
        {
            Bitmap columns = Images.makeLit(300, 300);
            Images.darkenColumn(columns, 120, 0);
            Images.darkenColumn(columns, 220, 0);
            Assert.True(FastSplitImage.isOldArrange(columns));

            // Turned a quarter, the empty columns become empty rows.
            columns.RotateFlip(RotateFlipType.Rotate90FlipNone);
            Assert.False(FastSplitImage.isOldArrange(columns));
        }
    }
}
