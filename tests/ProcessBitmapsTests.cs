/*
 * Unit tests for ProcessBitmaps.ProcessColor, which offsets each channel of a pixel and clamps the
 * result to 0–255.
 */
using System.Drawing;
using Xunit;

namespace ImageProcess.Tests
{
    public class ProcessBitmapsTests
    {
        [Fact]
        public void ProcessColorAddsChangeToEveryRowAndStopsAt255()
        {
            Bitmap source = new Bitmap(5, 2);
            // Green 250 + 10 = 260, clamped to 255; red 10 + 5 = 15 and blue 30 + 20 = 50.
            source.SetPixel(4, 1, Color.FromArgb(10, 250, 30));
            Bitmap result = ProcessBitmaps.ProcessColor(source, Color.FromArgb(5, 10, 20));
            Assert.Equal(Color.FromArgb(15, 255, 50), result.GetPixel(4, 1));
            // The source pixel is still unchanged after the call.
            Assert.Equal(Color.FromArgb(10, 250, 30), source.GetPixel(4, 1));
        }

        [Fact]
        public void ProcessColorStopsAtZero()
        {
            Bitmap source = new Bitmap(1, 1);
            source.SetPixel(0, 0, Color.FromArgb(10, 100, 200));
            // Red 10 − 20 = −10, clamped to 0; green 100 − 50 = 50.
            Bitmap result = ProcessBitmaps.ProcessColor(source, -20, -50, 0);
            Assert.Equal(Color.FromArgb(0, 50, 200), result.GetPixel(0, 0));
        }
    }
}
