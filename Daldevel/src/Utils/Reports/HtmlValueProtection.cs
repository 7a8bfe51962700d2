using System;
using System.Security.Cryptography;
using System.Security;
using System.Text;

namespace Daldevel.Utils
{
    /// <summary>
    /// Encrypts values written into an exported HTML page so that the page script
    /// (jsencryption.js, Web Crypto) decrypts them with the reader's password:
    /// PBKDF2-SHA256 (10000 iterations, 16-byte salt) gives an AES-256 key, the value is
    /// AES-CBC/PKCS7 encrypted; the text is "salt:iv:cipher", each part in base64.
    /// </summary>
    public static class HtmlValueProtection
    {
        public const int Iterations = 10000;
        public const string Mask = "********";

        public readonly struct ProtectedValue
        {
            public ProtectedValue(string value, string encryptedValue)
            {
                Value = value;
                EncryptedValue = encryptedValue;
            }

            /// <summary>What the page shows before decryption.</summary>
            public string Value { get; }

            /// <summary>The encrypted text, or null when the value is written as is.</summary>
            public string EncryptedValue { get; }
        }

        /// <summary>
        /// An unprotected or empty value is written as is; a protected one is encrypted when a
        /// password is given and masked otherwise.
        /// </summary>
        public static ProtectedValue Protect(string value, SecureString password, bool isProtected)
        {
            if (!isProtected || string.IsNullOrEmpty(value))
            {
                return new ProtectedValue(value, null);
            }

            if (password.IsNullOrEmpty())
            {
                return new ProtectedValue(Mask, null);
            }

            return new ProtectedValue(Mask, Encrypt(value, password.FromSecureString()));
        }

        public static string Encrypt(string value, string password)
        {
            byte[] salt = RandomNumberGenerator.GetBytes(16);
            byte[] key = Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), salt, Iterations, HashAlgorithmName.SHA256, 32);

            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value ?? string.Empty), aes.IV, PaddingMode.PKCS7);
                return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(aes.IV) + ":" + Convert.ToBase64String(cipher);
            }
        }

        public static string Decrypt(string encryptedValue, string password)
        {
            string[] parts = encryptedValue.Split(':');
            byte[] salt = Convert.FromBase64String(parts[0]);
            byte[] iv = Convert.FromBase64String(parts[1]);
            byte[] cipher = Convert.FromBase64String(parts[2]);
            byte[] key = Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), salt, Iterations, HashAlgorithmName.SHA256, 32);

            using (var aes = Aes.Create())
            {
                aes.Key = key;
                return Encoding.UTF8.GetString(aes.DecryptCbc(cipher, iv, PaddingMode.PKCS7));
            }
        }
    }
}
