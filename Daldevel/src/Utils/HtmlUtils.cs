using System.Net;

namespace Daldevel.Utils
{
    /// <summary>
    /// Encoding of text placed in generated HTML pages and URLs.
    /// </summary>
    public static class HtmlUtils
    {
        public static string HtmlEncode(string value)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : WebUtility.HtmlEncode(value);
        }

        public static string UrlEncode(string value)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : WebUtility.UrlEncode(value);
        }
    }
}
