/*
 * Holds what a credential entry stores. Secrets stay as clear text in memory and reach XML or JSON
 * only through a protected twin that goes through EntrySecret. The private key settings meet
 * IPrivateKeySettings, so DataPrivateKey.From can read them, and ToPrivateKey adds the override
 * user and password on top.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>What a credential entry holds: a user and password, a private key, an OTP secret, a connection string, ...</summary>
    public class CredentialsConnection : IPrivateKeySettings
    {
        public CredentialResolverConnectionType CredentialType { get; set; }

        public string ConnectionSubType { get; set; }

        public string UserName { get; set; }

        public string Domain { get; set; }

        /// <summary>
        /// The XML and JSON serializers skip Password; only SafePassword is written, so any new
        /// secret property needs the same pair.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public string Password { get; set; }

        public string SafePassword
        {
            // Protect leaves null and empty as they are, so an entry without a password stores
            // nothing.
            get => EntrySecret.Protect(Password);
            // Unprotect returns a value that is not in the stored form unchanged, so a clear
            // password typed into the file still loads.
            set => Password = EntrySecret.Unprotect(value);
        }

        public bool PromptForPassword { get; set; }

        public bool PromptForCredential { get; set; }

        /// <summary>The accounts of a credential list entry.</summary>
        public PasswordListItem[] PasswordList { get; set; } = new PasswordListItem[0];

        public PrivateKeyType PrivateKeyType { get; set; }

        public string PrivateKeyFileName { get; set; }

        public string PrivateKeyData { get; set; }

        public string PrivateKeyPassPhrase { get; set; }

        public bool PrivateKeyPromptForPassPhrase { get; set; }

        public string PrivateKeyOverrideUsername { get; set; }

        public string PrivateKeyOverridePassword { get; set; }

        /// <summary>The stored (protected) connection string.</summary>
        public string ConnectionString
        {
            // Here the serialized property keeps the plain name and the clear one is
            // ClearTextConnectionString, the reverse of Password and SafePassword.
            get => EntrySecret.Protect(ClearTextConnectionString);
            set => ClearTextConnectionString = EntrySecret.Unprotect(value);
        }

        [XmlIgnore]
        [JsonIgnore]
        public string ClearTextConnectionString { get; set; }

        public string OTPKey { get; set; }

        public int OTPTimeStep { get; set; } = 30;

        public int OTPCodeSize { get; set; } = 6;

        public string OTPHashAlgorithm { get; set; } = "SHA1";

        public string OTPQRCodeAccountName { get; set; }

        public string OTPQRCodeApplicationName { get; set; }

        public DataPrivateKey ToPrivateKey()
        {
            // From copies only the five IPrivateKeySettings members; the override user name and
            // password are not in that interface, so they are set after it.
            DataPrivateKey privateKey = DataPrivateKey.From(this);
            privateKey.PrivateKeyOverrideUsername = PrivateKeyOverrideUsername;
            privateKey.PrivateKeyOverridePassword = PrivateKeyOverridePassword;
            return privateKey;
        }
    }
}
