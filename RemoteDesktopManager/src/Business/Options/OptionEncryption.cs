using System;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    /// <summary>
    /// The local key and the application password check, kept in their own option file.
    /// </summary>
    [Serializable]
    public class OptionEncryption
    {
        /// <summary>The hash of the application password (or the integrated-mode marker).</summary>
        public byte[] Hash { get; set; }

        /// <summary>True when LocalKeyStored is encrypted by the application password.</summary>
        public bool IsEncryptedByLock { get; set; }

        /// <summary>The local key of the sensitive options, plain or encrypted by the application password.</summary>
        public byte[] LocalKeyStored { get; set; }
    }
}
