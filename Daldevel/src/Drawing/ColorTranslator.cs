/*
 * Converts between Color and "#RRGGBB" text, reading and writing only the red, green and blue
 * bytes, never alpha.
 */
using System.Globalization;

namespace Daldevel.Drawing
{
    public static class ColorTranslator
    {
        public static string ToHtml(Color color)
        {
            return "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }

        public static Color FromHtml(string hexValue)
        {
            // Every '#' is removed, and then three two-character slices are taken in order through
            // the ref parameter, so "#1E90FF" gives 30, 144, 255.
            var token = hexValue.Replace("#", string.Empty);

            var red = ExtractRGB(ref token);
            var green = ExtractRGB(ref token);
            var blue = ExtractRGB(ref token);

            return Color.FromArgb(red, green, blue);
        }

        private static int ExtractRGB(ref string hexValue)
        {
            // Substring throws when fewer than two characters remain, and any characters after the
            // sixth are ignored.
            var temp = hexValue.Substring(0, 2);
            hexValue = hexValue.Remove(0, 2);

            return int.Parse(temp, NumberStyles.HexNumber);
        }
    }
}
