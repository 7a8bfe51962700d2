/*
 * Describes one SSH jump host: its address, where its credentials come from, its user and
 * password, and its private key. GetCredentialModeInfo packs the credential fields into a
 * CredentialModeInfo. ToPrivateKey hands the object, as IPrivateKeySettings, to
 * DataPrivateKey.From. Each hop therefore yields the same two types that TerminalConnection
 * produces for its first gateway. The password is kept out of XML and JSON and stored through
 * SafePassword.
 */
using System.Xml.Serialization;
using Daldevel.Utils;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>One SSH jump host of a terminal entry, with its credentials and key.</summary>
    public class SSHGateway : IPrivateKeySettings
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public CredentialSourceMode CredentialSource { get; set; }

        public string CredentialConnectionID { get; set; }

        public string CredentialConnectionGroup { get; set; }

        public string CredentialDynamicValue { get; set; }

        public string CredentialDynamicDescription { get; set; }

        public string PrivateVaultSearchString { get; set; }

        public string UserName { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string Password { get; set; }

        public string SafePassword
        {
            get => EntrySecret.Protect(Password);
            set => Password = EntrySecret.Unprotect(value);
        }

        public PrivateKeyType PrivateKeyType { get; set; }

        public string PrivateKeyConnectionID { get; set; }

        public string PrivateKeyPrivateVaultString { get; set; }

        public string PrivateKeyFileName { get; set; }

        public string PrivateKeyData { get; set; }

        public string PrivateKeyPassPhrase { get; set; }

        public bool PrivateKeyPromptForPassPhrase { get; set; }

        public CredentialModeInfo GetCredentialModeInfo()
        {
            // Builds a new object on each call, so changes made to the result do not flow back
            // into this gateway. The clear Password is copied, not its protected form.
            var info = new CredentialModeInfo();
            info.CredentialSource = CredentialSource;
            info.CredentialConnectionID = CredentialConnectionID;
            info.CredentialConnectionGroup = CredentialConnectionGroup;
            info.CredentialDynamicValue = CredentialDynamicValue;
            info.CredentialDynamicDescription = CredentialDynamicDescription;
            info.PrivateVaultSearchString = PrivateVaultSearchString;
            info.UserName = UserName;
            info.Password = Password;
            return info;
        }

        public DataPrivateKey ToPrivateKey()
        {
            return DataPrivateKey.From(this);
        }
    }
}
