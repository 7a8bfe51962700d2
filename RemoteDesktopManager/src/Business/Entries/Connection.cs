using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// An entry of a data source: a session, a group (folder), a credential, a data entry, a
    /// document, ... Plain data that the XML serializer (the .rdm files, the XML data source) and
    /// Json.NET round-trip. The type-specific settings live in the sub-objects (RDP, VPN,
    /// Terminal, ...), which are never null.
    /// </summary>
    [Serializable]
    [XmlType("Connection")]
    public partial class Connection : IDisposable
    {
        /// <summary>The separator between the groups of an entry that belongs to several.</summary>
        public const char GroupSeparator = ';';

        /// <summary>The separator between the folders of a group path.</summary>
        public const char GroupPathSeparator = '\\';

        private string group = string.Empty;
        private string groupMain;
        private Connection[] children = new Connection[0];

        public Connection()
        {
            ID = Guid.NewGuid();
        }

        /// <summary>True while entries are loaded from a data source (see ConnectionManager).</summary>
        [XmlIgnore]
        [JsonIgnore]
        public static bool IsLoading { get; set; }

        /// <summary>When set, sensitive values are resolved before an entry is serialized for a hub.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public static bool ForceResolveSensitives { get; set; }

        #region Identity

        public Guid ID { get; set; }

        public string Name { get; set; } = string.Empty;

        public ConnectionType ConnectionType { get; set; }

        public string ConnectionSubType { get; set; } = string.Empty;

        public int SubMode { get; set; }

        public string DataSourceID { get; set; }

        public string RepositoryID { get; set; }

        /// <summary>The ID of the parent entry of a sub-connection; empty otherwise.</summary>
        public string ParentID { get; set; }

        public string TemplateName { get; set; }

        public bool SharedTemplate { get; set; }

        public string TabTitle { get; set; }

        public string ImportSource { get; set; }

        public string CreationSource { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? CreationDateTime { get; set; }

        public string UpdatedBy { get; set; }

        public DateTime? UpdateDateTime { get; set; }

        public string Status { get; set; }

        public string StatusMessage { get; set; }

        public int SortPriority { get; set; }

        public bool IsPrivate { get; set; }

        /// <summary>True for a template entry.</summary>
        public bool IsTemplate { get; set; }

        /// <summary>True for the entry a quick connect made up (it holds the value typed).</summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool IsQuickConnect => !string.IsNullOrEmpty(QuickConnectValue);

        /// <summary>Set once the entry was prepared for opening (credentials resolved, variables applied).</summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool IsPrepared { get; set; }

        /// <summary>Go offline once the entry is opened (an entry that opens a VPN the data source is not reached through).</summary>
        public bool GoOfflineOnConnect { get; set; }

        public bool IsExternalRepository { get; set; }

        /// <summary>The security group that restricts who sees the entry (Guid.Empty for none).</summary>
        public Guid SecurityGroup { get; set; }

        /// <summary>True for a folder whose security group also applies to everything in it.</summary>
        public bool SecurityGroupInherited { get; set; }

        public string PamCredentialID { get; set; }

        public string PersonalConnectionID { get; set; }

        public string QuickConnectValue { get; set; }

        public string ImageName { get; set; }

        public string ImageMD5 { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public bool HasImage => !string.IsNullOrEmpty(ImageName) || !string.IsNullOrEmpty(ImageMD5);

        /// <summary>The name of the image drawn for the entry: its own image, else its type.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public string SvgName
        {
            get
            {
                if (!string.IsNullOrEmpty(ImageName))
                {
                    return ImageName;
                }

                return ConnectionType == ConnectionType.AddOn && !string.IsNullOrEmpty(ConnectionSubType)
                    ? ConnectionSubType
                    : ConnectionType.ToString();
            }
        }

        /// <summary>The type as shown: the add-on's sub-type for add-ons, else the type itself.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public string ConnectionTypeName => !string.IsNullOrEmpty(ConnectionSubType) ? ConnectionSubType : ConnectionType.ToString();

        public IntelligentCacheAction IntelligentCacheAction { get; set; }

        public OfflineAction OfflineAction { get; set; }

        public SerializationMode SerializationMode { get; set; }

        /// <summary>Set by the save when the entry's permissions differ from the original's.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool PermissionChanged { get; set; }

        /// <summary>Free runtime value attached by the views (never saved).</summary>
        [XmlIgnore]
        [JsonIgnore]
        public object Tag { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public bool IsDisposed { get; private set; }

        #endregion

        #region Description

        public string Description { get; set; }

        public DescriptionMode DescriptionMode { get; set; }

        public string DescriptionRtf { get; set; }

        public string DescriptionUrl { get; set; }

        /// <summary>The description as text: the URL for a URL description, else the plain text.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public string DescriptionUrlFormatted => DescriptionMode == DescriptionMode.Url ? DescriptionUrl.NullToEmpty() : Description.NullToEmpty();

        /// <summary>The name with its variables replaced.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public string NameExpanded => string.IsNullOrEmpty(Name) ? string.Empty : VariableManager.ReplaceVariables(Name, this);

        /// <summary>The name followed by its folder, as messages show an entry.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public string NameFormatted => string.IsNullOrEmpty(GroupMain) || ConnectionType == ConnectionType.Group ? Name.NullToEmpty() : Name.NullToEmpty() + " (" + GroupMain + ")";

        #endregion

        #region Groups

        /// <summary>
        /// The folder path(s) of the entry ('\\' between folders); an entry shown in several
        /// folders holds them separated by ';'. The main group follows a change unless it is
        /// still one of the groups.
        /// </summary>
        public string Group
        {
            get => group;
            set
            {
                group = value ?? string.Empty;
                if (groupMain != null && !Groups.Contains(groupMain))
                {
                    groupMain = null;
                }
            }
        }

        /// <summary>The group the entry is shown in: set for one copy of a multi-group entry, else the first group.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public string GroupMain
        {
            get => groupMain ?? (Groups.Length > 0 ? Groups[0] : string.Empty);
            set => groupMain = value;
        }

        /// <summary>The groups of the entry (Group split on ';'), never null.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public string[] Groups => string.IsNullOrEmpty(Group) ? new string[0] : Group.Split(GroupSeparator).Select(g => g.Trim()).Where(g => g.Length > 0).ToArray();

        /// <summary>The folder that holds the main group: for a folder entry its parent folder.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public string ParentGroupName
        {
            get
            {
                var main = GroupMain.NullToEmpty().TrimEnd(GroupPathSeparator);
                var index = main.LastIndexOf(GroupPathSeparator);
                return index < 0 ? string.Empty : main.Substring(0, index);
            }
        }

        public GroupDetails GroupDetails { get; set; } = new GroupDetails();

        /// <summary>Makes group the main group (and the group, when the entry is not in it).</summary>
        public void ResetGroupMain(string group)
        {
            group = group ?? string.Empty;
            if (!Groups.Contains(group))
            {
                var groups = Groups;
                if (groups.Length <= 1)
                {
                    Group = group;
                }
                else
                {
                    var index = Array.IndexOf(groups, GroupMain);
                    groups[index < 0 ? 0 : index] = group;
                    Group = string.Join(GroupSeparator.ToString(), groups.Distinct());
                }
            }

            groupMain = group;
        }

        /// <summary>
        /// The folder paths from the root down to the group: "A\\B\\C" gives "A", "A\\B",
        /// "A\\B\\C". Of several groups (';') the first is taken.
        /// </summary>
        public static string[] SplitGroup(string group)
        {
            if (string.IsNullOrEmpty(group))
            {
                return new string[0];
            }

            var first = group.Split(GroupSeparator)[0];
            var parts = first.Split(new[] { GroupPathSeparator }, StringSplitOptions.RemoveEmptyEntries);
            var result = new string[parts.Length];
            for (var i = 0; i < parts.Length; i++)
            {
                result[i] = i == 0 ? parts[0] : result[i - 1] + GroupPathSeparator + parts[i];
            }

            return result;
        }

        #endregion

        #region Sub-connections (legacy children)

        /// <summary>The sub-connections held inside the entry.</summary>
        public Connection[] Children
        {
            get => children;
            set
            {
                children = value ?? new Connection[0];
                foreach (var child in children)
                {
                    child.ParentLegacy = this;
                }
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public Connection[] ChildrenSorted => Children.OrderBy(c => c.SortPriority).ThenBy(c => c.Name, StringComparer.CurrentCultureIgnoreCase).ToArray();

        /// <summary>The entry that holds this sub-connection.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public Connection ParentLegacy { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public bool IsChildLegacy => ParentLegacy != null;

        [XmlIgnore]
        [JsonIgnore]
        public bool HasChildrenLegacy => Children.Length > 0;

        [XmlIgnore]
        [JsonIgnore]
        public bool IsSubConnection => ParentLegacy != null || !string.IsNullOrEmpty(ParentID);

        public void RemoveChildLegacy(Connection child)
        {
            if (child == null)
            {
                return;
            }

            Children = Children.Where(c => c != child && c.ID != child.ID).ToArray();
            if (child.ParentLegacy == this)
            {
                child.ParentLegacy = null;
            }
        }

        #endregion

        #region Host and credentials

        // A Remote Desktop entry keeps its host in Url and its user, domain and password in RDP
        // (as .rdp files and the RDP code read them), a web entry its host in Url, and the types
        // TerminalConnector opens their host, port, user and password in Terminal (as
        // DaldevelTerminalManager reads them): the Host* members are those for them.
        private string host, hostUserName, hostDomain;

        private int hostPort;

        private bool IsHostInUrl => ConnectionType == ConnectionType.RDP || ConnectionType == ConnectionType.WebBrowser;

        private bool IsHostInTerminal => ConnectionType == ConnectionType.SSHShell || ConnectionType == ConnectionType.Telnet || ConnectionType == ConnectionType.TerminalServices || ConnectionType == ConnectionType.SSHTunnel || ConnectionType == ConnectionType.Terminal;

        public string Host { get => IsHostInUrl ? Url : IsHostInTerminal ? Terminal.Host : host; set { if (IsHostInUrl) Url = value; else if (IsHostInTerminal) Terminal.Host = value; else host = value; } }

        public int HostPort { get => IsHostInTerminal ? Terminal.HostPort : hostPort; set { if (IsHostInTerminal) Terminal.HostPort = value; else hostPort = value; } }

        /// <summary>A port given as text (it may hold variables); when set it replaces HostPort at opening.</summary>
        public string CustomPort { get; set; }

        public string HostUserName { get => ConnectionType == ConnectionType.RDP ? RDP.UserName : IsHostInTerminal ? Terminal.Username : hostUserName; set { if (ConnectionType == ConnectionType.RDP) RDP.UserName = value; else if (IsHostInTerminal) Terminal.Username = value; else hostUserName = value; } }

        public string HostDomain { get => ConnectionType == ConnectionType.RDP ? RDP.Domain : hostDomain; set { if (ConnectionType == ConnectionType.RDP) RDP.Domain = value; else hostDomain = value; } }

        public HostSourceMode HostSourceMode { get; set; }

        /// <summary>The host with its port ("host:port") when a port is set.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public string HostWithPort
        {
            get => HostPort > 0 && !string.IsNullOrEmpty(Host) ? Host + ":" + HostPort : Host;
            set => SetHost(value);
        }

        /// <summary>The host as typed: with its port, and for a URL the whole URL.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public string HostFull
        {
            get => ConnectionType == ConnectionType.WebBrowser && !string.IsNullOrEmpty(WebBrowserUrl) ? WebBrowserUrl : HostWithPort;
            set
            {
                if (ConnectionType == ConnectionType.WebBrowser)
                {
                    WebBrowserUrl = value;
                }
                else
                {
                    SetHost(value);
                }
            }
        }

        public string CredentialConnectionID { get; set; }

        public string CredentialConnectionGroup { get; set; }

        public string CredentialDynamicValue { get; set; }

        public string CredentialDynamicDescription { get; set; }

        public string CredentialPrivateVaultSearchString { get; set; }

        public bool PromptCredentials { get; set; }

        public bool AllowPasswordVariable { get; set; }

        public ConnectionUserNameFormat UserNameFormat { get; set; }

        public bool DomainHostOverride { get; set; }

        public DomainOverrideType DomainOverrideType { get; set; }

        public AlternateHostMode AlternateHostMode { get; set; }

        public string[] AlternateHostList { get; set; } = new string[0];

        public bool AlternateHostAllowCustomHost { get; set; }

        /// <summary>Open the VPN before the alternate host is chosen (the hosts are reached through it).</summary>
        public bool AlternalteHostVPNBefore { get; set; }

        /// <summary>
        /// Sets the host from "host", "host:port" or "[ipv6]:port"; a port that is not a number
        /// stays part of the host.
        /// </summary>
        public void SetHost(string host)
        {
            host = host?.Trim();
            if (string.IsNullOrEmpty(host))
            {
                Host = host;
                return;
            }

            var index = host.LastIndexOf(':');
            var isBracketed = host.StartsWith("[", StringComparison.Ordinal);
            var isPlainIPv6 = !isBracketed && host.IndexOf(':') != index;
            if (index > 0 && !isPlainIPv6 && (!isBracketed || host[index - 1] == ']') && int.TryParse(host.Substring(index + 1), out var port) && port > 0)
            {
                Host = isBracketed ? host.Substring(1, index - 2) : host.Substring(0, index);
                HostPort = port;
            }
            else
            {
                Host = isBracketed && host.EndsWith("]", StringComparison.Ordinal) ? host.Substring(1, host.Length - 2) : host;
            }
        }

        /// <summary>Clears the credentials kept in the entry (user, domain, passwords and linked credentials).</summary>
        public void ClearCredential()
        {
            HostUserName = string.Empty;
            HostDomain = string.Empty;
            HostPassword = string.Empty;
            ClearTextPassword = string.Empty;
            CredentialConnectionID = string.Empty;
            CredentialConnectionGroup = string.Empty;
            CredentialDynamicValue = string.Empty;
            CredentialDynamicDescription = string.Empty;
            PersonalConnectionID = string.Empty;
            RDP.UserName = string.Empty;
            RDP.Domain = string.Empty;
            RDP.Password = string.Empty;
            RDP.GatewayUserName = string.Empty;
            RDP.GatewayDomain = string.Empty;
            RDP.GatewayPassword = string.Empty;
            Terminal.Username = string.Empty;
            Terminal.Password = string.Empty;
            Terminal.PrivateKeyPassPhrase = string.Empty;
            Terminal.ProxyPassword = string.Empty;
            ITerm.UserName = string.Empty;
            ITerm.Password = string.Empty;
            Web.WebBrowserUserName = string.Empty;
            Web.WebBrowserPassword = string.Empty;
            Web.WebBrowserDomain = string.Empty;
            Credentials.UserName = string.Empty;
            Credentials.Password = string.Empty;
            Credentials.Domain = string.Empty;
        }

        /// <summary>
        /// Points the entry at a credential entry for a destination (the entry's own credentials,
        /// the VPN, the gateway, ...).
        /// </summary>
        public void PrepareCredentials(string credentialID, CredentialRepositoryDestination destination, string privateVaultSearchString, CredentialResolveMode credentialResolveMode, string dynamicValue, string dynamicDescription, string credentialGroup)
        {
            switch (destination)
            {
                case CredentialRepositoryDestination.VPN:
                    VPN.VPNCredentialConnectionID = credentialID;
                    VPN.PrivateVaultSearchString = privateVaultSearchString;
                    break;
                case CredentialRepositoryDestination.RemoteDesktopGateway:
                case CredentialRepositoryDestination.Gateway:
                    RDP.GatewayCredentialConnectionID = credentialID;
                    RDP.GatewayPrivateVaultSearchString = privateVaultSearchString;
                    break;
                case CredentialRepositoryDestination.DataEntry:
                    DataEntry.CredentialConnectionID = credentialID;
                    DataEntry.PrivateVaultSearchString = privateVaultSearchString;
                    break;
                case CredentialRepositoryDestination.DataEntrySendKeys:
                    DataEntry.SendKeyCredentialConnectionID = credentialID;
                    break;
                case CredentialRepositoryDestination.SSHGateway:
                    Terminal.ProxyCredentialConnectionID = credentialID;
                    break;
                default:
                    CredentialConnectionID = credentialID;
                    CredentialPrivateVaultSearchString = privateVaultSearchString;
                    CredentialDynamicValue = dynamicValue;
                    CredentialDynamicDescription = dynamicDescription;
                    CredentialConnectionGroup = credentialGroup;
                    break;
            }
        }

        /// <summary>
        /// True for the fixed credential IDs that name a credential source rather than an entry
        /// (none, embedded, inherited, personal vault, privileged account, ...): the values of
        /// ConnectionID.
        /// </summary>
        public static bool IsStaticCredentialID(string credentialID)
        {
            if (string.IsNullOrEmpty(credentialID))
            {
                return false;
            }

            return StaticCredentialIDs.Contains(credentialID.Trim());
        }

        private static readonly HashSet<string> StaticCredentialIDs = new HashSet<string>(
            typeof(ConnectionID).GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => Convert.ToString(f.GetValue(null))),
            StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Display and RDP settings kept on the entry

        public bool OpenEmbedded { get; set; }

        public bool Undocked { get; set; }

        public ConnectionDisplayMode DisplayMode { get; set; }

        public DisplayMonitor DisplayMonitor { get; set; }

        public bool ExludeFromOpenedSession { get; set; }

        public string Url { get; set; }

        public string WebBrowserUrl { get; set; }

        public WebBrowserApplication WebBrowserApplication { get; set; }

        public string CommandLineWorkingDirectory { get; set; }

        public string RDPFileName { get; set; }

        public bool Console { get; set; }

        public string AlternateShell { get; set; }

        public string ShellWorkingDirectory { get; set; }

        public AuthentificationLevel AuthentificationLevel { get; set; }

        public bool AutoReconnection { get; set; } = true;

        public bool DisplayConnectionBar { get; set; } = true;

        public ScreenSize ScreenSize { get; set; }

        public ScreenColor ScreenColor { get; set; }

        /// <summary>The width and height of a fixed screen size (X1024x768: 1024 and 768); 0 for the others.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public int RdpScreenWidth => ScreenSize.ToString().StartsWith("X") ? int.Parse(ScreenSize.ToString().Substring(1).Split('x')[0]) : 0;

        [XmlIgnore]
        [JsonIgnore]
        public int RdpScreenHeight => ScreenSize.ToString().StartsWith("X") ? int.Parse(ScreenSize.ToString().Split('x')[1]) : 0;

        public KeyboardHook KeyboardHook { get; set; }

        public SoundHook SoundHook { get; set; }

        public bool DesktopComposition { get; set; }

        public bool FontSmoothing { get; set; }

        public bool DisableBitmapCache { get; set; }

        public bool DisableCursorSetting { get; set; }

        public bool DisableFullWindowDrag { get; set; }

        public bool DisableMenuAnims { get; set; }

        public bool DisableThemes { get; set; }

        public bool DisableWallpaper { get; set; }

        public bool UsesClipboard { get; set; } = true;

        public bool UsesDevices { get; set; }

        public bool UsesHardDrives { get; set; }

        public bool UsesPrinters { get; set; }

        public bool UsesSerialPorts { get; set; }

        public bool UsesSmartDevices { get; set; }

        #endregion

        #region Sub-objects

        public RDPConnection RDP { get; set; } = new RDPConnection();

        public VNCConnection VNC { get; set; } = new VNCConnection();

        public WebConnection Web { get; set; } = new WebConnection();

        public TerminalConnection Terminal { get; set; } = new TerminalConnection();

        /// <summary>The terminal settings of the macOS terminal entries.</summary>
        public TerminalConnection TerminalMac { get; set; } = new TerminalConnection();

        public ITermConnection ITerm { get; set; } = new ITermConnection();

        public PuttyConnection Putty { get; set; } = new PuttyConnection();

        public VPNConnection VPN { get; set; } = new VPNConnection();

        public DataEntryConnection DataEntry { get; set; } = new DataEntryConnection();

        public CredentialsConnection Credentials { get; set; } = new CredentialsConnection();

        public DocumentConnection Document { get; set; } = new DocumentConnection();

        public ConnectionEvents Events { get; set; } = new ConnectionEvents();

        public ConnectionMetaInformation MetaInformation { get; set; } = new ConnectionMetaInformation();

        [XmlIgnore]
        [JsonIgnore]
        public bool HasMetaInformation => MetaInformation != null;

        public ConnectionSecurity Security { get; set; } = new ConnectionSecurity();

        public ConnectionOTP OTP { get; set; } = new ConnectionOTP();

        public ConnectionPAM PAM { get; set; } = new ConnectionPAM();

        public ConnectionJump Jump { get; set; } = new ConnectionJump();

        /// <summary>Where a jumped session runs (set when an entry is opened through a jump host).</summary>
        [XmlIgnore]
        [JsonIgnore]
        public JumpCommand JumpCommand { get; set; } = new JumpCommand();

        [XmlIgnore]
        [JsonIgnore]
        public bool IsJump => JumpCommand != null && JumpCommand.IsJump;

        public ConnectionSync Sync { get; set; } = new ConnectionSync();

        public ConnectionTools Tools { get; set; } = new ConnectionTools();

        public ConnectionFtp Ftp { get; set; } = new ConnectionFtp();

        public ConnectionScp Scp { get; set; } = new ConnectionScp();

        public ConnectionPowerShell PowerShell { get; set; } = new ConnectionPowerShell();

        public PlayListConnection PlayList { get; set; } = new PlayListConnection();

        public ConnectionLogMeIn LogMeIn { get; set; } = new ConnectionLogMeIn();

        public ConnectionCmd Cmd { get; set; } = new ConnectionCmd();

        public ProxyTunnelConnection ProxyTunnel { get; set; }

        public RiskyEvents RiskyEvents { get; set; }

        /// <summary>The user override last put on this copy; reset when the overrides are reloaded.</summary>
        [XmlIgnore, JsonIgnore]
        public OverrideMode? AppliedOverrideMode { get; set; }

        public ConnectionRecording Recording { get; set; } = new ConnectionRecording();

        public ConnectionRunAs RunAsConnection { get; set; } = new ConnectionRunAs();

        public ConnectionDaldevelGateway DaldevelGateway { get; set; } = new ConnectionDaldevelGateway();

        /// <summary>The repository information the root entry of a data source keeps.</summary>
        public ConnectionRootInformation Root { get; set; } = new ConnectionRootInformation();

        /// <summary>The content of an attachment or embedded document to save with the entry (not kept in the entry).</summary>
        [XmlIgnore]
        [JsonIgnore]
        public global::RemoteDesktopManager.AddOn.EmbeddedDataInfo EmbeddedDataInfo { get; set; }

        /// <summary>The embedded document kept in the offline cache.</summary>
        public global::RemoteDesktopManager.AddOn.EmbeddedDataInfo OfflineEmbeddedDataInfo { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public bool HasOfflineEmbeddedDataInfo => OfflineEmbeddedDataInfo != null;

        #endregion

        #region Type helpers

        /// <summary>True when the meta information says the entry expired.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool IsExpired => MetaInformation?.Expiration != null && MetaInformation.Expiration.Value < DateTime.Now;

        public bool IsGroupType()
        {
            return ConnectionType == ConnectionType.Group || ConnectionType == ConnectionType.PasswordManagerFolder;
        }

        public bool IsCredentialType()
        {
            return ConnectionType == ConnectionType.Credential
                   || ConnectionType == ConnectionType.IndependentCredential
                   || ConnectionType == ConnectionType.DaldevelCredentialHub;
        }

        public bool IsDataEntryType()
        {
            return ConnectionType == ConnectionType.DataEntry
                   || ConnectionType == ConnectionType.Contact
                   || ConnectionType == ConnectionType.Document;
        }

        /// <summary>True for the entries that open a session (not folders, credentials, data, tools or the data source's own records).</summary>
        public bool IsSessionType()
        {
            if (IsGroupType() || IsCredentialType() || IsDataEntryType())
            {
                return false;
            }

            switch (ConnectionType)
            {
                case ConnectionType.Default:
                case ConnectionType.SessionTool:
                case ConnectionType.Macro:
                case ConnectionType.Synchronizer:
                case ConnectionType.ManageSOfflineRepository:
                case ConnectionType.MetaPrivateVaultConnection:
                case ConnectionType.SelectConnection:
                case ConnectionType.PrivateVault:
                case ConnectionType.Segment:
                    return false;
                default:
                    return true;
            }
        }

        #endregion

        #region Copies

        /// <summary>
        /// A deep copy made through the XML serializer. keepId false gives the copy (and its
        /// sub-connections) new IDs; includeChildren false leaves the sub-connections out.
        /// </summary>
        public Connection Clone(bool keepId = true, bool includeChildren = true)
        {
            var clone = (Connection)SerializationManager.LoadObjectFromString(SerializationManager.SaveObjectToString(this), typeof(Connection));
            clone.groupMain = groupMain;
            clone.ParentLegacy = ParentLegacy;
            clone.Tag = Tag;
            clone.PermissionChanged = PermissionChanged;
            clone.EmbeddedDataInfo = EmbeddedDataInfo;
            clone.JumpCommand = JumpCommand?.Clone();
            clone.MetaInformation.PasswordHistory = MetaInformation.PasswordHistory?.Select(p => p.Clone()).ToArray() ?? new PasswordHistory[0];

            if (!includeChildren)
            {
                clone.Children = new Connection[0];
            }

            if (!keepId)
            {
                clone.ID = Guid.NewGuid();
                foreach (var child in clone.Children)
                {
                    child.ID = Guid.NewGuid();
                    child.ParentID = clone.ID.ToString();
                }
            }

            return clone;
        }

        /// <summary>A copy for the given use: a new ID, without password history, without its group name, ...</summary>
        public Connection Copy(ConnectionCopyParameters parameters = null)
        {
            parameters = parameters ?? new ConnectionCopyParameters();
            var copy = Clone(!parameters.ChangeID, parameters.IncludeSubConnections || !parameters.ChangeID);

            if (!parameters.IncludePasswordHistory && parameters.ChangeID)
            {
                copy.ClearPasswordHistory();
            }

            if (parameters.ResetGroupName)
            {
                copy.groupMain = null;
            }

            if (parameters.ResolveVariables)
            {
                copy.Name = NameExpanded;
                copy.Host = string.IsNullOrEmpty(Host) ? Host : VariableManager.ReplaceVariables(Host, this);
            }

            return copy;
        }

        public Connection[] ToSingleArray()
        {
            return new[] { this };
        }

        /// <summary>The entry that holds the repository information of a data source.</summary>
        public static Connection CreateRoot(Guid repositoryID)
        {
            return new Connection
            {
                ID = repositoryID == Guid.Empty ? Guid.NewGuid() : repositoryID,
                ConnectionType = ConnectionType.AppConfig,
                ConnectionSubType = "Root",
                Name = "Root",
                RepositoryID = repositoryID.ToString(),
            };
        }

        /// <summary>Sub-objects a data source may have stored as null are recreated.</summary>
        public void Initialize()
        {
            RDP = RDP ?? new RDPConnection();
            VNC = VNC ?? new VNCConnection();
            Web = Web ?? new WebConnection();
            Terminal = Terminal ?? new TerminalConnection();
            TerminalMac = TerminalMac ?? new TerminalConnection();
            ITerm = ITerm ?? new ITermConnection();
            Putty = Putty ?? new PuttyConnection();
            VPN = VPN ?? new VPNConnection();
            DataEntry = DataEntry ?? new DataEntryConnection();
            Credentials = Credentials ?? new CredentialsConnection();
            Document = Document ?? new DocumentConnection();
            Events = Events ?? new ConnectionEvents();
            MetaInformation = MetaInformation ?? new ConnectionMetaInformation();
            Security = Security ?? new ConnectionSecurity();
            OTP = OTP ?? new ConnectionOTP();
            PAM = PAM ?? new ConnectionPAM();
            Jump = Jump ?? new ConnectionJump();
            JumpCommand = JumpCommand ?? new JumpCommand();
            Sync = Sync ?? new ConnectionSync();
            Tools = Tools ?? new ConnectionTools();
            Ftp = Ftp ?? new ConnectionFtp();
            Scp = Scp ?? new ConnectionScp();
            PowerShell = PowerShell ?? new ConnectionPowerShell();
            PlayList = PlayList ?? new PlayListConnection();
            LogMeIn = LogMeIn ?? new ConnectionLogMeIn();
            Cmd = Cmd ?? new ConnectionCmd();
            Recording = Recording ?? new ConnectionRecording();
            RunAsConnection = RunAsConnection ?? new ConnectionRunAs();
            DaldevelGateway = DaldevelGateway ?? new ConnectionDaldevelGateway();
            GroupDetails = GroupDetails ?? new GroupDetails();
            Root = Root ?? new ConnectionRootInformation();
            AlternateHostList = AlternateHostList ?? new string[0];
            if (ID == Guid.Empty)
            {
                ID = Guid.NewGuid();
            }

            foreach (var child in Children)
            {
                child.ParentLegacy = this;
                child.Initialize();
            }
        }

        public void ResetOverrideMode()
        {
            AppliedOverrideMode = null;
        }

        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            IsDisposed = true;
            Tag = null;
            EmbeddedDataInfo = null;
            OfflineEmbeddedDataInfo = null;
            foreach (var child in Children)
            {
                child.Dispose();
            }
        }

        #endregion

        #region Ping

        /// <summary>What the ping of the entry's host uses: its host and port, and the method the options name.</summary>
        public IsOnlineParameter ToIsOnlineParameter()
        {
            var parameter = new IsOnlineParameter();
            parameter.Host = Host;
            parameter.Port = HostPort;
            parameter.Method = OptionManager.Options.PingConnectionMethod;
            return parameter;
        }

        public IsOnlineParameter ToVPNIsOnlineParameter()
        {
            return VPNManager.ToVPNIsOnlineParameter(this);
        }

        /// <summary>
        /// The result given when the ping shows the host is reached without opening the VPN: the
        /// VPN counts as ready, not opened by this entry.
        /// </summary>
        public VpnResult AddVPNGroupInfoAfterPing()
        {
            var result = new VpnResult();
            result.Application = VPN.Application;
            result.ApplicationSubType = VPN.ApplicationSubType;
            result.Name = VPN.VPNGroupName;
            result.Owner = this;
            result.VPNConnection = this;
            result.Opened = false;
            result.Ready = true;
            return result;
        }

        #endregion

        public override string ToString()
        {
            return Name ?? string.Empty;
        }
    }
}
