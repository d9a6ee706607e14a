/*
 * Reads the screen DPI once, on first use of the class, and scales values designed for 96 DPI by
 * it. SetDpiAware has to be called before the first scaled value is asked for, since the DPI read
 * at that moment is kept for the life of the process.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Zenvitor.Unlimited
{
    public enum ScaleXY { X, Y }

    static class DpiHelper
    {
        const float DefaultDpi = 96F;

        /// <summary>
        /// Read once in the static initialiser, so later changes to the screen DPI are not seen.
        /// </summary>
        static readonly SizeF dpi = ReadScreenDpi();

        /// <summary>True when the screen is scaled above 96 DPI.</summary>
        public static bool Scaled
        {
            get { return dpi.Width > DefaultDpi || dpi.Height > DefaultDpi; }
        }

        [DllImport("user32.dll")]
        static extern bool SetProcessDPIAware();

        /// <summary>Only Windows Vista and later have DPI awareness.</summary>
        public static void SetDpiAware()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6)
                SetProcessDPIAware();
        }

        public static int GetScaledValue(int value, ScaleXY scaleXY)
        {
            float scale = (scaleXY == ScaleXY.X ? dpi.Width : dpi.Height) / DefaultDpi;
            // Rounds with Math.Round's round-half-to-even rule. At 120 DPI, 10 becomes 12.5 and
            // gives 12, while 16 gives exactly 20.
            return (int)Math.Round(value * scale);
        }

        public static Size GetScaledSize(int width, int height)
        {
            return new Size(GetScaledValue(width, ScaleXY.X), GetScaledValue(height, ScaleXY.Y));
        }

        static SizeF ReadScreenDpi()
        {
            // A Graphics made for the zero window handle reports the screen's DPI.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return new SizeF(g.DpiX, g.DpiY);
            }
        }
    }

    static class StrFormat
    {
        /// <summary>
        /// Shared by every caller, so changing its alignment changes it for all of them.
        /// </summary>
        public static readonly StringFormat BothCentered =
            new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
    }
}
