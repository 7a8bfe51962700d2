/*
 * Wraps one Rijndael instance set to CBC mode with ISO 10126 padding, and encrypts and decrypts
 * with it between byte arrays, between files, and from a file into memory. The caller supplies the
 * key. The IV is either drawn at random or supplied, and the Iv property hands it back so it can
 * be stored and later passed to the two-argument constructor for decryption. Each method builds a
 * fresh encryptor or decryptor from the shared Rijndael object, so the same key and IV apply to
 * every call. The file methods take an offset so the ciphertext can sit behind a prefix of other
 * bytes in the same file.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace PsrApi.Internals.EncryptionHelpers
{
    public class PsrAes
    {
        private readonly Rijndael _aes;
        private readonly byte[] _iv;

        /// <summary>
        /// Fills a new 16-byte IV from the cryptographic random generator, matching Rijndael's
        /// default 128-bit block, so each instance built this way has its own IV. Read Iv
        /// afterwards, since decryption needs the same value.
        /// </summary>
        public PsrAes(byte[] key)
        {
            _iv = new byte[16];
            using (var myRijndael = new RNGCryptoServiceProvider())
            {
                myRijndael.GetBytes(_iv);
            }
            _aes = Rijndael.Create();
            _aes.Key = key;
            _aes.IV = _iv;
            _aes.Mode = CipherMode.CBC;
            _aes.Padding = PaddingMode.ISO10126;
        }

        /// <summary>
        /// The IV must be one block long (16 bytes with the default block size) and, for
        /// decryption, equal the IV used to encrypt. The array is stored as given, so Iv returns
        /// the caller's own array.
        /// </summary>
        public PsrAes(byte[] key, byte[] iv)
        {
            _iv = iv;
            _aes = Rijndael.Create();
            _aes.Key = key;
            _aes.IV = _iv;
            _aes.Mode = CipherMode.CBC;
            _aes.Padding = PaddingMode.ISO10126;
        }

        public byte[] Iv => _iv;
        
        /// <summary>
        /// Returns null both for null input and when a CryptographicException is thrown, so the
        /// result alone does not tell the two apart. FlushFinalBlock writes the padded last block
        /// before the stream is read. A 20-byte input gives 32 bytes, and an empty input still
        /// gives one full 16-byte block.
        /// </summary>
        public byte[] Encrypt(byte[] clear)
        {
            if (clear == null)
                return null;

            try
            {
                byte[] cipher;
                using (var memoryStream = new MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(memoryStream, _aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(clear, 0, clear.Length);
                        cryptoStream.FlushFinalBlock();
                    }
                    cipher = memoryStream.ToArray();
                }

                return cipher;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        /// <summary>
        /// Does nothing if the clear file is missing. The cipher file is opened without truncation
        /// and writing starts at offset, which leaves the first offset bytes, such as a header,
        /// untouched. Old bytes past the new end are cut off.
        /// </summary>
        public void FileEncrypt(string clearFileName, string cipherFileName, int offset = 0)
        {
            if (!File.Exists(clearFileName))
                return;

            using (var fsCipher = new FileStream(cipherFileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
            {
                fsCipher.Seek(offset, SeekOrigin.Begin);
                // leaveOpen true keeps fsCipher open after the CryptoStream is disposed; that
                // disposal writes the final padded block, so fsCipher.Position then marks the true
                // end of the ciphertext for SetLength.
                using (var cryptoStream = new CryptoStream(fsCipher, _aes.CreateEncryptor(), CryptoStreamMode.Write, true))
                {
                    using (var fsClear = new FileStream(clearFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        fsClear.CopyTo(cryptoStream);
                    }
                }
                fsCipher.SetLength(fsCipher.Position);
            }
        }

        /// <summary>
        /// Works like Encrypt in reverse: it returns null for null input or when decryption throws
        /// a CryptographicException, such as for ciphertext that is not a whole number of blocks.
        /// The padding is removed at FlushFinalBlock.
        /// </summary>
        public byte[] Decrypt(byte[] cipher)
        {
            if (cipher == null)
                return null;

            try
            {
                byte[] clear;
                using (var memoryStream = new MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(memoryStream, _aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(cipher, 0, cipher.Length);
                        cryptoStream.FlushFinalBlock();
                    }
                    clear = memoryStream.ToArray();
                }

                return clear;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        /// <summary>
        /// CreateNew throws if the clear file already exists, and nothing here catches exceptions.
        /// Disposing the CryptoStream writes the last, unpadded block and then closes fsClear.
        /// </summary>
        public void FileDecrypt(string cipherFileName, string clearFileName, int offset = 0)
        {
            using (var fsClear = new FileStream(clearFileName, FileMode.CreateNew, FileAccess.Write, FileShare.None))
            {
                using (var cryptoStream = new CryptoStream(fsClear, _aes.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    using (var fsCipher = new FileStream(cipherFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // Skips the first offset bytes so a prefix left in place by FileEncrypt is
                        // not fed to the decryptor.
                        fsCipher.Seek(offset, SeekOrigin.Begin);
                        fsCipher.CopyTo(cryptoStream);
                    }
                }
            }
        }

        /// <summary>
        /// The returned MemoryStream is new, positioned at 0, and owned by the caller. Decryption
        /// goes into rampart first, because a write-mode CryptoStream only emits the final unpadded
        /// block at FlushFinalBlock; only then is rampart rewound and copied.
        /// </summary>
        public MemoryStream StreamDecrypt(string cipherFileName, int offset = 0)
        {
            MemoryStream returnStream = new MemoryStream();

            using (var rampart = new MemoryStream())
            {
                using (var cryptoStream = new CryptoStream(rampart, _aes.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    using (var fsCipher = new FileStream(cipherFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        fsCipher.Seek(offset, SeekOrigin.Begin);
                        fsCipher.CopyTo(cryptoStream);
                    }

                    cryptoStream.FlushFinalBlock();
                    rampart.Seek(0, SeekOrigin.Begin);
                    rampart.CopyTo(returnStream);
                }
            }

            // CopyTo leaves the position at the end, so it is rewound for the caller to read from
            // the start.
            returnStream.Seek(0, SeekOrigin.Begin);
            return returnStream;
        }
    }
}
