/*
 * Keeps a static table that maps each ImagePaletteType to a name prefix and a color, filled once
 * by the static constructor. Every color set on a definition is cached as six uppercase hex digits
 * without '#'. TransformColor uses that text to replace the placeholder fills #000000 and #010101
 * in SVG markup. GetPaletteType maps an image name back to a type by its prefix, and GetSvgName
 * strips the prefix. SetPaletteColor and the DefaultColor setter change shared static state that
 * every later caller sees.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ImagePaletteManager
    {
        /// <summary>
        /// Pairs a palette type with its name prefix and its color, and keeps ColorHex in step with
        /// Color.
        /// </summary>
        public class ImagePaletteDefinition
        {
            private Drawing.Color color;

            public ImagePaletteDefinition(string name, ImagePaletteType paletteType, Drawing.Color color)
            {
                Name = name;
                PaletteType = paletteType;
                Color = color;
            }

            public Drawing.Color Color
            {
                get { return color; }
                // The constructor also assigns through this setter, so ColorHex is valid from
                // creation. A null value throws inside ToHexColor.
                set
                {
                    color = value;
                    ColorHex = ToHexColor(value);
                }
            }

            public string ColorHex { get; private set; }

            public string Name { get; set; }

            public ImagePaletteType PaletteType { get; set; }

            /// <summary>
            /// Removes this definition's prefix, so with Name "Session" the name "SessionRDP"
            /// becomes "RDP". A name without the prefix comes back unchanged.
            /// </summary>
            public string GetSvgName(string name)
            {
                if (string.IsNullOrEmpty(name))
                    return name;

                // When Name is empty, StartsWith("") is true and Substring(0) returns the whole
                // name, so nothing is removed.
                if (name.StartsWith(Name))
                    return name.Substring(Name.Length);

                return name;
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each palette type can be registered only
        /// once.
        /// </summary>
        private static readonly Dictionary<ImagePaletteType, ImagePaletteDefinition> definitions = new Dictionary<ImagePaletteType, ImagePaletteDefinition>();

        private static Drawing.Color defaultColor;
        /// <summary>
        /// Only the DefaultColor setter writes this, which keeps it in step with defaultColor.
        /// </summary>
        private static string defaultColorHex;

        public static Drawing.Color DashboardColor => Drawing.Color.DashboardColor;

        public static Drawing.Color FolderColor => Drawing.Color.FolderColor;

        public static Drawing.Color RibbonColor => Drawing.Color.RibbonColor;

        /// <summary>
        /// A new Color is built on each read, so reference comparisons between reads fail.
        /// </summary>
        public static Drawing.Color NavColor => Drawing.Color.FromArgb(97, 97, 97);

        static ImagePaletteManager()
        {
            // These two must be set before the AddDefinition calls below read them. An unset Color
            // is null, and ToHexColor would throw NullReferenceException on it.
            DefaultColor = Drawing.Color.FromArgb(0, 104, 195);
            SessionColor = Drawing.Color.FromArgb(0, 136, 242);

            // Each definition keeps the Color object it gets here, so a later assignment to
            // DefaultColor or SessionColor does not recolor existing definitions.
            AddDefinition(ImagePaletteType.Application, "Application", DefaultColor);
            AddDefinition(ImagePaletteType.Batch, "Batch", SessionColor);
            AddDefinition(ImagePaletteType.Contact, "Contact", SessionColor);
            AddDefinition(ImagePaletteType.Credential, "Credential", Drawing.Color.FromArgb(235, 120, 0));
            AddDefinition(ImagePaletteType.Dashboard, "Dashboard", DashboardColor);
            AddDefinition(ImagePaletteType.DataSource, "DataSource", SessionColor);
            AddDefinition(ImagePaletteType.DataEntry, "DataEntry", SessionColor);
            AddDefinition(ImagePaletteType.Document, "Document", SessionColor);
            // Folder's prefix is "Group", so GetPaletteType("Group…") returns Folder, and
            // GetPalettePrefix(Folder) returns "Group".
            AddDefinition(ImagePaletteType.Folder, "Group", FolderColor);
            AddDefinition(ImagePaletteType.MacroScript, "MacroScript", Drawing.Color.FromArgb(0, 115, 60));
            AddDefinition(ImagePaletteType.Nav, "Nav", NavColor);
            AddDefinition(ImagePaletteType.Report, "Report", SessionColor);
            AddDefinition(ImagePaletteType.Ribbon, "Ribbon", RibbonColor);
            AddDefinition(ImagePaletteType.Section, "Section", DefaultColor);
            AddDefinition(ImagePaletteType.Session, "Session", SessionColor);
            AddDefinition(ImagePaletteType.Sync, "Sync", SessionColor);
            AddDefinition(ImagePaletteType.VPN, "VPN", Drawing.Color.FromArgb(140, 100, 75));
            AddDefinition(ImagePaletteType.Preferences, "Preferences", SessionColor);
            // From here on, prefixes are empty, so GetPaletteType skips these types and cannot
            // find them by name.
            AddDefinition(ImagePaletteType.Light, string.Empty, Drawing.Color.FromArgb(255, 255, 255));
            AddDefinition(ImagePaletteType.Dark, string.Empty, Drawing.Color.FromArgb(79, 79, 79));
            AddDefinition(ImagePaletteType.Watermark, string.Empty, Drawing.Color.FromArgb(211, 211, 211));
            // This color's hex is "010101", one of the placeholders TransformColor replaces.
            // Transforming with None turns #000000 into #010101 and leaves #010101 as it is.
            AddDefinition(ImagePaletteType.None, string.Empty, Drawing.Color.FromArgb(1, 1, 1));
            AddDefinition(ImagePaletteType.White, string.Empty, Drawing.Color.FromArgb(255, 255, 255));
            AddDefinition(ImagePaletteType.Gray, string.Empty, Drawing.Color.FromArgb(145, 145, 145));
            AddDefinition(ImagePaletteType.LightGray, string.Empty, Drawing.Color.FromArgb(195, 195, 195));
            AddDefinition(ImagePaletteType.GrayDark, string.Empty, Drawing.Color.FromArgb(79, 79, 79));
            AddDefinition(ImagePaletteType.Black, string.Empty, Drawing.Color.FromArgb(0, 0, 0));
            AddDefinition(ImagePaletteType.Blue, string.Empty, Drawing.Color.FromArgb(0, 136, 242));
            AddDefinition(ImagePaletteType.BlueDark, string.Empty, Drawing.Color.FromArgb(0, 104, 195));
            AddDefinition(ImagePaletteType.BlueClear, string.Empty, Drawing.Color.FromArgb(58, 163, 255));
            AddDefinition(ImagePaletteType.BlueDalvimex, string.Empty, Drawing.Color.FromArgb(0, 104, 195));
            AddDefinition(ImagePaletteType.BlueDevo, string.Empty, Drawing.Color.FromArgb(0, 104, 195));
            AddDefinition(ImagePaletteType.Red, string.Empty, Drawing.Color.FromArgb(255, 26, 26));
            AddDefinition(ImagePaletteType.RedDark, string.Empty, Drawing.Color.FromArgb(150, 0, 0));
            AddDefinition(ImagePaletteType.Orange, string.Empty, Drawing.Color.FromArgb(255, 130, 0));
            AddDefinition(ImagePaletteType.Green, string.Empty, Drawing.Color.FromArgb(97, 170, 48));
            AddDefinition(ImagePaletteType.GreenDark, string.Empty, Drawing.Color.FromArgb(0, 115, 60));
            AddDefinition(ImagePaletteType.Yellow, string.Empty, Drawing.Color.FromArgb(255, 218, 35));
            AddDefinition(ImagePaletteType.Violet, string.Empty, Drawing.Color.FromArgb(110, 30, 130));

            AddDefinition(ImagePaletteType.CustomImageBlack, string.Empty, Drawing.Color.FromArgb(10, 10, 10));
            AddDefinition(ImagePaletteType.CustomImageBlue, string.Empty, Drawing.Color.FromArgb(0, 136, 242));
            AddDefinition(ImagePaletteType.CustomImageGreen, string.Empty, Drawing.Color.FromArgb(97, 170, 48));
            AddDefinition(ImagePaletteType.CustomImageForest, string.Empty, Drawing.Color.FromArgb(0, 115, 60));
            AddDefinition(ImagePaletteType.CustomImageGrey, string.Empty, Drawing.Color.FromArgb(120, 120, 120));
            AddDefinition(ImagePaletteType.CustomImageOrange, string.Empty, Drawing.Color.FromArgb(235, 120, 0));
            AddDefinition(ImagePaletteType.CustomImagePurple, string.Empty, Drawing.Color.FromArgb(204, 102, 204));
            AddDefinition(ImagePaletteType.CustomImageRed, string.Empty, Drawing.Color.FromArgb(255, 26, 26));
            AddDefinition(ImagePaletteType.CustomImageRoyal, string.Empty, Drawing.Color.FromArgb(51, 0, 204));
            AddDefinition(ImagePaletteType.CustomImageYellow, string.Empty, Drawing.Color.FromArgb(235, 180, 80));
            AddDefinition(ImagePaletteType.Big_light_64PX_64x64, string.Empty, Drawing.Color.FromArgb(255, 255, 255));
            AddDefinition(ImagePaletteType.Big_color_64PX_64x64, string.Empty, DefaultColor);
        }

        public static Drawing.Color DefaultColor
        {
            get { return defaultColor; }
            // Reassigning this also recomputes DefaultColorHex, but it does not change definitions
            // already built from the old color.
            set
            {
                defaultColor = value;
                defaultColorHex = ToHexColor(value);
            }
        }

        public static string DefaultColorHex => defaultColorHex;

        public static Drawing.Color SessionColor { get; set; }

        public static ImagePaletteDefinition GetDefinition(ImagePaletteType paletteType)
        {
            // The indexer throws KeyNotFoundException for an unregistered type rather than
            // returning null.
            return definitions[paletteType];
        }

        public static string GetPaletteColor(ImagePaletteType palette)
        {
            var definition = GetDefinition(palette);

            if (definition == null)
                return DefaultColorHex;

            return definition.ColorHex;
        }

        /// <summary>
        /// The color is rebuilt from hex with alpha forced to FF, so "0068C3" becomes "FF0068C3",
        /// which is opaque (0,104,195) as a new object.
        /// </summary>
        public static Drawing.Color GetPaletteColorAsColor(ImagePaletteType palette)
        {
            var definition = GetDefinition(palette);

            if (definition == null)
                return ToColor(DefaultColorHex);

            return ToColor(definition.ColorHex);
        }

        public static string GetPalettePrefix(ImagePaletteType palette)
        {
            var definition = GetDefinition(palette);

            if (definition == null)
                return string.Empty;

            return definition.Name;
        }

        /// <summary>
        /// No non-empty prefix starts another one, so the first case-sensitive match is the only
        /// possible match, whatever the dictionary's order. For example, "CredentialKey" gives
        /// Credential.
        /// </summary>
        public static ImagePaletteType GetPaletteType(string name)
        {
            if (string.IsNullOrEmpty(name))
                return ImagePaletteType.None;

            foreach (var definition in definitions.Values)
            {
                if (!string.IsNullOrEmpty(definition.Name) && name.StartsWith(definition.Name))
                    return definition.PaletteType;
            }

            return ImagePaletteType.None;
        }

        /// <summary>
        /// Gives a distinct key for each name and color pair, so ("Folder", (234,183,102)) gives
        /// "Folder_EAB766".
        /// </summary>
        public static string GetSvgKeyName(string name, Drawing.Color color)
        {
            if (string.IsNullOrEmpty(name))
                return name;

            return name + "_" + ToHexColor(color);
        }

        public static string GetSvgName(string name, ImagePaletteType palette)
        {
            var definition = GetDefinition(palette);

            if (definition == null)
                return name;

            return definition.GetSvgName(name);
        }

        /// <summary>
        /// Later calls to GetPaletteColor and TransformColor for this type use the new hex, because
        /// the Color setter recomputes ColorHex.
        /// </summary>
        public static void SetPaletteColor(ImagePaletteType paletteType, Drawing.Color color)
        {
            var definition = GetDefinition(paletteType);

            if (definition == null)
                return;

            definition.Color = color;
        }

        public static Drawing.Color ToColor(string colorCode)
        {
            if (string.IsNullOrEmpty(colorCode))
                return Drawing.Color.Empty;

            colorCode = colorCode.Replace("#", string.Empty);
            // Prefixing "FF" makes the six-digit code opaque ARGB, so "#0088F2" becomes
            // "FF0088F2". That eight-digit value parses as a negative int, and FromArgb(int) reads
            // it as a bit pattern. Nine or more digits overflow, and non-hex text throws
            // FormatException.
            colorCode = "FF" + colorCode;

            return Drawing.Color.FromArgb(int.Parse(colorCode, System.Globalization.NumberStyles.HexNumber));
        }

        public static string ToHexColor(Drawing.Color color, bool addPoundSign = false)
        {
            // Alpha is dropped, and each byte becomes two uppercase digits, so (0,104,195) gives
            // "0068C3", or "#0068C3" with the sign.
            return string.Format(addPoundSign ? "#{0:X2}{1:X2}{2:X2}" : "{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }

        public static string ToHtmlColor(Drawing.Color color)
        {
            return ToHexColor(color, true);
        }

        /// <summary>
        /// color must have no '#', because one is added here. The replacement is exact and
        /// case-sensitive, so shorthand "#000" and other spellings stay untouched.
        /// </summary>
        public static string TransformColor(string svg, string color)
        {
            if (string.IsNullOrEmpty(svg))
                return svg;

            return svg.Replace("#000000", ("#" + color)).Replace("#010101", ("#" + color));
        }

        public static string TransformColor(string svg, ImagePaletteType palette)
        {
            if (string.IsNullOrEmpty(svg))
                return svg;

            // The palette's cached hex replaces both placeholders, so Credential turns them into
            // "#EB7800".
            var color = GetPaletteColor(palette);

            return svg.Replace("#000000", ("#" + color)).Replace("#010101", ("#" + color));
        }

        private static void AddDefinition(ImagePaletteType paletteType, string name, Drawing.Color color)
        {
            var definition = new ImagePaletteDefinition(name, paletteType, color);

            // Add throws ArgumentException if this palette type is already present.
            definitions.Add(paletteType, definition);
        }
    }
}
