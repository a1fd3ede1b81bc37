namespace AndroidSkinTool
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Softens the buffer that FormMain.reDraw draws the text shadows into, so each shadow shows as
    /// a soft halo at its offset.
    /// </summary>
    public class TextShadow
    {
        /// <summary>
        /// How many pixels on each side of a pixel its blurred value takes in.
        /// </summary>
        private const int KRadius = 2;
        private const int KWindow = KRadius * 2 + 1;

        /// <summary>
        /// Box-blurs the bitmap in place, across and then down, on all four channels. The colour
        /// channels are weighted by alpha, so the transparent pixels around a glyph fade its edge
        /// out without mixing their own colour in. Pixels outside the bitmap count as transparent.
        /// The bits are locked once and worked on as an array, which keeps a redraw while dragging
        /// fast.
        /// </summary>
        public void blur(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            try
            {
                int[] pixels = new int[width * height];
                int[] across = new int[width * height];
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * width, width);
                }
                for (int y = 0; y < height; y++)
                {
                    blurLine(pixels, across, y * width, 1, width);
                }
                for (int x = 0; x < width; x++)
                {
                    blurLine(across, pixels, x, width, height);
                }
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(pixels, y * width, data.Scan0 + y * data.Stride, width);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        /// <summary>
        /// Blurs count pixels of src, from start and step apart, into the same places of dst with a
        /// window that slides along the line.
        /// </summary>
        private static void blurLine(int[] src, int[] dst, int start, int step, int count)
        {
            long alpha = 0, red = 0, green = 0, blue = 0;
            for (int i = 0; i < KRadius && i < count; i++)
            {
                addPixel(src[start + i * step], 1, ref alpha, ref red, ref green, ref blue);
            }
            for (int i = 0; i < count; i++)
            {
                int enter = i + KRadius;
                if (enter < count)
                {
                    addPixel(src[start + enter * step], 1, ref alpha, ref red, ref green, ref blue);
                }
                int leave = i - KRadius - 1;
                if (leave >= 0)
                {
                    addPixel(src[start + leave * step], -1, ref alpha, ref red, ref green, ref blue);
                }
                if (alpha == 0)
                {
                    dst[start + i * step] = 0;
                }
                else
                {
                    dst[start + i * step] = (int)((alpha / KWindow) << 24 | (red / alpha) << 16 | (green / alpha) << 8 | (blue / alpha));
                }
            }
        }

        private static void addPixel(int pixel, int sign, ref long alpha, ref long red, ref long green, ref long blue)
        {
            long a = (pixel >> 24) & 0xFF;
            alpha += sign * a;
            red += sign * a * ((pixel >> 16) & 0xFF);
            green += sign * a * ((pixel >> 8) & 0xFF);
            blue += sign * a * (pixel & 0xFF);
        }
    }
}
