using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>A private key as an SSH client takes it: where it comes from, the key or its file, its pass phrase.</summary>
    public class DataPrivateKey
    {
        public PrivateKeyType PrivateKeyType { get; set; }

        public string PrivateKeyFileName { get; set; }

        public string PrivateKeyData { get; set; }

        public string PrivateKeyPassPhrase { get; set; }

        public bool PrivateKeyPromptForPassPhrase { get; set; }

        /// <summary>The user name to log in with instead of the entry's (a key entry may name its own).</summary>
        public string PrivateKeyOverrideUsername { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string PrivateKeyOverridePassword { get; set; }

        public string SafePrivateKeyOverridePassword
        {
            get => EntrySecret.Protect(PrivateKeyOverridePassword);
            set => PrivateKeyOverridePassword = EntrySecret.Unprotect(value);
        }
    }
}
