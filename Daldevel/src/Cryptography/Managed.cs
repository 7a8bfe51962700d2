/*
 * The text helpers encode strings as UTF-8, run Encrypt or Decrypt, and carry the resulting bytes
 * as Base64. The password pair derives its key from a random salt that is stored in front of the
 * data. Password hashing shares DeriveKey and stores its iteration count, so VerifyPassword can
 * rebuild the same hash. DecryptAsymmetric unwraps an AES key with RSA and then uses the same
 * Decrypt. Encrypt and Decrypt rethrow the platform's cryptographic and argument errors as
 * DaldevelCryptoException, and DecryptAsymmetric does the same for RSA errors.
 */
using System;
using System.Buffers.Binary;
using System.Security.Cryptography;
using System.Text;

namespace Daldevel.Cryptography
{
    /// <summary>
    /// AES-256-GCM. Key cipher text: nonce | tag | data. Password cipher text: salt | nonce | tag | data,
    /// the key drawn from the password by PBKDF2-SHA256.
    /// </summary>
    public static class Managed
    {
        private const int SaltSize = 16;
        /// <summary>
        /// 12 bytes is the nonce size that AesGcm accepts.
        /// </summary>
        private const int NonceSize = 12;
        /// <summary>
        /// A 16-byte tag is the largest AesGcm allows; Decrypt must use the same size to find and
        /// check the tag.
        /// </summary>
        private const int TagSize = 16;
        /// <summary>
        /// 32 bytes gives an AES-256 key and is also the length of the derived part of a stored
        /// password hash.
        /// </summary>
        private const int KeySize = 32;

        public static byte[] GenerateKey(int size)
        {
            return RandomNumberGenerator.GetBytes(size);
        }

        public static byte[] DeriveKey(byte[] password, byte[] salt, int iterations, int size)
        {
            // A null salt is passed on as an empty one, and the iteration count must be positive.
            return Rfc2898DeriveBytes.Pbkdf2(password, salt ?? Array.Empty<byte>(), iterations, HashAlgorithmName.SHA256, size);
        }

