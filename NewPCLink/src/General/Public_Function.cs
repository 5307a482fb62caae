using System;
using System.Drawing;

namespace NewPCLink.General
{
    /// <summary>
    /// Scales design-size lengths, sizes, positions and fonts to the main window's current size.
    /// MainForm.reloadSize sets the scale.
    /// </summary>
    public static class Public_Function
    {
        /// <summary>Client width and height of the main window over its design size.</summary>
        public static float fRateWidth = 1F, fRateHeight = 1F;

        /// <summary>A length scales with the smaller of the two rates, so it fits both ways.</summary>
        public static int getReSizeLength(int length)
        {
            return (int)Math.Round(length * Math.Min(fRateWidth, fRateHeight));
        }

        public static Size getReSize(Size size)
        {
            return new Size((int)Math.Round(size.Width * fRateWidth), (int)Math.Round(size.Height * fRateHeight));
        }

        public static Point getReLocation(Point point)
        {
            return new Point((int)Math.Round(point.X * fRateWidth), (int)Math.Round(point.Y * fRateHeight));
        }

        public static Font getReFont(Font font)
        {
            return new Font(font.FontFamily, font.Size * Math.Min(fRateWidth, fRateHeight), font.Style, font.Unit);
        }
    }
}
