/*
 * Maps a file extension to a media type and an icon key from one case-insensitive table. Both
 * public lookups go through Find, so they agree on whether an extension is known. A leading dot is
 * trimmed before the lookup, and a null or unknown extension gives the generic binary type and the
 * plain Document key.
 */
using System;
using System.Collections.Generic;

namespace Daldevel.Hub.Interoperability.Common
{
    /// <summary>
    /// Media type and icon key of a document, looked up by its file extension (with or without the
    /// dot, any case). A missing or unknown extension gives the generic binary type and icon.
    /// </summary>
    public static class DocumentHelper
    {
        private const string DefaultMimeType = "application/octet-stream";
        private const string DefaultImageKey = "Document";

        /// <summary>
        /// Each extension carries both values in one tuple, so a new type takes one line. Several
        /// extensions share a value, e.g. htm and html both give text/html and DocumentHtml.
        /// </summary>
        private static readonly Dictionary<string, (string MimeType, string ImageKey)> types =
            new Dictionary<string, (string, string)>(StringComparer.OrdinalIgnoreCase)
            {
                ["pdf"] = ("application/pdf", "DocumentPdf"),
                ["doc"] = ("application/msword", "DocumentWord"),
                ["docx"] = ("application/vnd.openxmlformats-officedocument.wordprocessingml.document", "DocumentWord"),
                ["odt"] = ("application/vnd.oasis.opendocument.text", "DocumentWord"),
                ["rtf"] = ("application/rtf", "DocumentWord"),
                ["xls"] = ("application/vnd.ms-excel", "DocumentExcel"),
                ["xlsx"] = ("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "DocumentExcel"),
                ["ods"] = ("application/vnd.oasis.opendocument.spreadsheet", "DocumentExcel"),
                ["csv"] = ("text/csv", "DocumentExcel"),
                ["ppt"] = ("application/vnd.ms-powerpoint", "DocumentPowerPoint"),
                ["pptx"] = ("application/vnd.openxmlformats-officedocument.presentationml.presentation", "DocumentPowerPoint"),
                ["txt"] = ("text/plain", "DocumentText"),
                ["log"] = ("text/plain", "DocumentText"),
                ["xml"] = ("application/xml", "DocumentText"),
                ["json"] = ("application/json", "DocumentText"),
                ["htm"] = ("text/html", "DocumentHtml"),
                ["html"] = ("text/html", "DocumentHtml"),
                ["png"] = ("image/png", "DocumentImage"),
                ["jpg"] = ("image/jpeg", "DocumentImage"),
                ["jpeg"] = ("image/jpeg", "DocumentImage"),
                ["gif"] = ("image/gif", "DocumentImage"),
                ["bmp"] = ("image/bmp", "DocumentImage"),
                ["svg"] = ("image/svg+xml", "DocumentImage"),
                ["zip"] = ("application/zip", "DocumentArchive"),
                ["gz"] = ("application/gzip", "DocumentArchive"),
                ["7z"] = ("application/x-7z-compressed", "DocumentArchive")
            };

        public static string GetMimeType(string extension)
        {
            // Example: ".PDF" is trimmed to PDF, matches pdf regardless of case, and gives
            // application/pdf. "exe" finds nothing and gives application/octet-stream.
            return Find(extension)?.MimeType ?? DefaultMimeType;
        }

        public static string GetDocumentImageKey(string extension)
        {
            // Example: "jpeg" gives DocumentImage, and null gives Document.
            return Find(extension)?.ImageKey ?? DefaultImageKey;
        }

        private static (string MimeType, string ImageKey)? Find(string extension)
        {
            // TrimStart removes every leading dot, so "..txt" also matches txt, while an empty
            // string or a lone dot becomes empty and misses. The null check comes first because
            // TryGetValue throws on a null key. The nullable tuple lets the callers' ?. and ??
            // choose the default.
            return extension != null && types.TryGetValue(extension.TrimStart('.'), out var type) ? type : null;
        }
    }
}
