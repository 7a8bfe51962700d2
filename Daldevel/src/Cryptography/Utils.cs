/*
 * Base64, Base64url and UTF-8 conversions. Every method except the Base64url decoder passes a null
 * input through as null, and the Base64 decoder also returns null for malformed text instead of
 * throwing.
 */
using System;
using System.Text;

namespace Daldevel.Cryptography
{
    public static class Utils
    {
        /// <summary>
        /// Null when the text is not Base64.
        /// </summary>
        public static byte[] DecodeFromBase64(this string value)
        {
            if (value == null)
                return null;

            // Decoded bytes never outnumber the characters, so a buffer of the text's length
            // always fits; the result is trimmed to the bytes actually written.
            byte[] buffer = new byte[value.Length];
            return Convert.TryFromBase64String(value, buffer, out int written) ? buffer[..written] : null;
        }

        public static byte[] DecodeFromBase64Url(string value)
        {
            string base64 = value.Replace('-', '+').Replace('_', '/');
            // Pads to a multiple of four: a 6-character value gets (4 - 2) % 4 = 2 '=' signs, and
            // an 8-character value gets (4 - 0) % 4 = 0.
            return DecodeFromBase64(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
        }

        public static string EncodeToBase64String(this byte[] bytes)
        {
            return bytes == null ? null : Convert.ToBase64String(bytes);
        }

        public static byte[] StringToUtf8ByteArray(string value)
        {
            return value == null ? null : Encoding.UTF8.GetBytes(value);
        }

        public static string ByteArrayToUtf8String(this byte[] bytes)
        {
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }
    }
}
