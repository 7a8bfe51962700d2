// Stands in for the Itenso.Rtf parser and interpreter (served by no registry): RTF is parsed by the
// RtfPipe package (RTF to HTML) and the HTML is turned into plain text here.
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Itenso.Rtf.Parser
{
    /// <summary>Parses an RTF document into HTML.</summary>
    public static class RtfParser
    {
        static RtfParser()
        {
            // RTF text is in Windows code pages, which .NET serves only through this provider.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public static bool IsRtf(string text)
        {
            return !string.IsNullOrEmpty(text) && text.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal);
        }

        public static string ToHtml(string rtf)
        {
            if (!IsRtf(rtf))
                throw new FormatException("The text is not an RTF document.");

            return RtfPipe.Rtf.ToHtml(rtf);
        }
    }
}

namespace Itenso.Rtf.Interpreter
{
    /// <summary>Interprets an RTF document as plain text (paragraphs and line breaks kept).</summary>
    public static class RtfTextConverter
    {
        private static readonly Regex BlockEnd = new Regex(@"</(p|div|li|tr|h[1-6])\s*>|<br\s*/?>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex Tag = new Regex(@"<[^>]*>", RegexOptions.Compiled);

        /// <summary>The text of the RTF document; text that is not RTF is returned as it is.</summary>
        public static string ToText(string rtf)
        {
            if (!Itenso.Rtf.Parser.RtfParser.IsRtf(rtf))
                return rtf;

            string html = Itenso.Rtf.Parser.RtfParser.ToHtml(rtf);
            string withBreaks = BlockEnd.Replace(html, "\n");
            string text = WebUtility.HtmlDecode(Tag.Replace(withBreaks, string.Empty));

            var builder = new StringBuilder();
            foreach (var line in text.Replace("\r\n", "\n").Split('\n'))
            {
                builder.Append(line.TrimEnd()).Append(Environment.NewLine);
            }

            return builder.ToString().TrimEnd();
        }
    }
}
