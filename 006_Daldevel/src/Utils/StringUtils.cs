using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Daldevel.Utils
{
    public static class StringUtils
    {
        public static bool AreCaseInsensitiveEquals(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public static string ByteArrayToHexString(byte[] bytes)
        {
            return bytes == null ? string.Empty : Convert.ToHexString(bytes);
        }

        public static byte[] HexStringToByteArray(string hex)
        {
            return string.IsNullOrEmpty(hex) ? Array.Empty<byte>() : Convert.FromHexString(hex);
        }

        public static string Concat(IEnumerable<string> values, string separator)
        {
            return values == null ? string.Empty : string.Join(separator, values);
        }

        public static string EncodeBase64(byte[] bytes)
        {
            return bytes == null ? null : Convert.ToBase64String(bytes);
        }

        public static byte[] DecodeBase64(string value)
        {
            return value == null ? null : Convert.FromBase64String(value);
        }

        public static string EnsureTraillingSlash(string value)
        {
            value = NullToEmpty(value);
            return value.EndsWith("\\") || value.EndsWith("/") ? value : value + "\\";
        }

        public static string RemoveTraillingSlash(string value)
        {
            return value?.TrimEnd('\\', '/');
        }

        public static string RemoveQuotes(string value)
        {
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

        public static bool IsNullOrEmpty(SecureString value)
        {
            return value == null || value.Length == 0;
        }

        public static string NullToEmpty(string value)
        {
            return value ?? string.Empty;
        }

        public static string XmlEncode(string value)
        {
            return SecurityElement.Escape(NullToEmpty(value));
        }

        public static string FromSecureString(SecureString value)
        {
            if (value == null)
                return null;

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

        public static SecureString ToSecureString(string value)
        {
            var result = new SecureString();
            foreach (char c in NullToEmpty(value))
                result.AppendChar(c);
            return result;
        }
    }
}
