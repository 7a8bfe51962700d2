using System;
using System.IO;
using Daldevel.Utils;
using HandlebarsDotNet;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The style sheet and font of the HTML pages: written inside the page (embedded) or as files
    /// in the asset folder that the page links to.
    /// </summary>
    public static class HtmlAssetManager
    {
        private static string fontCss = string.Empty;

        /// <summary>The folder linked assets are written to.</summary>
        public static string AssetDirectory => Path.Combine(Path.GetTempPath(), "RemoteDesktopManager", "HtmlAssets");

        /// <summary>
        /// The @font-face rule for the embedded font: with embed, the font is inside the rule as a
        /// data URI; otherwise the font file is written to the asset folder and the rule points at
        /// it. The rule is kept and written before the next style sheet registered.
        /// </summary>
        public static string GetAssetCssFont(string fontResourceName, string fontFamily, bool embed)
        {
            byte[] font = ReadResourceBytes(fontResourceName);
            string source;

            if (embed)
            {
                source = "data:font/ttf;base64," + Convert.ToBase64String(font);
            }
            else
            {
                string fileName = WriteAsset(FileNameOf(fontResourceName), font);
                source = new Uri(fileName).AbsoluteUri;
            }

            fontCss = $"@font-face {{ font-family: '{fontFamily}'; src: url('{source}') format('truetype'); font-weight: normal; font-style: normal; }}";
            return fontCss;
        }

        /// <summary>
        /// The HTML that brings in the CSS: a style element with embed, else a link to the file
        /// written in the asset folder under fileName.
        /// </summary>
        public static string GetAssetHtmlCss(string fileName, bool embed, string cssContent)
        {
            if (embed)
            {
                return "<style type=\"text/css\">" + cssContent + "</style>";
            }

            string path = WriteAsset(fileName, (cssContent ?? string.Empty).ToBytes());
            return $"<link rel=\"stylesheet\" type=\"text/css\" href=\"{new Uri(path).AbsoluteUri}\" />";
        }

        /// <summary>
        /// Registers the style HTML (with the font rule prepared last) as the partial of that
        /// name in the Handlebars context.
        /// </summary>
        public static void RegisterExternalCss(IHandlebars context, string templateName, string cssHtml)
        {
            string html = string.IsNullOrEmpty(fontCss) ? cssHtml : "<style type=\"text/css\">" + fontCss + "</style>" + cssHtml;
            context.RegisterTemplate(templateName, html.PrepareCssText());
        }

        private static string FileNameOf(string resourceName)
        {
            // "Daldevel.RemoteDesktopManager.Resources.OpenSans-Regular.ttf" -> "OpenSans-Regular.ttf"
            string withoutExtension = Path.GetFileNameWithoutExtension(resourceName);
            int dot = withoutExtension.LastIndexOf('.');
            return withoutExtension.Substring(dot + 1) + Path.GetExtension(resourceName);
        }

        private static byte[] ReadResourceBytes(string resourceName)
        {
            using (var stream = typeof(HtmlAssetManager).Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException("Missing embedded asset: " + resourceName);
                }

                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            }
        }

        private static string WriteAsset(string fileName, byte[] content)
        {
            Directory.CreateDirectory(AssetDirectory);
            string path = Path.Combine(AssetDirectory, Path.GetFileName(fileName));
            File.WriteAllBytes(path, content);
            return path;
        }
    }
}
