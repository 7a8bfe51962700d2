/*
 * Holds the built-in terminal settings of an entry, grouped by region: host and login, keys and
 * agent, SSH gateways, proxy, forwarding and network, display and keyboard, macros and logs. The
 * login, first gateway and proxy passwords are kept clear in memory and skipped by the XML and
 * JSON serializers. Each is stored through a Safe property that passes it through EntrySecret. The
 * first jump host lives in the flat SSHGateway-prefixed properties, and further ones live in
 * SSHGateways. Helper methods turn the flat fields into a CredentialModeInfo and a DataPrivateKey,
 * the same shapes that SSHGateway produces for its own host.
 */
using System.Xml.Serialization;
using Daldevel.Protocols;
using Daldevel.Utils;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The settings of the built-in terminal (SSH, Telnet, serial, ...) of an entry.</summary>
    public class TerminalConnection : IPrivateKeySettings
    {
        public string Host { get; set; }

        public int HostPort { get; set; }

        public string Username { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string Password { get; set; }

        /// <summary>The stored form of Password.</summary>
        public string SafePassword
        {
            get => EntrySecret.Protect(Password);
            set => Password = EntrySecret.Unprotect(value);
        }

        public bool AlwaysAskForPassword { get; set; }

        public string ExpectedUserPrompt { get; set; }

        public string ExpectedPasswordPrompt { get; set; }

        public InternetProtocol InternetProtocol { get; set; }

        public string RemoteCommand { get; set; }

        public string PreConnectionBlob { get; set; }

        public int VerboseLevel { get; set; }

        #region Keys and agent

        public PrivateKeyType PrivateKeyType { get; set; }

        public string PrivateKeyConnectionID { get; set; }

        public string PrivateKeyFileName { get; set; }

        public string PrivateKeyData { get; set; }

        public string PrivateKeyPassPhrase { get; set; }

        public bool PrivateKeyPromptForPassPhrase { get; set; }

        public int PrivateKeyPassPhraseDelay { get; set; }

        public bool TryAgent { get; set; }

        public bool AllowAgentForwarding { get; set; }

        public bool GssApiAuthentication { get; set; }

        public bool GssApiCredentialDelegation { get; set; }

        public DefaultBoolean InteractiveAuthOnTerminal { get; set; }

        public DataPrivateKey ToPrivateKey()
        {
            // Gives the entry's own key by passing the object itself as IPrivateKeySettings. The
            // first gateway's key is built separately by ToSSHGatewayPrivateKey.
            return DataPrivateKey.From(this);
        }

        public void SetPrivateKey(DataPrivateKey privateKey)
        {
            // A null key is ignored through the null-conditional call, so the current key fields
            // stay as they are.
            privateKey?.CopyTo(this);
        }

        #endregion

        #region SSH gateways

        public bool UseSSHGateway { get; set; }

        public string SSHGatewayHost { get; set; }

        public int SSHGatewayPort { get; set; }

        public CredentialSourceMode SSHGatewayCredentialSource { get; set; }

        public string SSHGatewayCredentialConnectionID { get; set; }

        public string SSHGatewayCredentialConnectionGroup { get; set; }

        public string SSHGatewayCredentialDynamicValue { get; set; }

        public string SSHGatewayCredentialDynamicDescription { get; set; }

        public string SSHGatewayPrivateVaultSearchString { get; set; }

        public string SSHGatewayUserName { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string SSHGatewayPassword { get; set; }

        /// <summary>
        /// Stored form of the first gateway's password. Assigning it during deserialization fills
        /// SSHGatewayPassword through EntrySecret.Unprotect, and reading it protects the current
        /// value.
        /// </summary>
        public string SafeSSHGatewayPassword
        {
            get => EntrySecret.Protect(SSHGatewayPassword);
            set => SSHGatewayPassword = EntrySecret.Unprotect(value);
        }

        public PrivateKeyType SSHGatewayPrivateKeyType { get; set; }

        public string SSHGatewayPrivateKeyConnectionID { get; set; }

        public string SSHGatewayPrivateKeyFileName { get; set; }

        public string SSHGatewayPrivateKeyData { get; set; }

        public string SSHGatewayPrivateKeyPassPhrase { get; set; }

        public bool SSHGatewayPrivateKeyPromptForPassPhrase { get; set; }

        /// <summary>The further jump hosts, after the first one.</summary>
        public SSHGateway[] SSHGateways { get; set; } = new SSHGateway[0];

        /// <summary>
        /// Copies the first gateway's credential fields into a fresh CredentialModeInfo. It fills
        /// the same fields as SSHGateway.GetCredentialModeInfo, so callers can treat the first hop
        /// and the SSHGateways items alike. The clear SSHGatewayPassword is copied, not its
        /// protected form, and later edits to the result do not reach this object.
        /// </summary>
        public CredentialModeInfo GetSSHGatewayCredentialModeInfo()
        {
            var info = new CredentialModeInfo();
            info.CredentialSource = SSHGatewayCredentialSource;
            info.CredentialConnectionID = SSHGatewayCredentialConnectionID;
            info.CredentialConnectionGroup = SSHGatewayCredentialConnectionGroup;
            info.CredentialDynamicValue = SSHGatewayCredentialDynamicValue;
            info.CredentialDynamicDescription = SSHGatewayCredentialDynamicDescription;
            info.PrivateVaultSearchString = SSHGatewayPrivateVaultSearchString;
            info.UserName = SSHGatewayUserName;
            info.Password = SSHGatewayPassword;
            return info;
        }

        public DataPrivateKey ToSSHGatewayPrivateKey()
        {
            // Built field by field from the SSHGateway-prefixed properties, because passing this
            // object to DataPrivateKey.From, as ToPrivateKey does, stands for the entry's own key.
            // Only the type, file name, data, passphrase and prompt flag are set on the new key.
            return new DataPrivateKey
            {
                PrivateKeyType = SSHGatewayPrivateKeyType,
                PrivateKeyFileName = SSHGatewayPrivateKeyFileName,
                PrivateKeyData = SSHGatewayPrivateKeyData,
                PrivateKeyPassPhrase = SSHGatewayPrivateKeyPassPhrase,
                PrivateKeyPromptForPassPhrase = SSHGatewayPrivateKeyPromptForPassPhrase,
            };
        }

        #endregion

        #region Proxy

        public ProxyMode ProxyMode { get; set; }

        public TelnetTerminalProxyType ProxyType { get; set; }

        public string LinkedProxyID { get; set; }

        public string ProxyHost { get; set; }

        public int ProxyHostPort { get; set; }

        public string ProxyUsername { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string ProxyPassword { get; set; }

        /// <summary>
        /// Stored form of ProxyPassword, which the XML and JSON serializers skip.
        /// ProxyCredentialConnectionID is a separate field and is not read here.
        /// </summary>
        public string SafeProxyPassword
        {
            get => EntrySecret.Protect(ProxyPassword);
            set => ProxyPassword = EntrySecret.Unprotect(value);
        }

        public string ProxyCredentialConnectionID { get; set; }

        public TelnetTerminalDnsLookupType ProxyDnsLookupType { get; set; }

        public string ProxyExcludedHosts { get; set; }

        public bool ProxyLocalHostConnections { get; set; }

        public string ProxyTelnetCommand { get; set; }

        #endregion

        #region Forwarding and network

        /// <summary>
        /// Starts as an empty array. Each item renders itself in PuTTY's colon form through
        /// PortForward.ToString.
        /// </summary>
        public PortForward[] PortForwards { get; set; } = new PortForward[0];

        public bool UseX11Forwarding { get; set; }

        public DefaultBoolean EnableX11Forwarding { get; set; }

        /// <summary>
        /// X11AuthorityFilePath and X11DisplayLocation start as empty strings rather than null.
        /// </summary>
        public string X11AuthorityFilePath { get; set; } = string.Empty;

        public string X11DisplayLocation { get; set; } = string.Empty;

        public bool EnableTCPKeepalives { get; set; }

        public bool LocallyManagedTCPKeepalive { get; set; }

        public int TCPKeepaliveInterval { get; set; }

        public bool TCPDisableNagle { get; set; }

        public string PingCharacter { get; set; }

        public SerialFlowControlMode SerialFlowControl { get; set; }

        public SerialParityMode SerialParity { get; set; }

        #endregion

        #region Display and keyboard

        public TerminalFontMode FontMode { get; set; }

        public string Font { get; set; }

        public int FontSize { get; set; }

        public TerminalColorMode ColorMode { get; set; }

        /// <summary>The colors of the custom color mode.</summary>
        public TerminalColorList Colors { get; set; } = new TerminalColorList();

        public TerminalCursorType CursorType { get; set; }

        public TerminalCursorBlink CursorBlink { get; set; }

        public TerminalEncoding Encoding { get; set; }

        public TerminalAutoWrap AutoWrap { get; set; }

        public TerminalLocalEcho LocalEcho { get; set; }

        public TerminalBackspaceKeyMode BackspaceKeyMode { get; set; }

        public TerminalCursorKeyMode CursorKeyMode { get; set; }

        public TerminalHomeEndKeyMode HomeEndKeyMode { get; set; }

        public TerminalFunctionKeysMode FunctionKeysMode { get; set; }

        public TerminalKeypadMode KeypadMode { get; set; }

        public DefaultBoolean DisableKeypadMode { get; set; }

        public DefaultBoolean ResetScrollOnDisplay { get; set; }

        public bool ForceNonDestructiveBackspace { get; set; }

        public bool ImplicitCRinLF { get; set; }

        public bool ImplicitLFinCR { get; set; }

        /// <summary>
        /// Defaults to 2000 lines on a new instance; a deserialized value replaces it.
        /// </summary>
        public int MaxScrollbackLines { get; set; } = 2000;

        public string OverrideTerminalName { get; set; }

        public string DoubleClickDelimiters { get; set; }

        public int PasteDelay { get; set; }

        public bool CloseOnDisconnect { get; set; }

        public TerminalColorList GetColorList()
        {
            // Returns Colors, or a new empty TerminalColorList when Colors has been set to null.
            // The fallback list is not stored back, so changes made to it are lost unless it is
            // assigned to Colors.
            return Colors ?? new TerminalColorList();
        }

        #endregion

        #region Macros and logs

        public string AfterConnectMacros { get; set; }

        public string AfterConnectMacrosMore { get; set; }

        public int AfterConnectMacroDelay { get; set; }

        public bool AfterConnectMacroEnterAfterCommand { get; set; }

        public bool ShowLogs { get; set; }

        public bool EnableLogging { get; set; }

        public TerminalLogMode LogMode { get; set; }

        public string LogPath { get; set; }

        public TerminalLogPathType LogPathType { get; set; }

        public string LogFilename { get; set; }

        #endregion
    }
}
