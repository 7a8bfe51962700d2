/*
 * Holds the first part of the application's settings object: its backing collections, the
 * parameterless constructor that sets the starting values, and the first serializable properties.
 * Field and property initializers run before the constructor body. The body then assigns defaults
 * in order, calls Initialize partway through so that the assignments after it override anything it
 * set, and calls SetDefaultSSHTerminalColor only once SSHEngine has its value. Most properties
 * here pair an auto-property with a DefaultValue attribute that equals the starting value it gets.
 * AddOnGlobalSettings exposes a readonly list as an array, and AutoLockTimeOut falls back to 5
 * when its stored value is below 1.
 */
using Daldevel.DatabaseUpgrade;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Xml.Serialization;
using Daldevel.IdentityModel;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    public partial class Option : IOption
    {
        #region Fields

        /// <summary>
        /// The collections are readonly and created here, so they are never null; contents are
        /// changed in place, never replaced.
        /// </summary>
        private readonly SortableBindingList<string> applicationKnownCertificates = new SortableBindingList<string>();
        /// <summary>
        /// Two separate lists of the same CustomInstallationPath type are kept: this one and
        /// executableOverrideList further down. Code must pick the right field, because the element
        /// type alone does not tell them apart.
        /// </summary>
        private readonly List<CustomInstallationPath> customInstallationPathList = new List<CustomInstallationPath>();
        private readonly List<string> connectionStatusReportSelectedStatusIDs = new List<string>();
        private readonly SortableBindingList<ApplicationToolCustom> customToolList = new SortableBindingList<ApplicationToolCustom>();
        private readonly List<string> consultedFeedbackIDList = new List<string>();
        /// <summary>
        /// The configured data sources sit in a SortableBindingList like the other user-facing
        /// lists here, not in a plain List. Because the field is readonly, it can only be changed
        /// through the list's own methods, never by assignment.
        /// </summary>
        private readonly SortableBindingList<BaseConnectionDataSource> dataSourceList = new SortableBindingList<BaseConnectionDataSource>();
        private readonly List<string> deleteOnStartUp = new List<string>();
        private readonly List<string> dwlKeys = new List<string>();
        private readonly List<string> excludedTypes = new List<string>();
        private readonly List<CustomInstallationPath> executableOverrideList = new List<CustomInstallationPath>();
        private readonly SortableBindingList<string> filters = new SortableBindingList<string>();
        private readonly SortableBindingList<string> logMessageFilters = new SortableBindingList<string>();
        private readonly SortableBindingList<string> logOnCloseCommentsFilters = new SortableBindingList<string>();
        private readonly SortableBindingList<string> logOnOpenCommentsFilters = new SortableBindingList<string>();
        private readonly List<string> lucidRefreshTokens = new List<string>();
        private readonly SortableBindingList<string> quickConnect = new SortableBindingList<string>();
        private readonly List<OptionReport> reports = new List<OptionReport>();
        private readonly List<LogFilter> savedLogFilterList = new List<LogFilter>();
        private readonly List<SearchItemParameters> savedSearchItemParameters = new List<SearchItemParameters>();
        private readonly List<OptionSessionTool> sessionTools = new List<OptionSessionTool>();
        private readonly List<ShortcutDefinition> shortcutDefinitions = new List<ShortcutDefinition>();
        private readonly SortableBindingList<Connection> templates = new SortableBindingList<Connection>();
        private readonly SortableBindingList<UserInfoTemplate> userTemplates = new SortableBindingList<UserInfoTemplate>();
        private readonly List<OptionVariable> variables = new List<OptionVariable>();
        /// <summary>
        /// These three are not readonly and can be replaced as a whole, unlike the lists above.
        /// </summary>
        private DuplicateEntryReportConfiguration duplicateEntryReportConfiguration = new DuplicateEntryReportConfiguration();
        /// <summary>
        /// The template list starts empty, not null, so code that reads it before any load can
        /// enumerate it without a null check.
        /// </summary>
        private List<PasswordConfiguration> passwordConfigurationTemplates = new List<PasswordConfiguration>();
        /// <summary>
        /// The generator's PasswordConfiguration is a different object from anything in
        /// passwordConfigurationTemplates; changing one does not change the other.
        /// </summary>
        private PasswordConfiguration passwordGenerator = new PasswordConfiguration();

        #endregion

        #region Constructors

        /// <summary>
        /// Sets every non-zero starting value. Properties not named here start at the type default
        /// (false, 0 or null), which their DefaultValue attributes assume.
        /// </summary>
        public Option()
        {
            // UILayoutOption is created here, so the layout settings are never null on a freshly
            // built object.
            ForceRestoreWithDesktopShortcut = true;
            UILayoutOption = new OptionUILayout();
            
            // These nine Include*InFilter flags all start true, so a new settings object filters
            // across every entry kind listed here, from documents through sync entries.
            this.IncludeDocumentsInFilter = true;
            this.IncludeContactsInFilter = true;
            this.IncludeCredentialsInFilter = true;
            this.IncludeSessionToolsInFilter = true;
            this.IncludeSessionsInFilter = true;
            this.IncludeShortcutsInFilter = true;
            this.IncludeVPNInFilter = true;
            this.IncludeDataEntryInFilter = true;
            this.IncludeSyncInFilter = true;
            this.IncludeExpiredEntryInReport = true;

            // The expired and expiring report flags start true as well, so the report covers both
            // expired and expiring warranties, software renewals, passports and entries by
            // default.
            this.IncludeExpiredWarrantyInReport = true;
            this.IncludeExpiredSoftwareRenewalInReport = true;
            this.IncludeStatusMessageInReport = true;
            this.IncludeExpiredPassportInReport = true;
            this.IncludeExpiringEntryInReport = true;
            this.IncludeExpiringWarrantyInReport = true;
            this.IncludeExpiringSoftwareRenewalInReport = true;
            this.IncludeExpiringPassportInReport = true;
            
            this.IsOnlineVPNPacketCount = 3;
            this.AppActivateAutoFocus = true;
            this.AutoFocusDashboard = true;
            this.AutoFocusTabOnItemSelect = true;
            this.AutoFocusItemOnTabSelect = true;
            this.ForceFullReconnectWithRDPGateway = true;
            // Delay in milliseconds, going by its pairing with other millisecond values such as
            // PingTimeout.
            this.ClipboardSecureCopyDelay = 100;
            // Clipboard copying starts as a manual action, and credential copying uses the
            // session's credential.
            this.ClipboardCopy = ClipboardCopyMethod.Manual;
            this.CredentialCopyOption = CredentialCopyOptionMode.SessionCredential;
            this.DefaultConnectionTabVisibility = DefaultBoolean.True;
            // The local log, the connection log and the global log all open on the same
            // last-30-days date filter, set on this line and the two log lines below.
            this.LocalLogDateFilter = DateFilter.Last30Days;
            this.LocalLogDateUsed = true;
            // Text settings such as these are set to an empty string rather than left null. A
            // reader can then call string methods on them without a null check, and for the ones
            // declared with DefaultValue("") the value also matches that attribute.
            this.LocalLogVersion = string.Empty;
            this.LocalLogMessage = string.Empty;
            this.LocalLogRecord = LocalLogRecordType.Message;
            this.LogConnectionDateFilter = DateFilter.Last30Days;
            this.LogGlobalDateFilter = DateFilter.Last30Days;
            this.ReOpenLastDatasource = true;

            //---- Forms Persistence :
            this.UseDefaultRegistration = true;
            this.FindRDPGatewayInWindowsVault = true;

            //---- Connection Default :
            this.ServerRemoteManagementWebBrowserEmbedded = true;

            //---- Common :
            this.CurrentLanguage = "en-US";

            //---- Security :
            this.ApplicationPassword = null;
            // Starts with no application password, so encryption of it is off.
            this.ApplicationPasswordEncrypt = false;
            this.EncryptionInfo = string.Empty;
            // ApplicationLogPath starts as an empty string, which is the same as its
            // DefaultValue("") attribute further down, so an unchanged path is left out when the
            // settings are written.
            this.ApplicationLogPath = string.Empty;
            this.AutoUpdateSuffix = string.Empty;
            this.CustomSettings = string.Empty;
            this.DefaultScreenShotFolder = string.Empty;
            this.DefaultSaveAsDocumentPath = string.Empty;
            this.DownloadRecordingPath = string.Empty;
            this.DefaultImagePath = string.Empty;
            this.DefaultTemplatePath = string.Empty;
            this.LastOpenedPlayList = string.Empty;
            this.RDMOUserName = string.Empty;
            this.SelectedNewEntryItem = string.Empty;
            this.CheckForUpdateVersionToSkip = string.Empty;
            this.AutoRefreshStateInterval = 60;
            // Credentials and session tools are loaded into sessions by default, and loading goes
            // through the connection loader manager.
            this.LoadCredentialsInSessions = true;
            this.LoadSessionToolInSessions = true;
            this.UseConnectionLoaderManager = true;
            this.ProfilerLevel = 1;
            this.ProfilerShowByThread = true;
            this.TodoFilterOption = new TodoFilterOption();
            this.CheckForUpdateAtStartup = true;

            //---- Ping connections :
            this.PingConnectionMode = PingConnectionMode.UpdateEveryBeatWhenSelected;

            //---- RDP :
            this.RDClientAdditionalParameters = string.Empty;
            this.RDClientInstallationPath = string.Empty;

            //--- Generic
            this.ErrorName = string.Empty;
            this.ErrorCompany = string.Empty;
            this.ErrorEmail = string.Empty;
            this.UseTempFolder = true;
            this.ConfirmExit = true;
            this.ShowSplashscreen = true;
            this.ShowFavoriteInConnectionList = true;
            this.LogConnection = LogConnectionType.Connection;
            // PingTimeout and PingContinuousWaitTime start at 100 and 500, and pings use the
            // NetworkInterface method by default.
            this.PingTimeout = 100;
            this.PingContinuousWaitTime = 500;
            this.PingConnectionMethod = PingConnectionMethod.NetworkInterface;
            // With this flag on, port generation stays inside the From and To values set just
            // below. The flag and both bounds are stored separately, so turning it off leaves the
            // bounds in place.
            this.PortGeneratorBoundaries = true;
            // Ports are generated in 1024 to 65535 inclusive when boundaries are on: that skips 0
            // to 1023 and stops at the top of the 16-bit port range.
            this.PortGeneratorFromValue = 1024;
            this.PortGeneratorToValue = 65535;

            //--- Misc :
            this.ShowSubTemplateInAddEntry = true;
            // The MaxItem values below cap the MRU, quick connect and filter lists at ten entries
            // each.
            this.BatchOpenWaitInterval = 1;
            this.FilterMaxItem = 10;
            this.MRUMaxItem = 10;
            this.MRUPasswordPatternMaxItem = 10;
            this.QuickConnectMaxItem = 10;
            this.LogMessageFilterMaxItem = 10;
            this.LogOnOpenCommentsFilterMaxItem = 10;
            this.LogOnCloseCommentsFilterMaxItem = 10;
            this.QuickConnectPrefix = "Quick connect - ";
            // JPEG quality on a 0 to 100 scale.
            this.ScreenshotJpegQuality = 94;
            // OpenedConnectionAutoRefreshInterval starts at 10000.
            this.OpenedConnectionAutoRefreshInterval = 10000;
            // This repeats the type default of false. Entries are not refreshed before editing
            // unless the user turns that on.
            this.RefreshBeforeEdit = false;

            this.UpdateRepositoryUri = "https://vendor.example/products.htm";
            this.DefaultMD5Hash = string.Empty;
            // EnsureKeePassPresent starts true and KeePassDelay at 60. Name filtering covers both
            // public and private names and is case-insensitive by default.
            this.EnsureKeePassPresent = true;
            this.RDMOUrl = "https://cloud.vendor.example";
            this.KeePassDelay = 60;
            this.KeePassNameFilteringMode = KeePassNameFilteringMode.PublicAndPrivate;
            this.KeePassNameFilteringCaseSensitive = DefaultBoolean.False;
            this.KeePassFileChecking = TriStateBoolean.False;

            this.KeepDaldevelAccountLoggedIn = true;
            
            this.TreeViewFullRowSelect = true;
            // Code page used for command-line output.
            this.CommandLineCodePage = 850;
            this.KeepOpenedOnDisconnectPingWait = 2000;
            // The offline password starts as an empty string. Offline security starts in the mode
            // that forces a prompt for the private vault.
            this.OfflineSafePassword = string.Empty;
            this.OfflineSecurity = OfflineSecurity.ForceAskPrivateVault;
            this.PlayListConfirmationAtStartup = true;
            this.EmbeddedSplitterDistance = 310;

            // Every tray icon menu group listed here, from data sources to external tools, starts
            // included.
            this.TrayiconIncludeDataSources = true;
            this.TrayiconIncludeVaults = true;
            this.TrayiconIncludeFilter = true;
            this.TrayiconIncludeMaximize = true;
            this.TrayiconIncludeMRU = true;
            this.TrayiconIncludeOpenedSessions = true;
            this.TrayiconIncludePlayList = true;
            this.TrayiconIncludeRestore = true;
            this.TrayiconIncludeSessions = true;
            this.TrayiconIncludeQuickConnect = true;
            this.TrayiconIncludeExternalTools = true;
            this.GrabInput = true;
            this.QuickConnectSorted = true;
            this.QuickConnectType = "RDP";

            this.AutoCloseTabOnDisconnect = true;
            this.UseRDPGenericCredential = true;
            this.UseRDPGatewayGenericCredential = true;

            // All six Reset* layout flags start true.
            this.ResetNavigationPaneLayout = true;
            this.ResetFilterSettings = true;
            this.ResetQuickAccessToolBarLayout = true;
            this.ResetWindowsLayout = true;
            this.ResetTreeColumns = true;
            this.ResetFormsPlacement = true;
            

            // All the section panes set here start shown, together with the tab images and the
            // status bar.
            this.ShowHeaderSectionPane = true;
            this.ShowFooterSectionPane = true;
            this.ShowSessionSectionPane = true;
            this.ShowTabbedSectionPane = true;
            this.ShowTabbedGroupSectionPane = true;
            this.ShowTabbedGroupSectionBar = true;
            this.ShowImageInTabPage = true;
            this.ShowDashboardSectionPane = true;
            this.ShowTopSectionPane = true;
            this.ShowStatusBar = true;

            this.FavoriteShowSubConnections = true;
            this.BroadcastCopyMessage = true;
            // This goes through the AutoLockTimeOut setter into its backing field. Because 5 is
            // also the getter's fallback for values below 1, the property reads 5 both before and
            // after this line until another value is set.
            this.AutoLockTimeOut = 5;
            this.UseSQLConnection = true;
            this.ShowTabTitleInApplicationBar = true;
            this.ApplicationNameOverride = string.Empty;

            this.EmbeddedDelay = 1200;
            this.UseBoldFontInTreeView = true;
            
            this.CheckOpenedConnectionOnClose = true;
            this.CheckCheckedOutConnectionOnClose = true;

            this.RDPScreenSizingMode = RDPScreenSizingMode.ScreenSizeAutoDetect;
            this.RDPVersion = RDPVersion.RDP80;

            // RDP log-off starts with no method chosen, while the macro type is already set to
            // embedded PowerShell. RDPLogOffWhenDisconnecting starts false.
            this.RDPLogOffMethod =  RDPLogOffMethod.None;
            this.RDPLogOffMacroType = RDPLogOffMacroType.PowershellEmbedded;
            this.RDPLogOffWhenDisconnecting = DefaultBoolean.False;

            this.RDPKeyboardLayout = string.Empty;
            this.UseSmartReconnectAction = true;
            this.VPNExistingSessionWaitTime = 5;
            this.DetailsRefreshDelay = 300;

            // DefaultProxy is created here, so the proxy settings are never null on a fresh
            // object.
            this.DefaultProxy = new ProxySettings();

            // A height of 240 and a width of 320 give virtual machine thumbnails a 4:3 shape,
            // since 320 / 240 = 4 / 3.
            this.VirtualMachineThumbnailHeight = 240;
            this.VirtualMachineThumbnailWidth = 320;

            this.DefaultMailToSubject = string.Empty;
            this.DefaultMailToBody = string.Empty;
            this.DefaultPlayList = string.Empty;

            // Both the taskbar button and the tray icon start set to display always.
            this.TaskbarVisibility = UIElementVisibility.DisplayAlways;
            this.TrayiconVisibility = UIElementVisibility.DisplayAlways;
            // Taken as today's date when the object is built, so a fresh settings object carries
            // the day it was made.
            this.CreationDate = DateTime.Today;
            // The multiple-open warning starts on, with a count of 1.
            this.MultiOpenConnectionWarning = true;
            this.MultiOpenConnectionWarningCount = 1;
            this.TeamViewerManagerDatabaseInfo = string.Empty;

            this.TeamViewerIsIDAutoFormated = true;
            this.LoadSubConnectionInTreeView = true;
            this.ClearRDPPasswordOnDisconnect = true;
            this.GoogleAuthenticatorAccountNameOverride = string.Empty;

            this.RoboFormDevideId = string.Empty;

            // The AMT KVM session and the AMT web session both start in embedded display, with LMS
            // redirection, UltraVNC, digest authentication and non-TLS authentication allowed.
            this.AMTKVMDisplayMode = ConnectionDisplayMode.Embedded;
            this.AMTKVMVNCType = VNCType.UltraVNC;
            this.AMTKVMRedirectionType = IntelAMTKVMRedirectionType.LMSRedirection;

            this.DefaultVNCSelectDisplayMode = VNCSelectDisplayMode.VNCDisplay;
            this.UseDirectXRenderingInVNC = true;

            this.AMTDisplayMode = ConnectionDisplayMode.Embedded;
            this.AMTWebSecurityType = IntelAMTWebSecurityType.AllowNonTLSAuthentication;
            this.AMTWebAuthMethodType = IntelAMTAuthMethodType.UseDigestAuthentication;

            this.ShareUsageData = true;
            // The default AWS console region is the US_EAST_2 endpoint.
            this.DefaultAWSConsoleRegion = AmazonRegionEndpoint.US_EAST_2;

            this.TrueKeyDeviceToken = string.Empty;
            this.TrueKeyDeviceID = string.Empty;

            // The synchronizer refresh timer and the server availability refresh timer both start
            // at 10, and synchronizer execution starts enabled.
            this.SynchronizerAutomaticRefreshTimer = 10;
            this.CheckForServerAvailabilityRefreshTimer = 10;
            this.SynchronizerEnableExecution = true;

            this.HttpBrowserLinkerRDMPort = 19443;
            this.WebBrowserExtensionMode = WebBrowserExtensionMode.Disable;

            this.ConfirmOnDragAndDropMove = true;
            // Wake-on-LAN is sent on UDP port 7 by default.
            this.WakeOnLanPort = 7;
            
            this.WakeOnLanAutoCloseMessageSeconds = 10;
            this.WakeOnLanAutoCloseMessage = true;
            this.PortScanTimeout = 5;
            // IntelAMTKVMRedirectionType is a separate property from AMTKVMRedirectionType set
            // earlier; both default to LMSRedirection.
            this.IntelAMTKVMRedirectionType = IntelAMTKVMRedirectionType.LMSRedirection;
            this.OpenSessionShortcutSilent = true;
            // FilterInterval starts at 300 and ClearClipboardDelay at 10. Each value is stored
            // exactly as given on this line and the next.
            this.FilterInterval = 300;
            this.ClearClipboardDelay = 10;

            this.NotificationDelay = 7;
            this.NotificationDontShowExpiredAfterCount = 60;
            this.RibbonExpanded = true;
            this.DefaultOpenEmbedded = true;
            this.ShowCredentialInTrayIcon = true;
            // A new entry starts out selected as a group node. Data entries open
            // detached-embedded, and both the data source and the repository start in their
            // default locations.
            this.SelectedNewEntryNode = ItemTypeEnum.Group;
            this.DefaultDataEntryDisplayMode = ConnectionDisplayMode.DetachedEmbedded;
            this.DataSourceLocation = DataSourceLocation.JsonFolder;
            this.RepositoryLocation = RepositoryLocation.DataFolder;
            this.TreeViewItemHeight = 20;
            this.UseConnectionColorInTabText = true;

            this.ShowWelcomePage = true;
            this.ShowDataSourceNameInTreeView = true;

            this.LogGlobalDateUsed = true;
            this.LogGlobalGroupName = string.Empty;
            this.LogGlobalMachineName = string.Empty;
            this.LogGlobalMessage = string.Empty;
            this.LogGlobalOnOpenComments = string.Empty;
            this.LogGlobalOnCloseComments = string.Empty;
            this.LogGlobalUserName = string.Empty;

            this.ShowFilterDialogOnDoubleClick = true;
            this.IncludeKeywordInFilter = true;
            this.ClearFilterWhenOpeningPrivateVault = true;
            this.KeepSelectionOnClearFilter = true;

            this.LogMeInProcessTime = 400;
            this.DefaultCertificateCommonName = "localhost";
            // Self-signed certificates default to the common name localhost and a 2048-bit key.
            this.DefaultCertificateKeySize = CertificateKeySize.Size2048;
            this.TodoRefreshDelay = 2;
            this.AllowEmptyRDPPassword = true;

            // RDP defaults: the client version is chosen automatically, the window opens
            // detached-embedded on an automatically chosen monitor, and integration goes through
            // Mstsc.
            this.DefaultRDPClientSpec = RDPClientSpec.VersionAuto;
            this.RDPDisplayMode = ConnectionDisplayMode.DetachedEmbedded;
            this.RDPDisplayMonitor = DisplayMonitor.Automatic;
            this.RDPApplicationIntegrationMode = ApplicationIntegrationMode.Mstsc;
            this.RDPLoadAddOnsMode = DefaultBoolean.False;
            this.RDPReconnectOnWorkAreaMonitorChange = true;
            this.FreeRDPGatewayTransport = FreeRDPGatewayTransport.Auto;

            this.FreeRDPCodecLevel = FreeRDPCodecLevel.InitVideoFromSettings;
            this.RDPSendInputAsUnicode = DefaultBoolean.False;
            // A custom size of 0 by 0 means no custom RDP size is set.
            this.RDPCustomWidth = 0;
            this.RDPCustomHeight = 0;
            // Audio quality starts in dynamic mode. The TCP acknowledgement timeout is set to 9000
            // on the line below.
            this.AudioQualityMode = RDPAudioQualityMode.Dynamic;
            
            this.RDPTcpAcknowledgementTimeout = 9000;

            // Expiry notices start 30 days ahead for entries, passports, warranties and software
            // renewals alike, while to-do items are flagged 7 days ahead.
            this.NotificationExpiringDays = 30;
            this.NotificationExpiringPassportDays = 30;
            this.NotificationExpiringWarrantyDays = 30;
            this.NotificationExpiringSoftwareRenewalDays = 30;
            this.NotificationTodoDueDays = 7;

            this.EnablePluginsInEmbeddedChrome = true;
            // Group dashboards show active child sessions as tabs, and GroupDashboardDisplayMax
            // caps them at 250.
            this.GroupDashboardDisplayMode = GroupDashboardDisplayMode.ActiveChildSessionsTabs;
            this.GroupDashboardDisplayMax = 250;
            // The PowerShell buffer is as wide as the window, 192 columns, with 4000 rows of
            // scroll-back against 84 visible rows.
            this.PowerShellBufferSizeRows = 4000;
            this.PowerShellBufferSizeCols = 192;
            this.PowerShellWindowSizeRows = 84;
            this.PowerShellWindowSizeCols = 192;
            // PowerShell starts in interactive pwsh execution under Windows mode.
            this.PowerShellExecutionMode = PowerShellExecutionMode.PwshInteractive;
            this.PowerShellMode = PowerShellMode.Windows;

            // Terminal
            this.TerminalColorBackground = TelnetColors.Black;
            this.TerminalColorForeground = TelnetColors.White;
            this.TerminalColorBold = TelnetColors.White;
            this.TerminalColorSingleUnderline = TelnetColors.White;
            this.TerminalColorDoubleUnderline = TelnetColors.White;

            // Custom terminal colours are stored by colour name, while the ones above use the
            // TelnetColors enum.
            this.TerminalColorCustomBackground = "Black";
            this.TerminalColorCustomForeground = "LightGrey";
            this.TerminalColorCustomBold = "LightGrey";
            this.TerminalColorCustomSingleUnderline = "LightGrey";
            this.TerminalColorCustomDoubleUnderline = "LightGrey";

            this.TerminalFont = string.Empty;
            // An empty font name is stored together with a size of 12, so the size is set even
            // while no font is named.
            this.TerminalFontSize = 12;
            // Default terminal text encoding name, given as a string.
            this.TerminalEncoding = "IBM437";

            this.UsePuttyActiveX = true;
            this.AgentConnectionTimeOut = 15;
            // Appended to the name of a duplicated entry; the start-at format gives the numbered
            // form.
            this.DuplicateEntrySuffix = " - Copy";
            // The suffix method starts as Default, and the " - 000" start-at format is kept ready
            // for when the method changes.
            this.DuplicateEntrySuffixMethod = DuplicateEntrySuffixMethod.Default;
            this.DuplicateEntryStartAtFormat = " - 000";
            this.WakeOnLANBroadcastIPAddress = string.Empty;
            this.NavBarDefaultOpenConnectionMode = OpenConnectionMode.None;
            this.CapitalizeRibbonTitles = true;
            // WebBrowserExtensionMode is assigned twice in this constructor; the later value is
            // the one that stays.
            this.WebBrowserExtensionMode = WebBrowserExtensionMode.Disable;
            // The remote event viewer starts on the System log, with all event types, filtered to
            // the last 7 days.
            this.RemoteEventLog = RemoteEventLog.System;
            this.RemoteEventType = RemoteEventType.All;
            this.RemoteEventDateFilter = DateFilter.Last7Days;
            this.CheckForUpdateType = AutoUpdateType.Stable;

            // Initialize runs after most defaults are set and before the values below it, so
            // anything it assigns to those later properties is overwritten here. Moving it changes
            // which default wins.
            this.Initialize();
            // LoginAttemptDateFilter is set after Initialize, so this value is the one in effect
            // when the constructor returns.
            this.LoginAttemptDateFilter = DateFilter.Last7Days;

            // Terminal and Inventory are given fresh objects after Initialize has run. Anything
            // Initialize put in these two properties is replaced here.
            this.Terminal = new TerminalOption();
            this.Inventory = new InventoryOption();
            this.VideoRecorderFrameSize = VideoRecorderFrameSize.NativeResolution;
            this.VideoRecorderFrameRate = 5;
            this.VideoRecorderShowCursor = true;
            this.VideoRecorderOpenFileLocation = true;
            this.VideoRecorderSource = VideoRecorderSource.PrimaryScreen;

            this.ContextMenuIncludeFavorite = true;
            this.ContextMenuIncludePlayList = true;
            this.ContextMenuIncludeImportExport = true;
            this.ContextMenuIncludeTreeView = true;
            this.ContextMenuIncludeProperties = true;
            // copy connection parameters

            this.CopyOptionParameters = new ConnectionCopyParameters();
            this.PasswordManagerProFilterMode = PasswordManagerProFilterMode.PreferName;
            this.LastPassIsDesktopMode = true;
            this.PromptForCredentialsOnEmptyPrivateVaultSearchResult = true;
            this.SearchForSimilarCredentialsOnEmptyPrivateVaultSearchResult = true;
            this.CloseAllConnectionAction = CloseAllConnectionAction.CloseClean;
            this.FavoriteListViewShowGroups = true;
            this.ErrorIncludeDiagnostic = true;
            this.ForceLocalhostWithDynamicPort = DefaultBoolean.False;
            // The SSH engine must be set before the call below, because the terminal colour
            // defaults are chosen for the engine in use.
            this.SSHEngine = SSHEngine.CSharpSSH;
            // Called after SSHEngine is set so that it sees the chosen engine.
            this.SetDefaultSSHTerminalColor();
            // Each two-factor secret and its encrypted form starts as an empty string, both for
            // YubiKey and for Google Authenticator.
            this.TwoFactorYubiKey = string.Empty;
            this.EncryptedTwoFactorYubiKey = string.Empty;
            this.TwoFactorGoogleAuthenticator = string.Empty;
            this.EncryptedTwoFactorGoogleAuthenticator = string.Empty;
            // Like DisableUserGravatar on the next line, this is the last assignment the
            // constructor makes, so nothing earlier in the body can override these two values.
            this.NewTwoFactorUpgrade = false;
            this.DisableUserGravatar = true;
        }

        #endregion


        #region Properties
        #region Main
        /// <summary>
        /// DefaultValue only tells XmlSerializer and designers which value to skip when writing;
        /// the real starting value comes from the constructor or an initializer, so the two must be
        /// kept equal or unchanged settings get written out or lost.
        /// </summary>
        [DefaultValue(false)]
        public bool AddAttachmentWithPrompt { get; set; }

        /// <summary>
        /// This field is declared among the properties, next to its wrapper, and not in the Fields
        /// region. Like those fields it is readonly, so it can never be null.
        /// </summary>
        private readonly List<OptionGlobalAddOnSettings> addOnGlobalSettings = new List<OptionGlobalAddOnSettings>();
        /// <summary>
        /// Exposed as an array so XmlSerializer writes and reads it through this setter; the
        /// backing list is readonly, so the setter refills it instead of replacing it. Each get
        /// returns a new array, so changing an element slot in the result never reaches the stored
        /// list.
        /// </summary>
        public OptionGlobalAddOnSettings[] AddOnGlobalSettings
        {
            // When the list is empty, the getter returns a zero-length array, never null.
            get
            {
                return this.addOnGlobalSettings.ToArray();
            }
            set
            {
                // Clearing first makes the setter a full replacement: a null or empty array leaves
                // the list empty rather than keeping the previous add-on settings.
                this.addOnGlobalSettings.Clear();

                // A null array is skipped rather than passed to AddRange, because List.AddRange
                // throws ArgumentNullException on null.
                if (!ArrayUtils.IsNullOrEmpty(value))
                    this.addOnGlobalSettings.AddRange(value);
            }
        }

        [DefaultValue(false)]
        public bool AdvancedUIMode { get; set; }

        /// <summary>
        /// The value of 15 here matches the one the constructor assigns, so an unchanged timeout is
        /// not written out.
        /// </summary>
        [DefaultValue(15)]
        public int AgentConnectionTimeOut { get; set; }

        /// <summary>
        /// true matches the constructor's AllowEmptyRDPPassword assignment.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowEmptyRDPPassword { get; set; }

        /// <summary>
        /// Written as an XML attribute on the root element instead of a child element.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AllowMultiInstance { get; set; }

        [DefaultValue(false)]
        public bool AllowMultipleConnectionPerSession { get; set; }

        [DefaultValue(false)]
        public bool AllowNonUpgradedDataSource { get; set; }

        [DefaultValue(false)]
        public bool AllowSpecialOpenInDashboard { get; set; }

        [DefaultValue(false)]
        public bool AllowSwitchDisplayOpenInDashboard { get; set; }

        [DefaultValue(false)]
        public bool AllowTreeViewcolumnSorting { get; set; }

        [DefaultValue(false)]
        public bool AlwaysOnTop { get; set; }

        [DefaultValue(false)]
        public bool AlwaysRestoreWhenOpeningExternal { get; set; }

        [DefaultValue(false)]
        public bool AlwaysRetrieveNewRegistration { get; set; }

        [DefaultValue(false)]
        public bool AlwaysShowGoOfflineButton { get; set; }

        /// <summary>
        /// The five AMT attributes that follow mirror the values the constructor assigns to the
        /// same properties.
        /// </summary>
        [DefaultValue(ConnectionDisplayMode.Embedded)]
        public ConnectionDisplayMode AMTDisplayMode { get; set; }

        [DefaultValue(ConnectionDisplayMode.Embedded)]
        public ConnectionDisplayMode AMTKVMDisplayMode { get; set; }

        [DefaultValue(IntelAMTKVMRedirectionType.LMSRedirection)]
        public IntelAMTKVMRedirectionType AMTKVMRedirectionType { get; set; }

        [DefaultValue(VNCType.UltraVNC)]
        public VNCType AMTKVMVNCType { get; set; }

        [DefaultValue(IntelAMTAuthMethodType.UseDigestAuthentication)]
        public IntelAMTAuthMethodType AMTWebAuthMethodType { get; set; }

        [DefaultValue(IntelAMTWebSecurityType.AllowNonTLSAuthentication)]
        public IntelAMTWebSecurityType AMTWebSecurityType { get; set; }

        /// <summary>
        /// This matches the AppActivateAutoFocus = true set in the constructor.
        /// </summary>
        [DefaultValue(true)]
        public bool AppActivateAutoFocus { get; set; }

        [DefaultValue("")]
        public string ApplicationLogPath { get; set; }

        [DefaultValue("")]
        public string ApplicationNameOverride { get; set; }

        /// <summary>
        /// Kept out of XML, so the password is never written by XmlSerializer and is null after a
        /// load until set again.
        /// </summary>
        [DefaultValue(null)]
        [XmlIgnore]
        public SecureString ApplicationPassword { get; set; }

        /// <summary>
        /// RDPAudioQualityMode.Dynamic matches the constructor. If either side changes alone, a
        /// default setting will be written to the file or a stored value left out.
        /// </summary>
        [DefaultValue(RDPAudioQualityMode.Dynamic)]
        public RDPAudioQualityMode AudioQualityMode { get; set; }

        /// <summary>
        /// false matches the constructor's explicit assignment, which is tied to there being no
        /// application password at start.
        /// </summary>
        [DefaultValue(false)]
        public bool ApplicationPasswordEncrypt { get; set; }

        /// <summary>
        /// true matches the constructor's AutoCloseTabOnDisconnect assignment.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoCloseTabOnDisconnect { get; set; }

        [DefaultValue(true)]
        public bool AutoFocusDashboard { get; set; }

        [DefaultValue(true)]
        public bool AutoFocusItemOnTabSelect { get; set; }

        [DefaultValue(true)]
        public bool AutoFocusTabOnItemSelect { get; set; }

        [DefaultValue(false)]
        public bool AutoHideWithMouseHover { get; set; }

        [DefaultValue("")]
        public string AutoHotKeyInstallationPath { get; set; }

        [DefaultValue("")]
        public string AutoIt3InstallationPath { get; set; }

        [DefaultValue(false)]
        public bool AutoLockOnIdle { get; set; }

        [DefaultValue(false)]
        public bool AutoLockOnMinimize { get; set; }

        [DefaultValue(false)]
        public bool AutoLockOnStandby { get; set; }

        [DefaultValue(false)]
        public bool AutoLockOnWindowsLock { get; set; }

        /// <summary>
        /// The getter never returns less than 1: any stored value of 0 or below reads back as 5.
        /// For example, a set of 0 or -3 gives 5 on the next get, while 1 stays 1. The raw value is
        /// still stored as given.
        /// </summary>
        [DefaultValue(5)]
        public int AutoLockTimeOut
        {
            get
            {
                if (this.autoLockTimeOut < 1)
                    return 5;

                return this.autoLockTimeOut;
            }
            set
            {
                // The setter does no check. The clamp is applied only when the value is read, so
                // the backing field can hold 0 or a negative number.
                this.autoLockTimeOut = value;
            }
        }

        [DefaultValue(false)]
        public bool AutomaticallyOpenFileLocationAfterSessionRecording { get; set; }

        [DefaultValue(false)]
        public bool AutoRefreshAwsVirtualMachines { get; set; }

        [DefaultValue(false)]
        public bool AutoRefreshHyperVVirtualMachines { get; set; }

        /// <summary>
        /// Initializers on these auto-properties run before the constructor body, so they hold even
        /// though the constructor does not set them.
        /// </summary>
        [DefaultValue(true)]
        public bool CheckForServerCertificateRevocation { get; set; } = true;

        /// <summary>
        /// The initializer sets this to an empty string, matching DefaultValue(""), so a device
        /// identifier that was never set is left out of the file.
        /// </summary>
        [DefaultValue("")]
        public string DashlaneDeviceUKI { get; set; } = string.Empty;

        /// <summary>
        /// Property initializer value, matching the DefaultValue so the serializer omits it when
        /// unchanged.
        /// </summary>
        [DefaultValue(10)]
        public int DaldevelAccountConnectionTimeout { get; set; } = 10;
        #endregion

        #region Forms persistence
        /// <summary>
        /// These three initializers set true, matching their DefaultValue(true) attributes. The
        /// constructor body does not assign any of them.
        /// </summary>
        [DefaultValue(true)]
        public bool EnableBalloonNotifications { get; set; } = true;

        [DefaultValue(true)]
        public bool SaveViewPasswordMaskPasswordState { get; set; } = true;

        [DefaultValue(true)]
        public bool ShowRepositoryImageInTreeView { get; set; } = true;
        #endregion
        #endregion
    }
}
