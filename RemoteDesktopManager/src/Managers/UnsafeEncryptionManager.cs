using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Pass-phrase obfuscation and hashes for values that are not real secrets: AES-CBC with a key
    /// derived from the pass phrase and a salt (a fixed one unless given), the IV first.
    /// </summary>
    public static class UnsafeEncryptionManager
    {
        /// <summary>
        /// Changing this count or DefaultSalt changes every derived key, so data written before the
        /// change can no longer be read.
        /// </summary>
        private const int Iterations = 1000;
        private static readonly byte[] DefaultSalt = Encoding.UTF8.GetBytes("Daldevel.RemoteDesktopManager.Obfuscation");

        public static string CalculateMD5(string value)
        {
            return CalculateMD5(Encoding.UTF8.GetBytes(value));
        }

        public static string CalculateMD5(byte[] data)
        {
            // Gives uppercase hex: an MD5 digest becomes 32 characters, and CreateHash's SHA-256
            // digest becomes 64.
            return Convert.ToHexString(MD5.HashData(data));
        }

        public static string CreateHash(string value)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(value)));
        }

        public static byte[] GenerateKey()
        {
            // Returns 32 random bytes for the caller's own use; none of the pass-phrase methods
            // here use it.
            return RandomNumberGenerator.GetBytes(32);
        }

        public static string Obfuscate(string plainText, string passPhrase)
        {
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(plainText), passPhrase, DefaultSalt));
        }

        public static Stream Obfuscate(Stream plainText, string passPhrase)
        {
            using (var buffer = new MemoryStream())
            {
                // Copies the stream from its current position to its end into memory. The stream
                // passed in is left open, and the returned stream starts at position 0.
                plainText.CopyTo(buffer);
                return new MemoryStream(Encrypt(buffer.ToArray(), passPhrase, DefaultSalt));
            }
        }

        public static string Deobfuscate(string cipherText, string passPhrase)
        {
            return Encoding.UTF8.GetString(Deobfuscate(Convert.FromBase64String(cipherText), passPhrase));
        }

        public static byte[] Deobfuscate(byte[] data, string passPhrase)
        {
            return Decrypt(data, passPhrase, DefaultSalt);
        }

        public static string EncryptWithSalt(string plainText, string passPhrase, string saltValue)
        {
            return Convert.ToBase64String(EncryptWithSalt(Encoding.UTF8.GetBytes(plainText), passPhrase, saltValue));
        }

        public static byte[] EncryptWithSalt(byte[] plainText, string passPhrase, string saltValue)
        {
            return Encrypt(plainText, passPhrase, Encoding.UTF8.GetBytes(saltValue));
        }

        public static string DecryptWithSalt(string cipherText, string passPhrase, string saltValue)
        {
            return Encoding.UTF8.GetString(DecryptWithSalt(Convert.FromBase64String(cipherText), passPhrase, saltValue));
        }

        public static byte[] DecryptWithSalt(byte[] cipherText, string passPhrase, string saltValue)
        {
            return Decrypt(cipherText, passPhrase, Encoding.UTF8.GetBytes(saltValue));
        }

        /// <summary>
        /// Reads an XML object from a file obfuscated with the machine name (this machine's unless
        /// given); a missing file gives a new instance or the default.
        /// </summary>
        public static T LoadObjectFromEncryptedFile<T>(string fileName, bool createAnInstanceIfNotExists, string machineName = null)
        {
            if (!File.Exists(fileName))
                return createAnInstanceIfNotExists ? Activator.CreateInstance<T>() : default;

            // The machine name is the pass phrase, so a file written on another machine opens only
            // when that machine's name is passed.
            var data = Deobfuscate(File.ReadAllBytes(fileName), machineName ?? Environment.MachineName);
            return (T)SerializationManager.LoadObjectFromBytes(data, typeof(T));
        }

        private static Aes CreateAes(string passPhrase, byte[] salt)
        {
            var aes = Aes.Create();
            // A 32-byte key selects AES-256.
            aes.Key = Rfc2898DeriveBytes.Pbkdf2(passPhrase, salt, Iterations, HashAlgorithmName.SHA256, 32);
            return aes;
        }

        private static byte[] Encrypt(byte[] data, string passPhrase, byte[] salt)
        {
            using (var aes = CreateAes(passPhrase, salt))
            {
                // Reading IV on a new Aes instance gives a random IV, so the same input encrypts
                // differently each time. With PKCS7 padding, 5 input bytes become 16 cipher bytes,
                // and the result is 16 + 16 = 32 bytes.
                var cipher = aes.EncryptCbc(data, aes.IV);
                var result = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(result, 0);
                cipher.CopyTo(result, aes.IV.Length);
                return result;
            }
        }

        private static byte[] Decrypt(byte[] data, string passPhrase, byte[] salt)
        {
            using (var aes = CreateAes(passPhrase, salt))
            {
                // The 128-bit block size gives 16: the first 16 bytes are the IV and the rest is
                // the cipher.
                int ivLength = aes.BlockSize / 8;
                if (data.Length < ivLength)
                    throw new CryptographicException("The data is too short to be obfuscated data.");

                return aes.DecryptCbc(data.AsSpan(ivLength), data.AsSpan(0, ivLength));
            }
        }
    }
}
