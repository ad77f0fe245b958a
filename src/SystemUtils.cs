using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using System;
using System.Drawing;
using System.IO;

namespace DllFastSplitImage
{
    /// <summary>
    /// File encoding, rectangle cropping and GDI+/WPF conversion helpers used by the tile
    /// splitters.
    /// </summary>
    public static class SystemUtils
    {
        private static BitmapEncoder GetBitmapEncoder(string filePath)
        {
            // The comparison is on the lowercased extension, so ".PNG" matches; any other
            // extension falls through to BMP.
            var ext = Path.GetExtension(filePath).ToLower();

            // 判断文件格式
            if (ext.Equals(".png"))
            {
                // 返回png格式的编码器
                return new PngBitmapEncoder();
            }
            else if (ext.Equals(".jpg") || ext.Equals(".jpeg"))
            {
                // 返回jpg格式的编码器
                return new JpegBitmapEncoder();
            }

            // 其他格式默认返回bmp格式的编码器
            return new BmpBitmapEncoder();
        }




        /// <summary>
        /// 将 BitmapSource 保存到文件
        /// </summary>
        /// <param name="image"></param>
        /// <param name="filePath"></param>
        public static void SaveImageToFile(BitmapSource image,string filePath )
        {
            // 获取指定路径的文件对应的编码器
            var encoder = GetBitmapEncoder(filePath);

            // 创建相对应格式的编码器帧
            encoder.Frames.Add(BitmapFrame.Create(image));

            // 创建文件流用于输出编码图像
            using (var fileStream = new FileStream(filePath, FileMode.Create))
            {
                // 编码
                encoder.Save(fileStream);
            }



        }
        /// <summary>
        /// 将位图剪切函数
        /// </summary>
        /// <param name="bitmapSource">需要剪切的位图</param>
        /// <param name="cut">做个剪切的区域，例如new Int32Rect(10,10,20,20) 表示从W(10,10)到W(30,30)这个区域的位图</param>
        /// <returns></returns>
        public  static BitmapSource CutImage(BitmapSource bitmapSource, Int32Rect cut)
        {
            // Stride is rounded up to whole bytes. With 32 bpp and a 100-pixel cut it is 400.
            int stride = (bitmapSource.Format.BitsPerPixel * cut.Width + 7) / 8;
            byte[] data = new byte[cut.Height * stride];
            bitmapSource.CopyPixels(cut, data, stride, 0);
            // The result keeps the source format and palette, so the byte layout matches.
            return BitmapSource.Create(cut.Width, cut.Height, 0, 0, bitmapSource.Format, bitmapSource.Palette, data, stride);
        }

        /// <summary>
        /// 将ImageSource转成 位图Bitmap
        /// </summary>
        /// <param name="imageSource"></param>
        /// <returns></returns>
        public static Bitmap ImageSourceToBitmap(ImageSource imageSource)
        {

            // Throws InvalidCastException when the ImageSource is not a BitmapSource, such as a
            // DrawingImage.
            BitmapSource bitmapSource = new FormatConvertedBitmap((BitmapSource)imageSource, PixelFormats.Pbgra32, null, 0);

            Bitmap bitmap = new Bitmap(bitmapSource.PixelWidth, bitmapSource.PixelHeight,
                System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            System.Drawing.Imaging.BitmapData data = bitmap.LockBits(
                new System.Drawing.Rectangle(System.Drawing.Point.Empty, bitmap.Size),
                    System.Drawing.Imaging.ImageLockMode.WriteOnly,
                        System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            // The source was converted to Pbgra32, whose bytes match Format32bppPArgb, so raw
            // bytes are copied row by row into the locked stride.
            bitmapSource.CopyPixels(Int32Rect.Empty, data.Scan0, data.Height * data.Stride, data.Stride);
            bitmap.UnlockBits(data);

            return bitmap;
        }

        /// <summary>
        /// 将位图Bitmap转成 BitmapImage
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public static BitmapImage BitmapToBitmapImage(Bitmap bitmap)
        {

            using (MemoryStream memory = new MemoryStream())
            {
                bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Bmp);
                // Rewinds after Save, which leaves the position at the end.
                memory.Position = 0;
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                // OnLoad decodes the whole image during EndInit, so the stream can be disposed
                // when the using block ends.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.StreamSource = memory;
                bitmapImage.EndInit();
                // Freezing makes the image read-only and usable from threads other than the one
                // that created it.
                bitmapImage.Freeze();

                return bitmapImage;
            }
        }
    }
}
