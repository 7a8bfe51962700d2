/*
 * Tells whether imported text is JSON with a top-level object or array, using a cheap bracket
 * check before a full Newtonsoft parse.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class JsonImportManager
    {
        /// <summary>True when the text is a JSON object or array.</summary>
        public static bool IsJson(string content)
        {
            if (string.IsNullOrWhiteSpace(content))
            {
                return false;
            }

            string trimmed = content.Trim();
            // Scalars such as "42" or "true" fail here even though they are valid JSON.
            bool looksLikeJson = (trimmed.StartsWith("{", StringComparison.Ordinal) && trimmed.EndsWith("}", StringComparison.Ordinal))
                || (trimmed.StartsWith("[", StringComparison.Ordinal) && trimmed.EndsWith("]", StringComparison.Ordinal));
            if (!looksLikeJson)
            {
                return false;
            }

            try
            {
                JToken.Parse(trimmed);
                return true;
            }
            catch (JsonReaderException)
            {
                // Text with matching brackets that still fails to parse gives false.
                return false;
            }
        }
    }
}
