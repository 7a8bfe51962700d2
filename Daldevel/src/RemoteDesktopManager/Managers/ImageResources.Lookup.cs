using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Daldevel.Drawing;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The lookups behind the icon properties. A key is a palette prefix plus an SVG name, for
    /// example "SessionRDP"; the SVG is tinted with the palette colour and drawn at 16 (Small),
    /// 24 (Medium) or 32 (Large) pixels. Every SvgNames value draws the embedded placeholder SVG,
    /// as no art of its own ships.
    /// </summary>
    public static partial class ImageResources
    {
        private const string ResourcePrefix = "Daldevel.RemoteDesktopManager.Resources.";

        private static readonly HashSet<string> knownSvgNames =
            new HashSet<string>(typeof(SvgNames).GetFields().Select(field => (string)field.GetValue(null)));

        public static Image ErrorLarge => GetSvgLargeImage(SvgNames.Error, ImagePaletteType.Red);
        public static Image ErrorSmall => GetSvgSmallImage(SvgNames.Error, ImagePaletteType.Red);
        public static Image WarningLarge => GetSvgLargeImage(SvgNames.Warning, ImagePaletteType.Orange);
        public static Image WarningSmall => GetSvgSmallImage(SvgNames.Warning, ImagePaletteType.Orange);
        public static Image BatchActionAutomaticAutofillWebLarge => GetLargeImage("BatchAutofill");
        public static Image BatchActionAutomaticAutofillWebSmall => GetSmallImage("BatchAutofill");

        public static Image GetLargeImage(string key, ImageInfo info = null) => GetImage(key, info, ImageSizeType.Large, 32);

        public static Image GetSmallImage(string key, ImageInfo info = null) => GetImage(key, info, ImageSizeType.Small, 16);

        public static Image GetMediumImage(string key) => GetImage(key, null, ImageSizeType.Medium, 24);

        public static Image GetSvgLargeImage(string svgName, ImagePaletteType palette) => GetSvgImage(svgName, palette, ImageSizeType.Large, 32);

        public static Image GetSvgSmallImage(string svgName, ImagePaletteType palette) => GetSvgImage(svgName, palette, ImageSizeType.Small, 16);

        /// <summary>
        /// A name with no SVG draws NoImage in the same tint.
        /// </summary>
        public static Image GetSvgImage(string svgName, ImagePaletteType palette, ImageSizeType sizeType, int size)
        {
            return RenderSvg(svgName, palette, size) ?? RenderSvg(SvgNames.NoImage, palette, size);
        }

        /// <summary>
        /// The embedded PNG "...Resources.Images.{name}.png", or null when there is none.
        /// </summary>
        public static Image GetImageNamed(string name)
        {
            if (typeof(Image).Assembly.GetManifestResourceInfo($"{ResourcePrefix}Images.{name}.png") == null)
                return null;

            return Image.GetImageNamed(name);
        }

        public static string GetSvgRaw(string svgName, ImagePaletteType palette)
        {
            return ImagePaletteManager.TransformColor(GetSvgRaw(svgName), palette);
        }

        public static string GetSvgRaw(string svgName, Color color)
        {
            return ImagePaletteManager.TransformColor(GetSvgRaw(svgName), ImagePaletteManager.ToHexColor(color));
        }

        public static void RegisterCustomSvg(string svgName, string svg)
        {
            customSvg[svgName] = svg;
        }

        /// <summary>
        /// Null for a name nobody registered; an empty colour leaves the SVG untinted.
        /// </summary>
        public static string GetCustomSvgRaw(string svgName, string colorHex)
        {
            if (svgName == null || !customSvg.TryGetValue(svgName, out var svg))
                return null;

            if (string.IsNullOrEmpty(colorHex))
                return svg;

            return ImagePaletteManager.TransformColor(svg, colorHex.TrimStart('#'));
        }

        /// <summary>
        /// A key with no SVG goes to its ImageInfo record: a PNG by name, else the NoImage
        /// placeholder.
        /// </summary>
        private static Image GetImage(string key, ImageInfo info, ImageSizeType sizeType, int size)
        {
            var palette = ImagePaletteManager.GetPaletteType(key);
            var image = RenderSvg(ImagePaletteManager.GetSvgName(key, palette), palette, size);

            if (image != null)
                return image;

            if (sizeType == ImageSizeType.Medium)
                return GetSvgImage(SvgNames.NoImage, palette, sizeType, size);

            if (info == null && !images.TryGetValue(key, out info))
                images[key] = info = new ImageInfo(key);

            return sizeType == ImageSizeType.Large ? info.LargeImage : info.SmallImage;
        }

        private static string GetSvgRaw(string svgName)
        {
            if (svgName == null)
                return null;

            if (!svgRawCache.TryGetValue(svgName, out var svg))
            {
                svg = knownSvgNames.Contains(svgName) ? ReadResource("Placeholder.svg") : null;
                svgRawCache[svgName] = svg;
            }

            return svg;
        }

        private static Image RenderSvg(string svgName, ImagePaletteType palette, int size)
        {
            var svg = GetSvgRaw(svgName);

            if (svg == null)
                return null;

            var key = ImagePaletteManager.GetSvgKeyName(svgName, ImagePaletteManager.GetPaletteColorAsColor(palette)) + "_" + size;

            if (!svgImages.TryGetValue(key, out var image))
            {
                var pixels = DpiManager.ScaleSize(size);
                var data = Encoding.UTF8.GetBytes(ImagePaletteManager.TransformColor(svg, palette));
                svgImages[key] = image = new Gdk.Pixbuf(data, pixels, pixels);
            }

            return image;
        }

        private static string ReadResource(string name)
        {
            using (var stream = typeof(ImageResources).Assembly.GetManifestResourceStream(ResourcePrefix + name))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }
    }
}
