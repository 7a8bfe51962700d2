using System;
using System.Text;
using Daldevel.Hub.Interoperability.Cryptography;

namespace Daldevel.Hub.Interoperability.Entities.Instances
{
    /// <summary>
    /// A Hub's key context: encrypts and decrypts entry secrets and document files under its key.
    /// Null passes through unchanged.
    /// </summary>
    public class HubInstance
    {
        private readonly byte[] key;

        public HubInstance(byte[] key)
        {
            this.key = key ?? throw new ArgumentNullException(nameof(key));
        }

        /// <summary>
        /// Returns the value encrypted and Base64-encoded.
        /// </summary>
        public string Encrypt(string value)
        {
            return value == null ? null : Convert.ToBase64String(HubCipher.Encrypt(Encoding.UTF8.GetBytes(value), key));
        }

        public string Decrypt(string value)
        {
            return value == null ? null : Encoding.UTF8.GetString(HubCipher.Decrypt(Convert.FromBase64String(value), key));
        }

        public byte[] EncryptFile(byte[] file)
        {
            return file == null ? null : HubCipher.Encrypt(file, key);
        }

        public byte[] DecryptFile(byte[] file)
        {
            return file == null ? null : HubCipher.Decrypt(file, key);
        }
    }
}
