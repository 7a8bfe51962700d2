using System;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A multi-factor setting of a data source, a user or the application: which method, and what
    /// that method needs (the shared TOTP key, the Duo account).
    /// </summary>
    [Serializable]
    public class TwoFactorInfo
    {
        public TwoFactorInfo()
        {
            AuthenticationType = TwoFactorAuthenticationType.None;
        }

        public TwoFactorAuthenticationType AuthenticationType { get; set; }

        public string DuoApiHostname { get; set; }

        public string DuoIntegrationKey { get; set; }

        public string DuoSecretKey { get; set; }

        public string DuoUsername { get; set; }

        /// <summary>
        /// A configured method asks for its second factor.
        /// </summary>
        public bool IsAvailable => IsConfigured;

        /// <summary>
        /// A method counts as configured once what it needs is present: the shared key for Google
        /// Authenticator, the API host and keys for Duo; the other methods need nothing stored here.
        /// </summary>
        public bool IsConfigured
        {
            get
            {
                switch (AuthenticationType)
                {
                    case TwoFactorAuthenticationType.None:
                        return false;
                    case TwoFactorAuthenticationType.GoogleAuthenticator:
                        return !string.IsNullOrEmpty(Key);
                    case TwoFactorAuthenticationType.Duo:
                        return !string.IsNullOrEmpty(DuoApiHostname) && !string.IsNullOrEmpty(DuoIntegrationKey) && !string.IsNullOrEmpty(DuoSecretKey);
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// The shared secret of a time-based one-time password, Base32 as authenticator apps take it.
        /// </summary>
        public string Key { get; set; }
    }
}
