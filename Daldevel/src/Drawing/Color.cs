/*
 * Wraps System.Drawing.Color in a class whose named colors and FromArgb factories all build on the
 * two implicit conversions at the bottom. Each factory gets a System.Drawing.Color back, and the
 * conversion wraps it in a new instance, so every read of a static property allocates a fresh
 * object. IsEmpty is set only by Empty. Any other instance reports false, even one made by
 * converting System.Drawing.Color.Empty.
 */
namespace Daldevel.Drawing
{
    public class Color
    {
        readonly System.Drawing.Color backingColor;

        private Color(System.Drawing.Color backingColor)
        {
            this.backingColor = backingColor;
        }

        public static Color Black => System.Drawing.Color.Black;

        public static Color Blue => FromArgb(0, 0, 255);

        public static Color DashboardColor => FromArgb(255, 255, 255);

        public static Color DodgerBlue => FromArgb(30, 144, 255);

        /// <summary>
        /// The object initializer can reach IsEmpty's private setter because it runs inside this
        /// class.
        /// </summary>
        public static Color Empty => new Color(System.Drawing.Color.Empty) { IsEmpty = true };

        public static Color FolderColor => FromArgb(234, 183, 102);

        public static Color Gray => FromArgb(128, 128, 128);

        public static Color Green => FromArgb(0, 128, 0);

        public static Color Maroon => FromArgb(128, 0, 0);

        public static Color Orange => FromArgb(255, 165, 0);

        public static Color Red => FromArgb(255, 0, 0);

        public static Color RibbonColor => FromArgb(47, 79, 79);

        /// <summary>
        /// Alpha 0 makes this fully transparent, though R, G and B still read 255.
        /// </summary>
        public static Color Transparent => FromArgb(0, 255, 255, 255);

        public static Color WhiteSmoke => FromArgb(245, 245, 245);

        /// <summary>
        /// Only R, G and B are exposed, so alpha is lost by any code that rebuilds a color from
        /// these bytes.
        /// </summary>
        public byte B => backingColor.B;

        public bool IsEmpty { get; private set; }

        public byte G => backingColor.G;

        public byte R => backingColor.R;

        /// <summary>
        /// System.Drawing.Color.FromArgb throws ArgumentException for any component outside 0–255,
        /// and alpha defaults to 255 here.
        /// </summary>
        public static Color FromArgb(int red, int green, int blue)
        {
            return System.Drawing.Color.FromArgb(red, green, blue);
        }

        public static Color FromArgb(int alpha, int red, int green, int blue)
        {
            return System.Drawing.Color.FromArgb(alpha, red, green, blue);
        }

        /// <summary>
        /// The top byte is alpha, so 0xFF0068C3 gives an opaque color with R=0, G=104, B=195.
        /// </summary>
        public static Color FromArgb(int argb)
        {
            return System.Drawing.Color.FromArgb(argb);
        }

        /// <summary>
        /// A null Color throws NullReferenceException here, because backingColor is read without a
        /// check.
        /// </summary>
        public static implicit operator System.Drawing.Color(Color color)
        {
            return color.backingColor;
        }

        public static implicit operator Color(System.Drawing.Color color)
        {
            return new Color(color);
        }
    }
}
