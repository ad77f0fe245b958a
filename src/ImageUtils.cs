using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;



namespace DllFastSplitImage
{
    /// <summary>
    /// Conversions between GDI+ bitmaps, WPF bitmap sources and byte arrays, plus a snapshot of an
    /// InkCanvas limited to its stroke area.
    /// </summary>
    public static class ImageUtils
    {

        /// <summary>
        /// Releases the GDI bitmap handle from GetHbitmap, which the garbage collector never frees.
        /// </summary>
        [DllImport("Gdi32.dll")]
        static extern bool DeleteObject(IntPtr hObject);

       

        /// <summary>
        /// 将InkCanvas转成BitmapSource
        /// </summary>
        /// <param name="canvas"></param>
        /// <returns></returns>
        public static BitmapSource ToBitmapSource(this InkCanvas canvas)
        {
            var strokeBorder = canvas.Strokes.GetBounds();

            var width = canvas.DefaultDrawingAttributes.Width;
            var height = canvas.DefaultDrawingAttributes.Height;
            // The stroke bounds are widened by one pen width and height so the outer halves of
            // edge strokes are kept; a 100x50 stroke box with a 4x4 pen gives a 104x54 rectangle.
            var rect = new RectangleGeometry(new System.Windows.Rect(strokeBorder.X - width / 2, strokeBorder.Y - height / 2, strokeBorder.Width + width, strokeBorder.Height + height));

            // The clip is set only for rendering and cleared again before returning, so the
            // caller's canvas keeps no clip afterwards.
            canvas.Clip = rect;
            canvas.UpdateLayout();


            // Casting to int truncates the size, so a fractional edge pixel is dropped.
            var rtb = new RenderTargetBitmap(
                (int)rect.Rect.Width,
                (int)rect.Rect.Height,
                  96d, 96d, PixelFormats.Default);
            var dv = new DrawingVisual();
            using (var ctx = dv.RenderOpen())
            {
                // The canvas is drawn through a VisualBrush stretched over the target, not
                // rendered directly, so the clipped area fills the bitmap from its origin.
                ctx.DrawRectangle(new VisualBrush(canvas), null,
                    new System.Windows.Rect(0, 0, rect.Rect.Width, rect.Rect.Height));
            }
            rtb.Render(dv);

            canvas.Clip = null;
            return rtb;
        }

        /// <summary>
        /// 将Bitmap转成BitmapSource
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static BitmapSource ToBitmapSource(this System.Drawing.Bitmap bmp)
        {

            var hBitmap = bmp.GetHbitmap();
            try
            {
                return Imaging.CreateBitmapSourceFromHBitmap(
                    hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                // Runs in finally so the handle is released even when the conversion throws.
                DeleteObject(hBitmap);
            }
        }

        /// <summary>
        /// 将System.Drawing.Bitmap转成 WPF位图
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static BitmapImage ToBitmapImage(this System.Drawing.Bitmap bmp)
        {
            var bitmapImage = new BitmapImage();
            // The stream is rewound after Save but not disposed; it must stay open while the
            // BitmapImage uses it, because no OnLoad cache option is set here.
            var ms = new MemoryStream();
            bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            ms.Position = 0;
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = ms;
            bitmapImage.EndInit();
            return bitmapImage;
        }

        public static BitmapImage ToBitmapImage(this byte[] bytes)
        {
            var bitImage = new BitmapImage();
            bitImage.BeginInit();
            // The stream stays referenced by the image; without OnLoad caching, decoding may read
            // from it after EndInit.
            bitImage.StreamSource = new MemoryStream(bytes);
            bitImage.EndInit();

            return bitImage;
        }

        /// <summary>
        /// 将Bitmap转成字节流
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static byte[] ToByteArray(this System.Drawing.Bitmap bmp)
        {
            // ToArray copies the encoded BMP out before the stream is disposed.
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                return ms.ToArray();
            }
        }



        /// <summary>
        /// BitmapSource 转换成 Bitmap
        /// </summary>
        public static System.Drawing.Bitmap ToBitmap(this BitmapSource source)
        {

            using (MemoryStream outStream = new MemoryStream())
            {
                BitmapEncoder enc = new System.Windows.Media.Imaging.BmpBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create(source));
                enc.Save(outStream);
                // GDI+ may read lazily from its source stream, so the Bitmap returned is a copy
                // that does not need the stream disposed on leaving the using block.
                using (var bitmap = new System.Drawing.Bitmap(outStream))
                {
                    return new System.Drawing.Bitmap(bitmap);
                }
            }


        }



    }





}
