/*
 * Small string helpers: null-tolerant conversions between text, bytes, hex, Base64, Guid and
 * SecureString, slash and line handling, and reading embedded resource text. Most of them treat
 * null input as empty text. The Base64 helpers, FromBytes, FromSecureString, FirstLine and
 * RemoveTraillingSlash instead return null for null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Daldevel.Utils
{
    public static class StringUtils
    {
        /// <summary>
        /// Ordinal, culture-free comparison. Two nulls are equal, but null and empty text are not.
        /// </summary>
        public static bool AreCaseInsensitiveEquals(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Upper-case hex with no separators, so {0x0A, 0xFF} gives "0AFF". Null gives empty text.
        /// </summary>
        public static string ByteArrayToHexString(byte[] bytes)
        {
            return bytes == null ? string.Empty : Convert.ToHexString(bytes);
        }

        /// <summary>
        /// Accepts either letter case. Null or empty gives an empty array, while odd length or
        /// non-hex characters throw FormatException.
        /// </summary>
        public static byte[] HexStringToByteArray(string hex)
        {
            return string.IsNullOrEmpty(hex) ? Array.Empty<byte>() : Convert.FromHexString(hex);
        }

        /// <summary>
        /// Null values gives empty text, and null elements inside are joined as empty strings.
        /// </summary>
        public static string Concat(IEnumerable<string> values, string separator)
        {
            return values == null ? string.Empty : string.Join(separator, values);
        }

        public static string EncodeBase64(this byte[] bytes)
        {
            return bytes == null ? null : Convert.ToBase64String(bytes);
        }

        public static byte[] DecodeBase64(this string value)
        {
            // Text that is not valid Base64 throws FormatException.
            return value == null ? null : Convert.FromBase64String(value);
        }

        /// <summary>
        /// Null becomes a lone backslash. Text already ending in either kind of slash is kept, so
        /// "a/" stays "a/", while "a" gets a backslash added.
        /// </summary>
        public static string EnsureTraillingSlash(this string value)
        {
            value = NullToEmpty(value);
            return value.EndsWith("\\") || value.EndsWith("/") ? value : value + "\\";
        }

        public static string RemoveTraillingSlash(string value)
        {
            // Removes every trailing slash of either kind, so "a\/" becomes "a". Null stays null.
            return value?.TrimEnd('\\', '/');
        }

        public static string RemoveQuotes(string value)
        {
            // Drops double quotes anywhere in the text, not only at the ends.
            return NullToEmpty(value).Replace("\"", string.Empty);
        }

        public static string FromBytes(byte[] bytes)
        {
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrEmpty(this SecureString value)
        {
            return value == null || value.Length == 0;
        }

        public static string NullToEmpty(this string value)
        {
            return value ?? string.Empty;
        }

        public static string XmlEncode(string value)
        {
            // Replaces <, >, &, " and ' with XML entities. Null gives empty text.
            return SecurityElement.Escape(NullToEmpty(value));
        }

        public static string FromSecureString(this SecureString value)
        {
            if (value == null)
                return null;

            // The chars are copied to unmanaged memory. The finally block zeroes and frees that
            // copy even if reading fails, but the returned managed string is not wiped.
            IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(ptr, value.Length);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        public static SecureString ToSecureString(this string value)
        {
            var result = new SecureString();
            foreach (char c in NullToEmpty(value))
                result.AppendChar(c);
            return result;
        }

        /// <summary>The Guid the text holds (IDs are kept as text); Guid.Empty when it holds none.</summary>
        public static Guid ToGuid(this string value)
        {
            // Null or unparsable text gives Guid.Empty, the same value as text that holds the
            // empty Guid.
            return Guid.TryParse(value, out var guid) ? guid : Guid.Empty;
        }

        public static string FirstLine(this string value)
        {
            // Null gives null. Empty text gives empty text, since Split returns at least one
            // element.
            return value?.SplitLines(StringSplitOptions.None)[0];
        }

        public static string[] SplitLines(this string value, StringSplitOptions options)
        {
            // "\r\n" is listed first so a CRLF pair counts as one break: "a\r\nb" gives two lines,
            // with no empty line between them.
            return NullToEmpty(value).Split(new[] { "\r\n", "\n", "\r" }, options);
        }

        public static byte[] ToBytes(this string value)
        {
            return Encoding.UTF8.GetBytes(NullToEmpty(value));
        }

        /// <summary>
        /// The text of the embedded resource of that name, from whichever loaded assembly holds it.
        /// </summary>
        public static string GetText(this string resourceName)
        {
            // Dynamic assemblies are skipped because GetManifestResourceStream is not supported on
            // them. The first assembly in load order that holds the name wins, and returning
            // inside the usings still disposes the reader and stream.
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                using (var stream = assembly.GetManifestResourceStream(resourceName))
                {
                    if (stream != null)
                        using (var reader = new StreamReader(stream))
                            return reader.ReadToEnd();
                }
            }

            return null;
        }

        /// <summary>
        /// Escapes mustaches so the CSS can be registered as a Handlebars partial as is.
        /// </summary>
        public static string PrepareCssText(this string css)
        {
            // A backslash is put before each "{{", so a{{b becomes a\{{b. Single braces of CSS
            // rules are left as they are, and null gives empty text.
            return NullToEmpty(css).Replace("{{", "\\{{");
        }
    }
}
