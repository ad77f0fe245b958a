using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DllGetPara;
using Xunit;

namespace DllFastSplitImage.Tests
{
    /// <summary>
    /// Grid and overlap tiles written as files into Para.debugDir.
    /// </summary>
    public class TileFileTests
    {
        private readonly string fileName;

        public TileFileTests()
        {
            // xUnit builds a new instance for each test, so every test gets its own random file.
            // Three 60 x 40 cells a side make a 180 x 120 image.
            fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            Images.makeGrid(3, 60, 40).Save(fileName);
        }

        private static Bitmap readTile(string tileName, int width, int height)
        {
            // Every tile path must lie under Para.debugDir.
            Assert.StartsWith(Para.debugDir, tileName);
            Bitmap tile = new Bitmap(tileName);
            Assert.Equal(new Size(width, height), tile.Size);
            return tile;
        }

        [Fact]
        public void splitImgToNineAndFourWriteGridTiles()
        {
            List<string> nine = FastSplitImage.splitImgToNine(fileName);
            Assert.Equal(9, nine.Count);
            for (int i = 0; i < 9; i++)
            {
                // Index i is column i / 3, row i % 3, and (30, 20) is the centre of a tile.
                Images.assertColor(Images.cellColor(i / 3, i % 3), readTile(nine[i], 60, 40).GetPixel(30, 20));
            }

            List<string> four = FastSplitImage.splitImgToFour(fileName);
            Assert.Equal(4, four.Count);
            // Each quadrant is 90 x 60: its top-left is the cell there, its bottom-right the middle cell.
            Images.assertColor(Images.cellColor(0, 2), readTile(four[1], 90, 60).GetPixel(0, 59));
            Images.assertColor(Images.cellColor(1, 1), readTile(four[2], 90, 60).GetPixel(0, 59));
            Images.assertColor(Images.cellColor(2, 2), readTile(four[3], 90, 60).GetPixel(89, 59));
        }

        [Fact]
        public void fileNameListAddsTilesOverTheSeams()
        {
            int widthStep, heightStep;
            List<string> tiles = FastSplitImage.splitImgToManyByCrossLineReturnFileNameList(fileName, 3, out widthStep, out heightStep);
            // Nine grid tiles come first, then one tile per inner crossing: (3 - 1) squared gives
            // 4.
            Assert.Equal(9 + 4, tiles.Count);
            // The steps are the image size over the count: 180 / 3 = 60 and 120 / 3 = 40.
            Assert.Equal(60, widthStep);
            Assert.Equal(40, heightStep);
            // Grid tiles keep column order, so index 5 is column 1, row 2.
            Images.assertColor(Images.cellColor(1, 2), readTile(tiles[5], 60, 40).GetPixel(0, 0));
            // The first overlap tile starts at (30, 20), in the first cell, and reaches into the fourth.
            Bitmap overlap = readTile(tiles[9], 60, 40);
            Images.assertColor(Images.cellColor(0, 0), overlap.GetPixel(0, 0));
            // Pixel (59, 39) is image point (89, 59).
            Images.assertColor(Images.cellColor(1, 1), overlap.GetPixel(59, 39));
        }

        [Fact]
        public void fileNameList2And3ShiftTilesOntoTheGridLines()
        {
            int widthStep, heightStep;
            List<Point> offsets;
            List<string> tiles = FastSplitImage.splitImgToManyByCrossLineReturnFileNameList2(fileName, 3, out widthStep, out heightStep, out offsets);
            // Three columns of three rows; the last row is centred on the bottom edge.
            Assert.Equal(9, tiles.Count);
            // Every tile moves down by half a height step, so offset 4 (column 1, row 1) is (60,
            // 40 + 20).
            Assert.Equal(new Point(0, 20), offsets[0]);
            Assert.Equal(new Point(60, 60), offsets[4]);
            Assert.Equal(new Point(120, 100), offsets[8]);
            Images.assertColor(Images.cellColor(1, 1), readTile(tiles[4], 60, 40).GetPixel(0, 0));

            tiles = FastSplitImage.splitImgToManyByCrossLineReturnFileNameList3(fileName, 3, out widthStep, out heightStep, out offsets);
            Assert.Equal(9, tiles.Count);
            // This variant moves right by half a width step instead. The last column is centred on
            // the right edge: 150 + 60 reaches 210, past the width of 180.
            Assert.Equal(new Point(30, 0), offsets[0]);
            Assert.Equal(new Point(90, 40), offsets[4]);
            Assert.Equal(new Point(150, 80), offsets[8]);
            Bitmap tile = readTile(tiles[4], 60, 40);
            Images.assertColor(Images.cellColor(1, 1), tile.GetPixel(0, 0));
            // Pixel (59, 39) lands at image point (149, 79), which is in column 2.
            Images.assertColor(Images.cellColor(2, 1), tile.GetPixel(59, 39));
        }
    }
}
