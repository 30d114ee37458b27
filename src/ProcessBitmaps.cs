/*
 * Copies a bitmap and shifts each pixel's red, green and blue values by fixed amounts, clamping
 * the results to 0–255. getBitmapData locks the copy as 24-bit RGB and stores the padded row
 * stride in a static field, which ProcessColor uses to walk rows by pointer before unlocking and
 * returning the copy.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageProcess
{
    public partial class ProcessBitmaps
    {
        private static Bitmap sourceBitmap = null;
        private static Bitmap maskBitmap = null;
        private static BitmapData sourceBitmapData = null;
        private static BitmapData maskBitmapData = null;
        private static unsafe byte* sourcepBase = null;
        private static unsafe byte* maskpBase = null;

        private static Rectangle maskRect;
        private static int sourceWidth;
        private static int maskWidth;

        public static Random rnd = new Random(1);

        public static Bitmap ProcessColor(Bitmap source, Color addChange)
        {
            return ProcessColor(source, addChange.R, addChange.G, addChange.B);
        }

        public static unsafe Bitmap ProcessColor(Bitmap source, int addRed, int addGreen, int addBlue)
        {
            sourceBitmap = new Bitmap(source);
            sourceBitmapData = getBitmapData(sourceBitmap, ref sourceWidth);
            sourcepBase = (byte*)sourceBitmapData.Scan0.ToPointer();
            for (int y = 0; y < sourceBitmap.Height; y++)
            {
                // Rows start at multiples of the padded stride, not Width times 3.
                PixelData* pixel = (PixelData*)(sourcepBase + y * sourceWidth);
                for (int x = 0; x < sourceBitmap.Width; x++, pixel++)
                {
                    // For example, red 250 plus 10 gives 260, which is clamped to 255. A negative
                    // add below zero is clamped to 0.
                    pixel->red = (byte)Math.Max(0, Math.Min(255, pixel->red + addRed));
                    pixel->green = (byte)Math.Max(0, Math.Min(255, pixel->green + addGreen));
                    pixel->blue = (byte)Math.Max(0, Math.Min(255, pixel->blue + addBlue));
                }
            }
            sourceBitmap.UnlockBits(sourceBitmapData);
            return sourceBitmap;
        }

        private static unsafe BitmapData getBitmapData(Bitmap bitmap, ref int width)
        {
            Rectangle Rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            // Rounds the row size up to a multiple of 4. A 5-pixel row is 15 bytes, and 15 plus (4
            // - 3) gives 16.
            width = Rect.Width * sizeof(PixelData);
            if (width % 4 != 0)
            {
                width = width + (4 - (width % 4));
            }
            return bitmap.LockBits(Rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
        }
        
    }

    /// <summary>
    /// The fields are ordered blue, green, red to match the byte order of a Format24bppRgb pixel,
    /// which is 3 bytes.
    /// </summary>
    public struct PixelData
    {
        public byte blue;
        public byte green;
        public byte red;
    }
}
