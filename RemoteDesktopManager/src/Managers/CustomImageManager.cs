using System.Collections.Generic;
using System.IO;
using System.Text;
using Daldevel.Drawing;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Images the user adds: SVG files in the CustomImages folder of the options directory. An
    /// entry names one as "Custom:&lt;file name&gt;", optionally followed by "#RRGGBB", the colour
    /// it is drawn in. Each SVG is registered with the image resources under the image name (the entry's SVG name).
    /// </summary>
    public static class CustomImageManager
    {
        public const string Prefix = "Custom:";

        private static readonly Dictionary<string, Image> LargeImages = new Dictionary<string, Image>();

        public static string CustomImageDirectory => Path.Combine(FileManager.CurrentOptionDirectory, "CustomImages");

        public static bool IsCustomImage(string imageName)
        {
            return imageName != null && imageName.StartsWith(Prefix);
        }

        /// <summary>
        /// The file part of a custom image name (no prefix, no colour).
        /// </summary>
        public static string GetCustomImageFileName(string imageName)
        {
            if (!IsCustomImage(imageName))
            {
                return null;
            }

            string name = imageName.Substring(Prefix.Length);
            int colour = name.LastIndexOf('#');
            return colour >= 0 ? name.Substring(0, colour) : name;
        }

        /// <summary>
        /// "#RRGGBB" of a custom image name, or an empty string when it names no colour.
        /// </summary>
        public static string GetCustomImageColorHex(string imageName)
        {
            if (!IsCustomImage(imageName))
            {
                return string.Empty;
            }

            int colour = imageName.LastIndexOf('#');
            return colour >= 0 && imageName.Length - colour == 7 ? imageName.Substring(colour) : string.Empty;
        }

        /// <summary>
        /// The custom image at 32x32 (its SVG registered with the image resources on the way),
        /// or null when the name is not a custom image or its file is missing.
        /// </summary>
        public static Image LoadCustomLargeImage(string imageName)
        {
            string fileName = GetCustomImageFileName(imageName);
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            lock (LargeImages)
            {
                if (LargeImages.TryGetValue(imageName, out Image cached))
                {
                    return cached;
                }

                string path = Path.Combine(CustomImageDirectory, Path.GetFileName(fileName) + ".svg");
                if (!File.Exists(path))
                {
                    return null;
                }

                string svg = File.ReadAllText(path);
                ImageResources.RegisterCustomSvg(imageName, svg);
                string colored = ImageResources.GetCustomSvgRaw(imageName, GetCustomImageColorHex(imageName));
                Image image = new Gdk.Pixbuf(Encoding.UTF8.GetBytes(colored), 32, 32);
                LargeImages[imageName] = image;
                return image;
            }
        }
    }
}
