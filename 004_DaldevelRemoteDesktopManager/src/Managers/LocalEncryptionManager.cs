using System;
using System.Security.Cryptography;

namespace RemoteDesktopManager.Business.Shared.Managers
{
    /// <summary>
    /// Encrypts local files (the sensitive options) with the local key: AES-GCM, the output being
    /// nonce, tag and cipher text.
    /// </summary>
    public static class LocalEncryptionManager
    {
        private const int NonceSize = 12;
        private const int TagSize = 16;

        /// <summary>The local key; set once the options are unlocked.</summary>
        public static byte[] Key { get; set; }

        public static bool IsReady => Key != null && Key.Length > 0;

        public static byte[] Encrypt(byte[] data)
        {
            return Encrypt(data, Key);
        }

        public static byte[] Decrypt(byte[] data)
        {
            return Decrypt(data, Key);
        }

        internal static byte[] Encrypt(byte[] data, byte[] key)
        {
            if (key == null)
                throw new InvalidOperationException("No encryption key is set.");

            var result = new byte[NonceSize + TagSize + data.Length];
            var nonce = result.AsSpan(0, NonceSize);
            RandomNumberGenerator.Fill(nonce);

            using (var aes = new AesGcm(key, TagSize))
            {
                aes.Encrypt(nonce, data, result.AsSpan(NonceSize + TagSize), result.AsSpan(NonceSize, TagSize));
            }

            return result;
        }

        internal static byte[] Decrypt(byte[] data, byte[] key)
        {
            if (key == null)
                throw new InvalidOperationException("No encryption key is set.");

            if (data.Length < NonceSize + TagSize)
                throw new CryptographicException("The data is too short to be encrypted data.");

            var result = new byte[data.Length - NonceSize - TagSize];

            using (var aes = new AesGcm(key, TagSize))
            {
                aes.Decrypt(data.AsSpan(0, NonceSize), data.AsSpan(NonceSize + TagSize), data.AsSpan(NonceSize, TagSize), result);
            }

            return result;
        }
    }
}