        public static string EncryptWithKeyAsBase64String(this string plainText, byte[] key)
        {
            // Null passes through as null; otherwise 5 bytes of text become 12 + 16 + 5 = 33
            // bytes, which is 44 Base64 characters.
            return plainText == null ? null : Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(plainText), key));
        }

        public static string DecryptWithKeyAsUtf8String(this string cipherText, byte[] key)
        {
            // Throws DaldevelCryptoException when the text is not Base64, is too short, or fails
            // the tag check under this key.
            return cipherText == null ? null : Encoding.UTF8.GetString(Decrypt(FromBase64(cipherText), key));
        }

        public static string EncryptWithPasswordAsBase64String(string plainText, string password, int iterations = 10000)
        {
            if (plainText == null)
                return null;

            // A new salt on every call gives a different key, and so a different cipher text, each
            // time, even for the same password and text.
            byte[] salt = GenerateKey(SaltSize);
            byte[] data = Encrypt(Encoding.UTF8.GetBytes(plainText), PasswordKey(password, salt, iterations));
            // The salt goes first so the decryptor can read it back; the iteration count is not
            // stored, so the decrypting caller must pass the same one.
            return Convert.ToBase64String([.. salt, .. data]);
        }

        public static string DecryptWithPasswordAsUtf8String(string cipherText, string password, int iterations = 10000)
        {
            if (cipherText == null)
                return null;

            byte[] data = FromBase64(cipherText);
            // Only the salt length is checked here; Decrypt then checks that the nonce and tag are
            // present.
            if (data.Length < SaltSize)
                throw new DaldevelCryptoException("Cipher text too short.");

            // A different iteration count or password gives a different key, so Decrypt fails the
            // tag check.
            byte[] key = PasswordKey(password, data[..SaltSize], iterations);
            return Encoding.UTF8.GetString(Decrypt(data[SaltSize..], key));
        }

        /// <summary>
        /// Hash layout: iterations (4 bytes, big endian) | salt | PBKDF2-SHA256 of password and pepper.
        /// </summary>
        public static byte[] HashPassword(byte[] password, uint iterations, byte[] pepper = null)
        {
            byte[] salt = GenerateKey(SaltSize);
            byte[] header = new byte[4];
            BinaryPrimitives.WriteUInt32BigEndian(header, iterations);
            // The pepper is appended to the password but not stored, and a null pepper counts as
            // none; the result is 4 + 16 + 32 = 52 bytes, the exact length VerifyPassword
            // requires.
            return [.. header, .. salt, .. DeriveKey([.. password, .. pepper ?? []], salt, (int)iterations, KeySize)];
        }

        public static bool VerifyPassword(byte[] password, byte[] hash, byte[] pepper)
        {
            // Any other length returns false before the hash is parsed, so a truncated hash does
            // not throw.
            if (password == null || hash == null || hash.Length != 4 + SaltSize + KeySize)
                return false;

            // Reads back the iteration count that HashPassword wrote in big endian in the first 4
            // bytes.
            int iterations = (int)BinaryPrimitives.ReadUInt32BigEndian(hash);
            byte[] expected = DeriveKey([.. password, .. pepper ?? []], hash[4..(4 + SaltSize)], iterations, KeySize);
            // Compares the 32 derived bytes with the hash's tail in constant time, so the time
            // taken does not depend on how many leading bytes match.
            return CryptographicOperations.FixedTimeEquals(expected, hash.AsSpan(4 + SaltSize));
        }

        /// <summary>
        /// data is RSA-OAEP-SHA256(AES key) | nonce | tag | AES-256-GCM cipher text; privateKey is PKCS#8 DER.
        /// </summary>
        public static byte[] DecryptAsymmetric(byte[] data, byte[] privateKey)
        {
            try
            {
                using (var rsa = RSA.Create())
                {
                    rsa.ImportPkcs8PrivateKey(privateKey, out _);
                    // The wrapped key takes exactly one RSA block, for example 256 bytes with a
                    // 2048-bit key; the nonce, tag and cipher text follow it.
                    int wrapped = rsa.KeySize / 8;
                    byte[] key = rsa.Decrypt(data[..wrapped], RSAEncryptionPadding.OaepSHA256);
                    return Decrypt(data[wrapped..], key);
                }
            }
            catch (CryptographicException e)
            {
                // Only key-import and RSA errors are caught here; Decrypt already raises its own
                // DaldevelCryptoException, which passes through unchanged.
                throw new DaldevelCryptoException("Asymmetric decryption failed.", e);
            }
        }

        private static byte[] PasswordKey(string password, byte[] salt, int iterations)
        {
            // A null password is treated as an empty one.
            return DeriveKey(Encoding.UTF8.GetBytes(password ?? string.Empty), salt, iterations, KeySize);
        }

        public static byte[] Encrypt(byte[] plain, byte[] key)
        {
            // GCM needs a unique nonce for each key, so every call draws its own rather than
            // taking one from the caller.
            byte[] nonce = GenerateKey(NonceSize);
            byte[] tag = new byte[TagSize];
            byte[] cipher = new byte[plain.Length];
            try
            {
                // A key that is not 16, 24 or 32 bytes long throws an ArgumentException here,
                // which is rethrown as DaldevelCryptoException.
                using (var aes = new AesGcm(key, TagSize))
                    aes.Encrypt(nonce, plain, cipher, tag);
            }
            catch (Exception e) when (e is CryptographicException || e is ArgumentException)
            {
                throw new DaldevelCryptoException("Encryption failed.", e);
            }
            // The output is 28 bytes longer than the input: 12 bytes of nonce, 16 of tag, then
            // cipher text of the same length as the plain text.
            return [.. nonce, .. tag, .. cipher];
        }

        public static byte[] Decrypt(byte[] data, byte[] key)
        {
            // 28 bytes is the shortest valid input, and exactly 28 bytes decrypts to an empty
            // array.
            if (data.Length < NonceSize + TagSize)
                throw new DaldevelCryptoException("Cipher text too short.");

            byte[] plain = new byte[data.Length - NonceSize - TagSize];
            try
            {
                // The spans split data without copying into nonce (bytes 0 to 11), tag (12 to 27)
                // and cipher text (28 onward); on a tag mismatch the call throws, so no partly
                // filled plain buffer is returned.
                using (var aes = new AesGcm(key, TagSize))
                    aes.Decrypt(data.AsSpan(0, NonceSize), data.AsSpan(NonceSize + TagSize), data.AsSpan(NonceSize, TagSize), plain);
            }
            catch (Exception e) when (e is CryptographicException || e is ArgumentException)
            {
                throw new DaldevelCryptoException("Decryption failed: wrong key or altered data.", e);
            }
            return plain;
        }

        private static byte[] FromBase64(string value)
        {
            // Callers return null for null text before reaching this point, so a null result here
            // can only mean the text is not Base64.
            return Utils.DecodeFromBase64(value) ?? throw new DaldevelCryptoException("Cipher text is not Base64.");
        }
    }
}
