using System.Security.Cryptography;

namespace Daldevel.Utils
{
    /// <summary>
    /// Hashes used as fingerprints (never to protect a secret).
    /// </summary>
    public static class UnsafeEncryptionUtils
    {
        /// <summary>
        /// The upper-case hex SHA-256 of the UTF-8 text; null or empty text hashes as empty text.
        /// </summary>
        public static string CreateSHAHash(string value)
        {
            return StringUtils.ByteArrayToHexString(SHA256.HashData(value.ToBytes())).ToUpperInvariant();
        }
    }
}
