/*
 * Holds the settings of one PuTTY session: target host and login, protocol, port forwards, private
 * key, proxy, font, start-up script, terminal behaviour and recording. The session, main and proxy
 * passwords are kept clear in memory but ignored by the XML and JSON serializers. Those
 * serializers store the matching Safe property instead, which passes the value through
 * EntrySecret. As an IPrivateKeySettings, the class hands its key fields to DataPrivateKey.From
 * and takes them back through DataPrivateKey.CopyTo.
 */
using System.Xml.Serialization;
using Daldevel.Protocols;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The settings of a PuTTY session, as imported from and exported to PuTTY.</summary>
    public class PuttyConnection : IPrivateKeySettings
    {
        public bool UseSession { get; set; }

        public string SessionHost { get; set; }

        public int SessionPort { get; set; }

        public string SessionLoginName { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string SessionPassword { get; set; }

        public string SafeSessionPassword
        {
            get => EntrySecret.Protect(SessionPassword);
            set => SessionPassword = EntrySecret.Unprotect(value);
        }

        public string Host { get; set; }

        public int Port { get; set; }

        public string LoginName { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string Password { get; set; }

        public string SafePassword
        {
            get => EntrySecret.Protect(Password);
            set => Password = EntrySecret.Unprotect(value);
        }

        public bool AlwaysAskForPassword { get; set; }

        public InternetProtocol InternetProtocol { get; set; }

        /// <summary>
        /// Starts as an empty array rather than null, so a new instance can be enumerated without a
        /// null check.
        /// </summary>
        public string[] PortFowardingArray { get; set; } = new string[0];

        public PrivateKeyType PrivateKeyType { get; set; }

        public string PrivateKeyFileName { get; set; }

        public string PrivateKeyData { get; set; }

        public string PrivateKeyPassPhrase { get; set; }

        public bool PrivateKeyPromptForPassPhrase { get; set; }

        public bool UseProxy { get; set; }

        public TelnetProxyType ProxyType { get; set; }

        public string ProxyUrl { get; set; }

        /// <summary>
        /// Defaults to 3128 on a new instance; a deserialized value replaces it.
        /// </summary>
        public int ProxyPort { get; set; } = 3128;

        public string ProxyUserName { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string ProxyPassword { get; set; }

        public string SafeProxyPassword
        {
            get => EntrySecret.Protect(ProxyPassword);
            set => ProxyPassword = EntrySecret.Unprotect(value);
        }

        public string ProxyCredentialConnectionID { get; set; }

        public bool Verbose { get; set; }

        public string FontName { get; set; }

        public int FontSize { get; set; }

        public string Scripting { get; set; }

        public string ScriptingMore { get; set; }

        public int ScriptingDelay { get; set; }

        public bool ScriptingEnterAfterCommand { get; set; }

        public string TerminalName { get; set; }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string TelnetEncoding { get; set; } = string.Empty;

        public TelnetAutoWrapMode AutoWrap { get; set; }

        public bool LocalEcho { get; set; }

        public bool ForceNonDestructiveBackspace { get; set; }

        public bool ImplicitCarriageReturnInLineFeed { get; set; }

        public int HistoryMaxLength { get; set; } = 256;

        public TelnetCursorKeyMode CursorKeyMode { get; set; }

        public TelnetBackspaceSequence BackspaceSequence { get; set; }

        public TelnetHomeEndKeysMode HomeEndKeysMode { get; set; }

        public TelnetFunctionKeysMode FunctionKeysMode { get; set; }

        public int KeepAliveInterval { get; set; }

        public TelnetRecordingMode RecordingMode { get; set; }

        public string RecordingFileName { get; set; }

        public DataPrivateKey ToPrivateKey()
        {
            // Passes the whole object as IPrivateKeySettings, and DataPrivateKey.From reads the
            // key fields from it.
            return DataPrivateKey.From(this);
        }

        public void SetPrivateKey(DataPrivateKey privateKey)
        {
            // A null key leaves the current key settings untouched, because the null-conditional
            // call skips CopyTo.
            privateKey?.CopyTo(this);
        }
    }
}
