using System;
using Daldevel.Cryptography;

namespace RemoteDesktopManager.Business.Shared.Managers
{
    /// <summary>
    /// Encrypts local files (the sensitive options) with the local key: AES-GCM, the output being
    /// nonce, tag and cipher text.
    /// </summary>
    public static class LocalEncryptionManager
    {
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

            return Managed.Encrypt(data, key);
        }

        internal static byte[] Decrypt(byte[] data, byte[] key)
        {
            if (key == null)
                throw new InvalidOperationException("No encryption key is set.");

            return Managed.Decrypt(data, key);
        }
    }
}
