using System;
using System.Buffers.Binary;
using System.Security.Cryptography;
using System.Text;
using Daldevel.Cryptography;
using RemoteDesktopManager.Business.Shared.Managers;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Encryption by the application password: the master key is derived from the password, and
    /// Option.EncryptionInfo keeps what is needed to check a password again (a 5-byte header of
    /// version and iteration count, the salt and a hash of the key).
    /// </summary>
    public static class UnsafeAdvancedEncryptionManager
    {
        private const byte EncryptionInfoVersion = 1;
        private const int HeaderSize = 5;
        private const int SaltSize = 16;
        private const int KeySize = 32;
        private const int LegacyIterations = 1000;

        /// <summary>The key derived from the application password once it is given.</summary>
        public static byte[] Masterkey { get; set; }

        /// <summary>Derives a new master key from the password and stores its check data in the options.</summary>
        public static void GenerateEncryptionInfo(string password, int iterations)
        {
            var info = new byte[HeaderSize + SaltSize + KeySize];
            info[0] = EncryptionInfoVersion;
            BinaryPrimitives.WriteInt32LittleEndian(info.AsSpan(1), iterations);
            RandomNumberGenerator.Fill(info.AsSpan(HeaderSize, SaltSize));

            Masterkey = DeriveKey(password, info.AsSpan(HeaderSize, SaltSize).ToArray(), iterations);
            SHA256.HashData(Masterkey).CopyTo(info, HeaderSize + SaltSize);

            OptionManager.Options.EncryptionInfo = Convert.ToBase64String(info);
        }

        /// <summary>Checks the password against the options' encryption info and, when right, sets the master key.</summary>
        public static bool VerifyApplicationPassword(string password)
        {
            var info = Convert.FromBase64String(OptionManager.Options.EncryptionInfo ?? string.Empty);
            if (info.Length != HeaderSize + SaltSize + KeySize || info[0] != EncryptionInfoVersion)
                return false;

            int iterations = BinaryPrimitives.ReadInt32LittleEndian(info.AsSpan(1));
            var key = DeriveKey(password, info.AsSpan(HeaderSize, SaltSize).ToArray(), iterations);

            if (!CryptographicOperations.FixedTimeEquals(SHA256.HashData(key), info.AsSpan(HeaderSize + SaltSize)))
                return false;

            Masterkey = key;
            return true;
        }

        /// <summary>Reads a value encrypted with the password itself (before encryption info existed); null when the password is wrong.</summary>
        public static string LocalDecryptWithPassword(string encrypted, string password)
        {
            try
            {
                return Managed.DecryptWithPasswordAsUtf8String(encrypted, password, LegacyIterations);
            }
            catch (DaldevelCryptoException)
            {
                return null;
            }
            catch (FormatException)
            {
                return null;
            }
        }

        /// <summary>Encrypts with the given key, or the master key when it is null.</summary>
        public static byte[] ApplicationPasswordEncrypt(string text, byte[] key = null)
        {
            return ApplicationPasswordEncrypt(Encoding.UTF8.GetBytes(text), key);
        }

        public static byte[] ApplicationPasswordEncrypt(byte[] data, byte[] key = null)
        {
            return LocalEncryptionManager.Encrypt(data, key ?? Masterkey);
        }

        /// <summary>Decrypts Base64 text with the given key, or the master key when it is null.</summary>
        public static byte[] ApplicationPasswordDecrypt(string base64, byte[] key = null)
        {
            return ApplicationPasswordDecrypt(Convert.FromBase64String(base64), key);
        }

        public static byte[] ApplicationPasswordDecrypt(byte[] data, byte[] key = null)
        {
            return LocalEncryptionManager.Decrypt(data, key ?? Masterkey);
        }

        private static byte[] DeriveKey(string password, byte[] salt, int iterations)
        {
            return Managed.DeriveKey(Encoding.UTF8.GetBytes(password), salt, iterations, KeySize);
        }
    }
}
