/*
 * Converts pixel values, sizes and points from one display DPI to another. Scale factors come from
 * the ratio of two DPIs, or from a DPI measured against the 96 default. Overloads without a DPI
 * use the fixed ScaleFactor of 1.
 */
using System.Drawing;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    using Daldevel;
    public static class DpiManager
    {
        private const int DefaultDpi = 96;

        public static bool IsHDPI => false;

        private static float ScaleFactor => 1;

        public static int ScalePercent => (int) (ScaleFactor * 100);

        public static Daldevel.Drawing.Image ScaleImage(Daldevel.Drawing.Image image, float scaleFactor)
        {
            return null;
        }

        public static Daldevel.Drawing.Image ScaleImage(Daldevel.Drawing.Image image, int size)
        {
            return null;
        }

        public static Daldevel.Drawing.Image ScaleImage(Daldevel.Drawing.Image image, Size size)
        {
            return null;
        }
        public static float GetScaleFactor(int deviceDpiOld, int deviceDpiNew)
        {
            // Float division: going from 96 to 144 DPI gives 1.5.
            return (float)deviceDpiNew / deviceDpiOld;
        }

        public static float GetScaleFactor(int deviceDpi)
        {
            // Never scales down: 72 DPI gives 1, while 144 gives 1.5.
            if (deviceDpi <= DefaultDpi)
            {
                return 1;
            }

            return deviceDpi / (float)DefaultDpi;
        }

        public static int ScaleSize(int value)
        {
            return (int)(value * ScaleFactor);
        }

        public static int ScaleSize(int value, int deviceDpiOld, int deviceDpiNew)
        {
            // The int cast truncates, so 15 scaled from 96 to 144 (22.5) becomes 22.
            return (int)(value * GetScaleFactor(deviceDpiOld, deviceDpiNew));
        }

        /// <summary>
        /// A call with one argument binds to ScaleSize(int). C# prefers the overload that needs no
        /// omitted optional parameters.
        /// </summary>
        public static int ScaleSize(int value, int? deviceDPI = null)
        {
            if (deviceDPI == null)
            {
                return (int)(value * ScaleFactor);
            }

            return (int)(value * GetScaleFactor(deviceDPI.Value));
        }

        public static SizeF ScaleSize(SizeF value)
        {
            value.Width = value.Width * ScaleFactor;
            value.Height = value.Height * ScaleFactor;
            return value;
        }

        /// <summary>
        /// Size is a struct, so the caller's value is left unchanged.
        /// </summary>
        public static Size ScaleSize(Size value)
        {
            value.Width = ScaleSize(value.Width);
            value.Height = ScaleSize(value.Height);
            return value;
        }

        public static Point ScaleSize(Point value)
        {
            value.X = ScaleSize(value.X);
            value.Y = ScaleSize(value.Y);
            return value;
        }
    }
}
