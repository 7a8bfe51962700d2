using Daldevel.Cryptography;

namespace Daldevel.Hub.Interoperability.Cryptography
{
    /// <summary>
    /// The Hub's value and file cipher: AES-GCM (nonce, tag, then the ciphertext) through
    /// Daldevel.Cryptography; a wrong key or altered data makes Decrypt throw.
    /// </summary>
    public static class HubCipher
    {
        public static byte[] Encrypt(byte[] data, byte[] key)
        {
            return Managed.Encrypt(data, key);
        }

        public static byte[] Decrypt(byte[] data, byte[] key)
        {
            return Managed.Decrypt(data, key);
        }
    }
}
