using System;
using System.Security.Cryptography;

namespace Daldevel.Hub.Interoperability.Cryptography
{
    /// <summary>
    /// AES-GCM under a 128, 192 or 256-bit key. The output is nonce (12 bytes), tag (16 bytes),
    /// then the ciphertext; a wrong key or altered data makes Decrypt throw.
    /// </summary>
    public static class HubCipher
    {
        private const int NonceSize = 12;
        private const int TagSize = 16;

        public static byte[] Encrypt(byte[] data, byte[] key)
        {
            byte[] result = new byte[NonceSize + TagSize + data.Length];
            Span<byte> nonce = result.AsSpan(0, NonceSize);
            RandomNumberGenerator.Fill(nonce);
            using (var aes = new AesGcm(key, TagSize))
                aes.Encrypt(nonce, data, result.AsSpan(NonceSize + TagSize), result.AsSpan(NonceSize, TagSize));
            return result;
        }

        public static byte[] Decrypt(byte[] data, byte[] key)
        {
            if (data.Length < NonceSize + TagSize)
                throw new CryptographicException("The data is too short to be encrypted data.");
            byte[] result = new byte[data.Length - NonceSize - TagSize];
            using (var aes = new AesGcm(key, TagSize))
                aes.Decrypt(data.AsSpan(0, NonceSize), data.AsSpan(NonceSize + TagSize), data.AsSpan(NonceSize, TagSize), result);
            return result;
        }
    }
}
