using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>An entry part that keeps a private key's settings under the names DataPrivateKey uses.</summary>
    public interface IPrivateKeySettings
    {
        PrivateKeyType PrivateKeyType { get; set; }

        string PrivateKeyFileName { get; set; }

        string PrivateKeyData { get; set; }

        string PrivateKeyPassPhrase { get; set; }

        bool PrivateKeyPromptForPassPhrase { get; set; }
    }

    /// <summary>A private key as an SSH client takes it: where it comes from, the key or its file, its pass phrase.</summary>
    public class DataPrivateKey
    {
        /// <summary>The key an entry part keeps.</summary>
        public static DataPrivateKey From(IPrivateKeySettings settings)
        {
            return new DataPrivateKey
            {
                PrivateKeyType = settings.PrivateKeyType,
                PrivateKeyFileName = settings.PrivateKeyFileName,
                PrivateKeyData = settings.PrivateKeyData,
                PrivateKeyPassPhrase = settings.PrivateKeyPassPhrase,
                PrivateKeyPromptForPassPhrase = settings.PrivateKeyPromptForPassPhrase,
            };
        }

        /// <summary>Puts this key on an entry part.</summary>
        public void CopyTo(IPrivateKeySettings settings)
        {
            settings.PrivateKeyType = PrivateKeyType;
            settings.PrivateKeyFileName = PrivateKeyFileName;
            settings.PrivateKeyData = PrivateKeyData;
            settings.PrivateKeyPassPhrase = PrivateKeyPassPhrase;
            settings.PrivateKeyPromptForPassPhrase = PrivateKeyPromptForPassPhrase;
        }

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
