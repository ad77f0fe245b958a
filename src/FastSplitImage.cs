/*
 * Splits bitmaps into pieces, either at fixed fractions of their size or along gap lines found by
 * scanning an edge image. The gap search (findVerticalEmpytPos) scans a 60-pixel band near each
 * expected cut and picks the column with the fewest bright pixels. splitImgToFour(Bitmap) and
 * splitImgToEight gather these cuts into a descending list from the width down to 0, and splitImge
 * turns that list into vertical slices. The fixed splitters either return bitmaps or save each
 * tile under Para.debugDir and return the file names; some also report tile size and tile offsets
 * that rectifyRectList can add back to rectangles found in a tile. isOldArrange compares gap
 * strength on both axes to pick a layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DllFastBitmap;
using DllGetPara;
using DllImageUtil;

namespace DllFastSplitImage
{
    /// <summary>
    /// Holds only static methods and no fields, so no call depends on another having run first.
    /// </summary>
    public class FastSplitImage
    {

        // 返回true 表示 新的分法 
        public static bool isOldArrange(Bitmap bmp)
        {
            // Sums the weakest vertical-line counts in bands starting at one and two thirds of the
            // width, and the weakest horizontal-line counts in bands starting at one and two
            // thirds of the height; a count of 0 means a fully dark line was found. For example,
            // vertical 0 + 3 = 3 against horizontal 5 + 8 = 13 returns true, because the vertical
            // gaps are cleaner.
            int horizonMinCount1 = findHorizonMinPointCount(bmp, bmp.Height / 3);
            int horizonMinCount2 = findHorizonMinPointCount(bmp, bmp.Height / 3 * 2);
            int verticalMinCount1 = findVerticalMinPointCount(bmp, bmp.Width / 3);
            int verticalMinCount2 = findVerticalMinPointCount(bmp, bmp.Width / 3 * 2);
            // Equal sums return false.
            if (verticalMinCount1 + verticalMinCount2 < horizonMinCount1 + horizonMinCount2)
            {
                return true;
            }

            else
            {
                return false;
            }

        }

        public static List<Bitmap> splitImge(Bitmap bmp, List<int> linePos, float sizeRate)
        {
            List<Bitmap> bmpList = new List<Bitmap>();
            // Negative entries, such as the -1 that findVerticalEmpytPos gives when a band has no
            // gap, are overwritten in place with the previous entry. This changes the caller's
            // list and makes the slice that entry would bound empty.
            for (int i = 0; i < linePos.Count; i++)
            {

                if (linePos[i] < 0)
                {
                    linePos[i] = linePos[i - 1];

                }
 
            }
            // linePos is read as running from right to left, as splitImgToFour(Bitmap) and
            // splitImgToEight build it, so linePos[i] is a slice's right edge and linePos[i + 1]
            // its left edge. sizeRate rescales positions: a cut at 200 found on a half-size image
            // becomes 400 with sizeRate 2.
            for (int i = 0; i < linePos.Count - 1; i++)
            {
                int start = (int)(linePos[i] * sizeRate);
                int end = (int)(linePos[i + 1] * sizeRate);
       
                // Zero-width or reversed pairs, such as two equal entries left by the replacement
                // above, yield no slice, so the result can hold fewer than linePos.Count - 1
                // bitmaps.
                if (end >= start)
                {

                    continue;
                }
                
                // Each slice spans the full height; with start 400 and end 200 the rectangle
                // starts at x 200 and is 200 wide. Slices are added from right to left.
                Rectangle rect = new Rectangle(end, 0, start - end, bmp.Height);

                Bitmap cutBmp = ImageUtil.copyImage(bmp, rect);
                
                 bmpList.Add(cutBmp);
               
            }
            return bmpList;

        }



        /// <summary>
        /// Searches for three cut columns, each in a 60-pixel band starting 30 pixels before a
        /// quarter mark. For width 800 the bands cover every second column of 170-228, 370-428 and
        /// 570-628.
        /// </summary>
        public static List<int> splitImgToFour(Bitmap cannyImg)
        {
          
            int width = cannyImg.Width;
            int interval = width / 4;
            int start = interval - 30;
            int pos1 = findVerticalEmpytPos(cannyImg, start);

            start = interval * 2 - 30;
            int pos2 = findVerticalEmpytPos(cannyImg, start);

            start = interval * 3 - 30;
            int pos3 = findVerticalEmpytPos(cannyImg, start);

            // The list runs from the right edge down to 0 so splitImge can read consecutive pairs
            // as right and left edges; any found position may be -1 when its band has no gap.
            List<int> linePos = new List<int>();
            linePos.Add(cannyImg.Width);
            linePos.Add(pos3);
            linePos.Add(pos2);
            linePos.Add(pos1);
            linePos.Add(0);
            return linePos;

        }

        public static BitmapSource combineBitmapsByWpf(BitmapSource b1, BitmapSource b2, BitmapSource b3, BitmapSource b4)
        {

            // Tiles four images into a 2x2 canvas: b1 top-left, b2 bottom-left, b3 top-right, b4
            // bottom-right. Canvas size, stride and the single pixel buffer all come from b1, so
            // b2 to b4 must have b1's size and pixel format.
            int width = b1.PixelWidth * 2;
            int height = b1.PixelHeight * 2;

            WriteableBitmap writeableBmp = new WriteableBitmap(width, height, 96, 96, b1.Format, null);

            // Stride rounds bits up to whole bytes; a 24 bpp image 101 pixels wide needs (2424 +
            // 7) / 8 = 303 bytes per row.
            int stride1 = (b1.PixelWidth * b1.Format.BitsPerPixel + 7) / 8;
            int arraySize1 = b1.PixelHeight * stride1;
            byte[] pixelData1 = new byte[arraySize1];
            b1.CopyPixels(pixelData1, stride1, 0);          
            writeableBmp.WritePixels(new Int32Rect(0, 0, b1.PixelWidth, b1.PixelHeight), pixelData1, stride1, 0);
            // The one buffer is reused for every source, because each WritePixels call has copied
            // it into the canvas before the next CopyPixels overwrites it.
            b2.CopyPixels(pixelData1, stride1, 0);
            writeableBmp.WritePixels(new Int32Rect(0, b1.PixelHeight, b1.PixelWidth, b1.PixelHeight), pixelData1, stride1, 0);
          
            b3.CopyPixels(pixelData1, stride1, 0);
            writeableBmp.WritePixels(new Int32Rect(b1.PixelWidth, 0, b1.PixelWidth, b1.PixelHeight), pixelData1, stride1, 0);


            b4.CopyPixels(pixelData1, stride1, 0);
            writeableBmp.WritePixels(new Int32Rect(b1.PixelWidth, b1.PixelHeight, b1.PixelWidth, b1.PixelHeight), pixelData1, stride1, 0);
            
            return writeableBmp;
        }


        public static List<Bitmap> splitImgToFourByWpf_cross(Bitmap bmp)
        {
            // Returns quadrants as top-left, top-right, bottom-left, bottom-right. Odd sizes lose
            // the last column or row: width 101 gives two halves 50 wide starting at 0 and 50, so
            // column 100 lies in neither.
            try
            {
                List<Bitmap> bmpList = new List<Bitmap>();
                int width = bmp.Width;
                int height = bmp.Height;
                // The image is routed through a WPF BitmapSource so CutImage can copy raw pixels,
                // and each piece comes back as a 32 bpp premultiplied-alpha GDI+ Bitmap.
                BitmapSource bitmapSource = ImageUtils.ToBitmapSource(bmp);
                BitmapSource cutBmp1 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0, 0, width / 2, height / 2));
                Bitmap bmpChild1 = SystemUtils.ImageSourceToBitmap(cutBmp1);


                BitmapSource cutBmp2 = SystemUtils.CutImage(bitmapSource, new Int32Rect(width / 2, 0, width / 2, height / 2));
                Bitmap bmpChild2 = SystemUtils.ImageSourceToBitmap(cutBmp2);


                BitmapSource cutBmp3 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0, height / 2, width / 2, height / 2));
                Bitmap bmpChild3 = SystemUtils.ImageSourceToBitmap(cutBmp3);


                BitmapSource cutBmp4 = SystemUtils.CutImage(bitmapSource, new Int32Rect(width / 2, height / 2, width / 2, height / 2));
                Bitmap bmpChild4 = SystemUtils.ImageSourceToBitmap(cutBmp4);
                bmpList.Add(bmpChild1);
                bmpList.Add(bmpChild2);
                bmpList.Add(bmpChild3);
                bmpList.Add(bmpChild4);

                return bmpList;
            }
            catch (Exception ex)
            {
                // Any failure in conversion or cutting is written to the console and yields null
                // rather than a partial list, so callers must check for null.
                Console.WriteLine(ex.Message + ex.StackTrace);
                return null;
            }
        }

        public static List<Bitmap> splitImgToEightByWpf(Bitmap bmp)
        {
            try
            {
                // Cuts eight full-width strips from top to bottom. Each top is height * k / 8 with
                // the product taken first, while each strip is height / 8 tall. For height 100 the
                // strips start at 0, 12, 25, 37, 50, 62, 75 and 87 and are 12 rows high, so rows
                // such as 24 and 99 lie in no strip.
                List<Bitmap> bmpList = new List<Bitmap>();
                int width = bmp.Width;
                int height = bmp.Height;
                BitmapSource bitmapSource = ImageUtils.ToBitmapSource(bmp);
                BitmapSource cutBmp1 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0, 0, width, height / 8));
                Bitmap bmpChild1 = SystemUtils.ImageSourceToBitmap(cutBmp1);


                BitmapSource cutBmp2 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0, height / 8, width , height / 8));
                Bitmap bmpChild2 = SystemUtils.ImageSourceToBitmap(cutBmp2);


                BitmapSource cutBmp3 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0, height * 2 / 8, width , height / 8));
                Bitmap bmpChild3 = SystemUtils.ImageSourceToBitmap(cutBmp3);


                BitmapSource cutBmp4 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0, height * 3 / 8, width , height / 8));
                Bitmap bmpChild4 = SystemUtils.ImageSourceToBitmap(cutBmp4);

                BitmapSource cutBmp5 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0,height *  4 / 8, width , height / 8));
                Bitmap bmpChild5 = SystemUtils.ImageSourceToBitmap(cutBmp5);


                BitmapSource cutBmp6 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0, height * 5 / 8, width , height / 8));
                Bitmap bmpChild6 = SystemUtils.ImageSourceToBitmap(cutBmp6);


                BitmapSource cutBmp7 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0, height * 6 / 8, width , height / 8));
                Bitmap bmpChild7 = SystemUtils.ImageSourceToBitmap(cutBmp7);


                BitmapSource cutBmp8 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0, height * 7 / 8, width , height / 8));
                Bitmap bmpChild8= SystemUtils.ImageSourceToBitmap(cutBmp8);

                bmpList.Add(bmpChild1);
                bmpList.Add(bmpChild2);
                bmpList.Add(bmpChild3);
                bmpList.Add(bmpChild4);
                bmpList.Add(bmpChild5);
                bmpList.Add(bmpChild6);
                bmpList.Add(bmpChild7);
                bmpList.Add(bmpChild8);

                return bmpList;
            }
            catch (Exception ex)
            {
                // As in the quadrant splitter, a failure is logged and turns into a null result.
                Console.WriteLine(ex.Message + ex.StackTrace);
                return null;
            }
        }


        public static List<Bitmap> splitImgToFourByWpf(Bitmap bmp)
        {
            try
            {
                // Cuts four full-width strips from top to bottom, starting at 0, height / 4,
                // height / 2 and height * 3 / 4, each height / 4 tall; returns null on failure.
                List<Bitmap> bmpList = new List<Bitmap>();
                int width = bmp.Width;
                int height = bmp.Height;
                BitmapSource bitmapSource = ImageUtils.ToBitmapSource(bmp);
                BitmapSource cutBmp1 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0, 0, width, height / 4));
                Bitmap bmpChild1 = SystemUtils.ImageSourceToBitmap(cutBmp1);


                BitmapSource cutBmp2 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0, height / 4, width, height / 4));
                Bitmap bmpChild2 = SystemUtils.ImageSourceToBitmap(cutBmp2);


                BitmapSource cutBmp3 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0, height / 2, width, height / 4));
                Bitmap bmpChild3 = SystemUtils.ImageSourceToBitmap(cutBmp3);


                BitmapSource cutBmp4 = SystemUtils.CutImage(bitmapSource, new Int32Rect(0, height*3 / 4, width, height / 4));
                Bitmap bmpChild4 = SystemUtils.ImageSourceToBitmap(cutBmp4);
                bmpList.Add(bmpChild1);
                bmpList.Add(bmpChild2);
                bmpList.Add(bmpChild3);
                bmpList.Add(bmpChild4);

                return bmpList;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 切割为 tc2*tc2的格子
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="tc2"></param>
        /// <returns></returns>
        public static List<Bitmap> splitImgToManyByCrossLine(Bitmap bmp, int tc2)
        {
            // Tiles are taken column by column: the outer loop walks x and the inner loop walks y,
            // so tile (i, j) lands at list index i * tc2 + j. Pixels beyond the last full tile on
            // the right and bottom are dropped, and tc2 must be at least 1 because it divides the
            // size.
            List<Bitmap> bmpList = new List<Bitmap>();
            int width = bmp.Width / tc2;
            int height = bmp.Height / tc2;
            for (int i = 0; i <= tc2 - 1; i++)
            {
                for (int j = 0; j <= tc2 - 1; j++)
                {
                    int startX = i * width;
                    int startY = j * height;

                    Rectangle rect = new Rectangle(startX, startY, width, height);
                    Bitmap cutBmp = ImageUtil.copyImage(bmp, rect);


                    bmpList.Add(cutBmp);

                }
            }
            return bmpList;


        }

        public static List<string> splitImgToManyByCrossLineReturnFileNameList(string fileName, int tc2, out int widthStep, out int heightStep)
        {
            // Loads the file, saves its tc2 x tc2 grid tiles, then saves one extra tile centred on
            // each interior grid crossing, and disposes the source before returning the names. For
            // a 900 x 900 image and tc2 = 3 that gives 9 tiles of 300, then 4 tiles at (150,150),
            // (150,450), (450,150) and (450,450): 13 names in all.
            Bitmap bmp = (Bitmap)ImageUtil.FromFile(fileName);
            List<string> fileNameList = new List<string>();
            int width = bmp.Width / tc2;
            int height = bmp.Height / tc2;
            // The tile size is passed out so the caller can work out where each listed tile lies
            // in the source.
            widthStep = width;
            heightStep = height;
            for (int i = 0; i <= tc2 - 1; i++)
            {
                for (int j = 0; j <= tc2 - 1; j++)
                {
                    int startX = i * width;
                    int startY = j * height;

                    Rectangle rect = new Rectangle(startX, startY, width, height);
                    Bitmap cutBmp = ImageUtil.copyImage(bmp, rect);
                    // A new GUID per tile keeps names unique within and across calls. The tile
                    // bitmap is disposed right after saving, so only the files remain.
                    var cutBmpFileName = Para.debugDir + Guid.NewGuid() + ".jpg";
                    cutBmp.Save(cutBmpFileName);
                    cutBmp.Dispose();
                    fileNameList.Add(cutBmpFileName);

                }
            }
            // Shifted by half a tile in both directions, these tiles cover the grid crossings, so
            // a region that the grid splits four ways lies inside one tile.
            for (int i = 0; i <= tc2 - 2; i++)
            {
                for (int j = 0; j <= tc2 - 2; j++)
                {
                    int startX = i * width + width / 2;
                    int startY = j * height + height / 2;

                    Rectangle rect = new Rectangle(startX, startY, width, height);
                    Bitmap cutBmp = ImageUtil.copyImage(bmp, rect);
                    var cutBmpFileName = Para.debugDir + Guid.NewGuid() + ".jpg";
                    cutBmp.Save(cutBmpFileName);
                    cutBmp.Dispose();
                    fileNameList.Add(cutBmpFileName);

                }
            }
            bmp.Dispose();
            return fileNameList;
        }

        public static List<string> splitImgToManyByCrossLineReturnFileNameList3(string fileName, int tc2, out int widthStep, out int heightStep, out List<System.Drawing.Point> offsetList)
        {
            // Saves tc2 columns of tiles shifted right by half a tile width, each column holding
            // tc2 grid rows. Each tile's top-left goes into offsetList in the same order as the
            // file names. For width 400 and tc2 = 2 the tiles are 200 wide and start at x 100 and
            // 300.
            offsetList = new List<System.Drawing.Point>();
            Bitmap bmp = (Bitmap)ImageUtil.FromFile(fileName);
            List<string> fileNameList = new List<string>();
            int width = bmp.Width / tc2;
            int height = bmp.Height / tc2;
            widthStep = width;
            heightStep = height;

            for (int i = 1; i <= tc2; i++)
            {
                // The last column is centred on the image right edge, so it reaches past the source.
                for (int j = 0; j <= tc2 - 1; j++)
                {
                    int startX = i * width - width / 2;
                    int startY = j * height;
                    // Passing this offset to rectifyRectList maps a rectangle found inside the
                    // tile back to source coordinates.
                    offsetList.Add(new System.Drawing.Point(startX, startY));
                    Rectangle rect = new Rectangle(startX, startY, width, height);
                    Bitmap cutBmp = ImageUtil.copyImage(bmp, rect);
                    var cutBmpFileName =  Para.debugDir + Guid.NewGuid() + ".jpg";
                    cutBmp.Save(cutBmpFileName);
                    cutBmp.Dispose();
                    fileNameList.Add(cutBmpFileName);

                }
            }
            bmp.Dispose();
            return fileNameList;
        }

        

        public static List<string> splitImgToManyByCrossLineReturnFileNameList2(string fileName, int tc2, out int widthStep, out int heightStep, out List<System.Drawing.Point> offsetList)
        {
            // Mirrors splitImgToManyByCrossLineReturnFileNameList3 but shifts rows instead of
            // columns. Tiles start at y = j * height - height / 2 for j from 1 to tc2, so with
            // height 400 and tc2 = 2 they start at y 100 and 300, and the last row reaches past
            // the bottom edge. Offsets match file names one to one.
            offsetList = new List<System.Drawing.Point>();
            Bitmap bmp = (Bitmap)ImageUtil.FromFile(fileName);
            List<string> fileNameList = new List<string>();
            int width = bmp.Width / tc2;
            int height = bmp.Height / tc2;
            widthStep = width;
            heightStep = height;
            // Order is column by column: every shifted row of column 0, then those of column 1,
            // and so on.
            for (int i = 0; i <= tc2 - 1; i++)
            {
                for (int j = 1; j <= tc2; j++)
                {
                    int startX = i * width;
                    int startY = j * height - height / 2;
                    offsetList.Add(new System.Drawing.Point(startX, startY));
                    Rectangle rect = new Rectangle(startX, startY, width, height);
                    Bitmap cutBmp = ImageUtil.copyImage(bmp, rect);
                    var cutBmpFileName = Para.debugDir + Guid.NewGuid() + ".jpg";
                    cutBmp.Save(cutBmpFileName);
                    cutBmp.Dispose();
                    fileNameList.Add(cutBmpFileName);

                }
            }
            bmp.Dispose();
            return fileNameList ;

        }

        /// <summary>
        /// 左上角 左下角  右上角  右下角
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static List<Bitmap> splitImgToFourByCrossLine(Bitmap bmp, int tc2 = 2)
        {
            // Uses the same walk as splitImgToManyByCrossLine, so for other values of tc2 the list
            // index is i * tc2 + j.
            List<Bitmap> bmpList = new List<Bitmap>();
            int width = bmp.Width / tc2;
            int height = bmp.Height / tc2;
            for (int i = 0; i <= tc2 - 1; i++)
            {
                for (int j = 0; j <= tc2 - 1; j++)
                {
                    int startX = i * width;
                    int startY = j * height;

                    Rectangle rect = new Rectangle(startX, startY, width, height);
                    Bitmap cutBmp = ImageUtil.copyImage(bmp, rect);


                    bmpList.Add(cutBmp);

                }
            }
            return bmpList;
        }



        /// <summary>
        /// 切割为 3*3的格子
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static Bitmap[] splitImgToNinieByCrossLine(Bitmap bmp)
        {

            // The index i * 3 + j follows the column-major loop, so index 1 is the middle of the
            // left column and index 3 the top of the middle column. For a 301 x 301 input the
            // tiles are 100 square and the last row and column are dropped.
            Bitmap[] bmpArray = new Bitmap[9];
            int width = bmp.Width / 3;
            int height = bmp.Height / 3;
            for (int i = 0; i <= 2; i++)
            {
                for (int j = 0; j <= 2; j++)
                {
                    int startX = i * width;
                    int startY = j * height;
                    int index = i * 3 + j;
                    Rectangle rect = new Rectangle(startX, startY, width, height);
                    Bitmap cutBmp = ImageUtil.copyImage(bmp, rect);



                    bmpArray[index] = cutBmp;

                }
            }
            return bmpArray;
        }
        /// <summary>
        /// 切割为 3*3的格子
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static List<string> splitImgToNine(string fileName)
        {
            // Writes the nine tiles to files in the same column-major order as
            // splitImgToNinieByCrossLine, and disposes the source after the loop.
            List<string> fileNameList = new List<string>();
            Bitmap bmp = (Bitmap)ImageUtil.FromFile(fileName);

            int width = bmp.Width / 3;
            int height = bmp.Height / 3;
            for (int i = 0; i <= 2; i++)
            {
                for (int j = 0; j <= 2; j++)
                {
                    int startX = i * width;
                    int startY = j * height;

                    Rectangle rect = new Rectangle(startX, startY, width, height);
                    Bitmap cutBmp = ImageUtil.copyImage(bmp, rect);

                    var cutBmpFileName = Para.debugDir + Guid.NewGuid() + ".jpg";
                    cutBmp.Save(cutBmpFileName);
                    cutBmp.Dispose();
                    fileNameList.Add(cutBmpFileName);

                }
            }
            bmp.Dispose();
            return fileNameList;
        }

        /// <summary>
        /// 左上角 左下角  右上角  右下角
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static List<string> splitImgToFour(string fileName)
        {
            List<string> fileNameList = new List<string>();
            Bitmap bmp = (Bitmap)ImageUtil.FromFile(fileName);

            int width = bmp.Width / 2;
            int height = bmp.Height / 2;
            for (int i = 0; i <= 1; i++)
            {
                for (int j = 0; j <= 1; j++)
                {
                    int startX = i * width;
                    int startY = j * height;

                    Rectangle rect = new Rectangle(startX, startY, width, height);
                    Bitmap cutBmp = ImageUtil.copyImage(bmp, rect);

                    var cutBmpFileName = Para.debugDir + Guid.NewGuid() + ".jpg";
                    // Each name is printed before the save, so if saving fails the attempted path
                    // is already on the console.
                    Console.WriteLine("splitImgToFour:" + cutBmpFileName);
                    cutBmp.Save(cutBmpFileName);
                    cutBmp.Dispose();
                    fileNameList.Add(cutBmpFileName);

                }
            }
            bmp.Dispose();
            return fileNameList;
        }

        /// <summary>
        /// 查找将图像竖直分成8份的分割线位置
        /// </summary>
        /// <param name="cannyImg"></param>
        /// <returns></returns>
        public static List<int> splitImgToEight(Bitmap cannyImg)
        {

            // Uses the same search as splitImgToFour(Bitmap) but at eighth marks: for width 800
            // the first band starts at 70 and the last at 670. The list has nine entries from the
            // width down to 0, which splitImge turns into at most eight slices.
            int width = cannyImg.Width;
            int interval = width / 8;
            int start = interval - 30;
            int pos1 = findVerticalEmpytPos(cannyImg, start);

            start = interval * 2 - 30;
            int pos2 = findVerticalEmpytPos(cannyImg, start);

            start = interval * 3 - 30;
            int pos3 = findVerticalEmpytPos(cannyImg, start);

            start = interval * 4 - 30;
            int pos4 = findVerticalEmpytPos(cannyImg, start);

            start = interval * 5 - 30;
            int pos5 = findVerticalEmpytPos(cannyImg, start);

            start = interval * 6 - 30;
            int pos6 = findVerticalEmpytPos(cannyImg, start);

            start = interval * 7 - 30;
            int pos7 = findVerticalEmpytPos(cannyImg, start);

            List<int> linePos = new List<int>();
            linePos.Add(cannyImg.Width);
            linePos.Add(pos7);
            linePos.Add(pos6);
            linePos.Add(pos5);
            linePos.Add(pos4);
            linePos.Add(pos3);
            linePos.Add(pos2);
            linePos.Add(pos1);
            linePos.Add(0);
            return linePos;

        }

        public static int findVerticalEmpytPos(Bitmap cannyImg, int begin)
        {
            // Scans 30 columns, from begin to begin + 58 in steps of 2, counting pixels whose R +
            // G + B exceeds 10. Returns the first fully dark column at once; otherwise returns the
            // column with the fewest bright pixels if that count is under 10, else -1. Strict
            // less-than keeps the leftmost column on ties: counts 4, 2, 2 from begin 170 give 172.
            int pos = 0;
            // With this start value, a band where every column has 1000 or more bright pixels
            // leaves pos at 0 and returns -1.
            int minPointCount = 1000;
            FastBitmap fast = new FastBitmap(cannyImg);
            fast.Lock();
            for (int i = begin; i < begin + 60; i += 2)
            {
                int tempCount = 0;
                for (int j = 0; j < fast.Height; j++)
                {

                    var mpixel = fast.GetPixel(i, j);
                    if (mpixel.R + mpixel.G + mpixel.B > 10)
                    {
                        tempCount++;
                    }

                }

                if (tempCount == 0)
                {
                    // The locked bits are released on this early return as well as at the end.
                    fast.Unlock();
                    return i;
                }
                else if (tempCount < minPointCount)
                {
                    minPointCount = tempCount;
                    pos = i;
                }
            }

            fast.Unlock();
            if (minPointCount < 10)
            {
                return pos;
            }
            else
            {
                return -1;
            }

        }

        public static int findVerticalMinPointCount(Bitmap cannyImg, int begin)
        {
            // Scans the same 30-column band as findVerticalEmpytPos but reports the smallest
            // bright-pixel count rather than a position. It returns 0 as soon as an empty column
            // appears and never more than 1000, the start value.
            int minPointCount = 1000;
            FastBitmap fast = new FastBitmap(cannyImg);
            fast.Lock();
              for (int i = begin; i < begin + 60; i += 2)
            {
                int tempCount = 0;
                for (int j = 0; j < fast.Height; j++)
                {

                    var mpixel = fast.GetPixel(i, j);
                    if (mpixel.R + mpixel.G + mpixel.B > 10)
                    {
                        tempCount++;
                    }

                }

                if (tempCount == 0)
                {
                    fast.Unlock();
                    return 0;
                }
                else if (tempCount < minPointCount)
                {
                    minPointCount = tempCount;
                }
            }

            fast.Unlock();
            return minPointCount;

        }

        public static int findHorizonMinPointCount(Bitmap cannyImg, int begin)
        {
            // Scans 50 rows, from begin to begin + 98 in steps of 2, counting bright pixels across
            // the full width. The band is 100 rows where the vertical one is 60 columns, so the
            // counts compared in isOldArrange come from bands of different size.
            int minPointCount = 1000;
            FastBitmap fast = new FastBitmap(cannyImg);
            fast.Lock();
            for (int i = begin; i < begin + 100; i+=2)
            {
                int tempCount = 0;
                for (int j = 0; j < fast.Width; j++)
                {

                    var mpixel = fast.GetPixel(j, i);
                    if (mpixel.R + mpixel.G + mpixel.B > 10)
                    {
                        tempCount++;
                    }

                }

                if (tempCount == 0)
                {
                    fast.Unlock();
                    return 0;
                }
                else if (tempCount < minPointCount)
                {
                    minPointCount = tempCount;
                }
            }

            fast.Unlock();
            return minPointCount;

        }

        public static List<System.Drawing.Rectangle> rectifyRectList(List<System.Drawing.Rectangle> rectList, int xoffset, int yoffset)
        {
            // Null or empty input is returned as the same object; otherwise a new list is built
            // and the input is left unchanged.
            if (rectList == null || rectList.Count == 0)
            {
                return rectList;
            }
            List<System.Drawing.Rectangle> resultList = new List<System.Drawing.Rectangle>();
            for (int i = 0; i < rectList.Count; i++)
            {
                System.Drawing.Rectangle rect = rectList[i];
                // Only the position moves: with offset (100, 0), a rectangle at (10, 20) of size 5
                // x 5 becomes (110, 20) of size 5 x 5.
                System.Drawing.Rectangle blockRect = new System.Drawing.Rectangle(rect.X + xoffset, rect.Y + yoffset, rect.Width, rect.Height);

                resultList.Add(blockRect);
              
            }
            return resultList;
        }



    }
}
