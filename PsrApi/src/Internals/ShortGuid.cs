using System;
using System.Text;

namespace PsrApi.Internals
{
    internal static class ShortGuid
    {
        /// <summary>
        /// The 16 Guid bytes as URL-safe Base64 without padding (22 characters).
        /// </summary>
        internal static string Encode(Guid guid)
        {
            return Convert.ToBase64String(guid.ToByteArray()).Replace("/", "_").Replace("+", "-").Substring(0, 22);
        }
    }

    internal static class StringExtensions
    {
        internal static byte[] GetBytes(this string value)
        {
            return Encoding.UTF8.GetBytes(value);
        }
    }
}
