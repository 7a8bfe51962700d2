/*
 * Holds the user settings running from ConsultedFeedbackIDArray to UseTempFolder, shaped for
 * XmlSerializer. Most members are plain auto-properties whose DefaultValue attributes let the
 * serializer omit values equal to the default. Array-typed properties are the serialized form of
 * private lists declared in another part of the class, and the matching XmlIgnore list properties
 * hand out those same list instances. Several members hold no state of their own: StartMinimized
 * reads StartupFormState, ShowCommandLineParams reads DebugLevel, Token reads and writes
 * RegistrationManager, and TeamViewerManagerDatabaseInfo is stored encoded in
 * TeamViewerManagerSafeDatabaseInfo. Reading Templates may migrate the stored templates and save
 * the options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Business.Security;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.RemoteDesktopManager.Utils;
using Daldevel.Utils;
using Daldevel.Utils.Security;
using static Daldevel.RemoteDesktopManager.Managers.OptionManager;

namespace Daldevel.RemoteDesktopManager.Business.Options;

/// <summary>
/// This class is used for the Options defined by the user
/// </summary>
public partial class Option : IOption
{
    /// <summary>
    /// Serialized form of the consulted feedback IDs. The getter drops null and empty entries, so
    /// the stored list can hold an empty string that never reaches the XML. The setter rebuilds the
    /// list, keeping only the first copy of each ID. Example: assigning ["a", "a", ""] leaves the
    /// list as ["a", ""], and reading it back returns ["a"].
    /// </summary>
    public string[] ConsultedFeedbackIDArray
    {
        get
        {
            var vals = new List<string>();

            foreach (var r in ConsultedFeedbackIDList)
            {
                if (!string.IsNullOrEmpty(r))
                    vals.Add(r);
            }

            return vals.ToArray();
        }
        set
        {
            consultedFeedbackIDList.Clear();
            // The list is cleared before the null check, so assigning null leaves it empty rather
            // than unchanged.
            if (value == null) return;

            foreach (var r in value)
            {
                // Contains uses default string equality, which is case-sensitive, so "A" and "a"
                // are both kept.
                if (!consultedFeedbackIDList.Contains(r))
                    consultedFeedbackIDList.Add(r);
            }
        }
    }

    /// <summary>
    /// Returns the same List instance that the array setter fills, so edits made through it appear
    /// in the next serialized array. XmlIgnore keeps the IDs from being written twice.
    /// </summary>
    [XmlIgnore]
    public List<string> ConsultedFeedbackIDList => consultedFeedbackIDList;

    /// <summary>
    /// The getter skips null entries. The setter does not clear the list: assigned items are
    /// appended after any already present, and assigning null leaves the list as it was.
    /// </summary>
    public SearchItemParameters[] SavedSearchItemParametersArray
    {
        get
        {
            var vals = new List<SearchItemParameters>();

            foreach (var r in savedSearchItemParameters)
            {
                if (r != null)
                    vals.Add(r);
            }

            return vals.ToArray();
        }
        set
        {
            if (value == null) return;

            foreach (var r in value)
            {
                savedSearchItemParameters.Add(r);
            }
        }
    }

    /// <summary>
    /// Returns the live backing list. XmlIgnore leaves SavedSearchItemParametersArray as the only
    /// serialized copy.
    /// </summary>
    [XmlIgnore]
    public List<SearchItemParameters> SavedSearchItemParametersList => savedSearchItemParameters;

    [DefaultValue(false)]
    public bool SearchBasedOnSelectionFilter { get; set; }

    [DefaultValue(true)]
    public bool SearchForSimilarCredentialsOnEmptyPrivateVaultSearchResult { get; set; }
    
    [DefaultValue(94)]
    public int ScreenshotJpegQuality { get; set; }

    [DefaultValue(SecretServerVersion.Auto)]
    public SecretServerVersion SecretServerVersion { get; set; }

    [DefaultValue(false)]
    public bool SecureNoteRenderHtmlInPlaintext { get; set; }

    [DefaultValue(ConnectionCategory.Other)]
    public ConnectionCategory SelectedNewEntryConnectionCategory { get; set; }

    [DefaultValue("")]
    public string SelectedNewEntryItem { get; set; }

    public ItemTypeEnum SelectedNewEntryNode { get; set; }

    [DefaultValue(false)]
    public bool TerminalSendOptionAsAlt { get; set; }

    [DefaultValue(WebBrowserApplication.Embedded)]
    public WebBrowserApplication ServerRemoteManagementWebBrowserApplication { get; set; }

    [DefaultValue(true)]
    public bool ServerRemoteManagementWebBrowserEmbedded { get; set; }

    [DefaultValue(false)]
    public bool SessionPanelRightAligned { get; set; }

    [DefaultValue(SessionRecordingVisualIndicatorMode.ShowAsDot)]
    public SessionRecordingVisualIndicatorMode SessionRecordingVisualIndicatorMode { get;set; }

    /// <summary>
    /// Serialized form of the session tools. The getter returns a copy, so editing the returned
    /// array does not change the stored tools. The setter clears the list first and then decides
    /// which incoming entries to keep.
    /// </summary>
    public OptionSessionTool[] SessionTools
    {
        get => sessionTools.ToArray();
        set
        {
            sessionTools.Clear();

            if (!value.IsNullOrEmpty())
            {
                foreach (var sessionTool in value)
                {
                    // Entries without an ID are dropped, because the visibility lookup below is
                    // keyed by ID.
                    if (string.IsNullOrEmpty(sessionTool.ID))
                    {
                        continue;
                    }

                    // A tool marked not visible is kept. A visible one is kept only when
                    // SessionToolManager reports a defined default visibility for its ID. Example:
                    // Visible = true with a default of Undefined gives false || false, so the tool
                    // is dropped. Visible = false gives true at once, and the lookup is not run.
                    bool visible = !sessionTool.Visible || SessionToolManager.GetDefaultVisibility(sessionTool.ID) != OptionSessionToolVisibility.Undefined;

                    if (visible)
                    {
                        sessionTools.Add(sessionTool);
                    }
                }
            }
        }
    }

    [DefaultValue(true)]
    public bool ShareUsageData { get; set; }

    /// <summary>
    /// The getter returns a copy of the shortcut list. Assigning replaces the whole set: the list
    /// is cleared even when nothing is added back.
    /// </summary>
    public ShortcutDefinition[] ShortcutDefinitions
    {
        get => shortcutDefinitions.ToArray();
        set
        {
            shortcutDefinitions.Clear();
            if (!value.IsNullOrEmpty())
                shortcutDefinitions.AddRange(value);
        }
    }

    [DefaultValue(ShortcutOverlayMode.Semi_Transparent)]
    public ShortcutOverlayMode ShortcutOverlayMode { get; set; }

    [DefaultValue(false)]
    public bool ShowAdvancedPVMEntry { get; set; }

    /// <summary>
    /// This property is read-only and derived, so XmlSerializer does not write it. It is true only
    /// when DebugLevel is exactly 10, not at any higher level.
    /// </summary>
    public bool ShowCommandLineParams => this.DebugLevel == 10;

    [DefaultValue(false)]
    public bool ShowCopyActionsInSessionDashboard { get; set; }

    [DefaultValue(false)]
    public bool ShowContactSubConnections { get; set; }

    [DefaultValue(true)]
    public bool ShowCredentialInTrayIcon { get; set; }

    [DefaultValue(false)]
    public bool ShowCredentialSubConnections { get; set; }

    [DefaultValue(true)]
    public bool ShowDashboardSectionPane { get; set; }

    [DefaultValue(true)]
    public bool ShowDataSourceNameInTreeView { get; set; }

    [DefaultValue(false)]
    public bool ShowDeprecatedDataSource { get; set; }

    [DefaultValue(false)]
    public bool ShowDeprecatedEntry { get; set; }

    [DefaultValue(true)]
    public bool ShowFavoriteInConnectionList { get; set; }

    [DefaultValue(true)]
    public bool ShowFilterDialogOnDoubleClick { get; set; }

    [DefaultValue(false)]
    public bool ShowFooterEmbedded { get; set; }

    [DefaultValue(true)]
    public bool ShowFooterSectionPane { get; set; }

    [DefaultValue(false)]
    public bool ShowGroupInTabTitle { get; set; }

    [DefaultValue(true)]
    public bool ShowHeaderSectionPane { get; set; }

    [DefaultValue(true)]
    public bool ShowImageInTabPage { get; set; }

    [DefaultValue(false)]
    public bool ShowLiveSession { get; set; }

    [DefaultValue(false)]
    public bool ShowOnlyFavoriteInTrayIcon { get; set; }

    [DefaultValue(false)]
    public bool ShowPingTimeStamps { get; set; }

    [DefaultValue(false)]
    public bool ShowRootLines { get; set; }

    [DefaultValue(true)]
    public bool ShowSessionSectionPane { get; set; }

    [DefaultValue(true)]
    public bool ShowSplashscreen { get; set; }

    [DefaultValue(true)]
    public bool ShowStatusBar { get; set; }

    [DefaultValue(true)]
    public bool ShowSubTemplateInAddEntry { get; set; }

    [DefaultValue(false)]
    public bool ShowSyncSubConnections { get; set; }

    [DefaultValue(true)]
    public bool ShowTabbedGroupSectionBar { get; set; }

    [DefaultValue(true)]
    public bool ShowTabbedGroupSectionPane { get; set; }

    [DefaultValue(true)]
    public bool ShowTabbedSectionPane { get; set; }

    [DefaultValue(false)]
    public bool ShowTabTitleGroupInApplicationBar { get; set; }

    [DefaultValue(true)]
    public bool ShowTabTitleInApplicationBar { get; set; }

    [DefaultValue(true)]
    public bool ShowTopSectionPane { get; set; }

    [DefaultValue(false)]
    public bool ShowTreeViewGroupLast { get; set; }

    [DefaultValue(false)]
    public bool ShowTreeViewLines { get; set; }

    [DefaultValue(true)]
    public bool ShowWelcomePage { get; set; }

    [DefaultValue("")]
    public string SkypeInstallationPath { get; set; }

    [DefaultValue("")]
    public string SNMPInstallationPath { get; set; }

    [DefaultValue("")]
    public string SonicVPNClientInstallationPath { get; set; }

    [DefaultValue(0)]
    public int SplitterDistance { get; set; }

    [DefaultValue("")]
    public string SshAlgorithmCipherString { get; set; }

    [DefaultValue("")]
    public string SshAlgorithmHostKeyString { get; set; }

    [DefaultValue("")]
    public string SshAlgorithmKexString { get; set; }

    [DefaultValue("")]
    public string SshAlgorithmMacString { get; set; }

    [DefaultValue(SSHEngine.SSHNet)]
    public SSHEngine SSHEngine { get; set; }

    /// <summary>
    /// For each terminal colour the initializer matches the DefaultValue. A new Option therefore
    /// starts with these colours, and XmlSerializer writes a colour only once it differs from its
    /// default.
    /// </summary>
    [DefaultValue("#555555")]
    public string SSHTerminalColorBrightBlack { get; set; } = "#555555";

    [DefaultValue("#ADAAFF")]
    public string SSHTerminalColorBrightBlue { get; set; } = "#ADAAFF";

    [DefaultValue("#AFFFFF")]
    public string SSHTerminalColorBrightCyan { get; set; } = "#AFFFFF";

    [DefaultValue("#4DFF44")]
    public string SSHTerminalColorBrightGreen { get; set; } = "#4DFF44";

    [DefaultValue("#FC2BFF")]
    public string SSHTerminalColorBrightMagenta { get; set; } = "#FC2BFF";

    [DefaultValue("#FC3B44")]
    public string SSHTerminalColorBrightRed { get; set; } = "#FC3B44";

    [DefaultValue("#FFFFFF")]
    public string SSHTerminalColorBrightWhite { get; set; } = "#FFFFFF";

    [DefaultValue("#FFFFAD")]
    public string SSHTerminalColorBrightYellow { get; set; } = "#FFFFAD";

    [DefaultValue("#FFFFFF")]
    public string SSHTerminalColorCursorBackground { get; set; } = "#FFFFFF";

    [DefaultValue("#000000")]
    public string SSHTerminalColorCursorForeground { get; set; } = "#000000";

    [DefaultValue("#000000")]
    public string SSHTerminalColorDefaultBackground { get; set; } = "#000000";

    [DefaultValue("#FFFFFF")]
    public string SSHTerminalColorDefaultForeground { get; set; } = "#FFFFFF";

    [DefaultValue("#000000")]
    public string SSHTerminalColorNormalBlack { get; set; } = "#000000";

    [DefaultValue("#2828FF")]
    public string SSHTerminalColorNormalBlue { get; set; } = "#2828FF";

    [DefaultValue("#16AFAD")]
    public string SSHTerminalColorNormalCyan { get; set; } = "#16AFAD";

    [DefaultValue("#00FF00")]
    public string SSHTerminalColorNormalGreen { get; set; } = "#00FF00";

    [DefaultValue("#AA00AD")]
    public string SSHTerminalColorNormalMagenta { get; set; } = "#AA00AD";

    [DefaultValue("#FF0000")]
    public string SSHTerminalColorNormalRed { get; set; } = "#FF0000";

    [DefaultValue("#ADADAD")]
    public string SSHTerminalColorNormalWhite { get; set; } = "#ADADAD";

    [DefaultValue("#ADB006")]
    public string SSHTerminalColorNormalYellow { get; set; } = "#ADB006";

    [DefaultValue("#FFFFFF")]
    public string SSHTerminalColorSelectionBackground { get; set; } = "#FFFFFF";

    [DefaultValue("#000000")]
    public string SSHTerminalColorSelectionForeground { get; set; } = "#000000";

    [DefaultValue("")]
    public string StandardRegistrationDate { get; set; }

    [DefaultValue("")]
    public string StandardRegistrationEmail { get; set; }

    [DefaultValue("")]
    public string StandardRegistrationTag { get; set; }

    [DefaultValue(false)]
    public bool StartKeyAgentOnApplicationStart { get; set; }

    /// <summary>
    /// Two-way view over StartupFormState. Reading gives true only for Minimized. Writing true
    /// forces Minimized; writing false changes nothing, so clearing this flag does not restore
    /// Maximized or any other state.
    /// </summary>
    [DefaultValue(false)]
    public bool StartMinimized
    {
        get => this.StartupFormState == StartupFormState.Minimized;
        set
        {
            if (value)
            {
                this.StartupFormState = StartupFormState.Minimized;
            }
        }
    }

    [DefaultValue(0)]
    public int StartupDelay { get; set; } = 0;

    [DefaultValue(StartupFormState.Maximized)]
    public StartupFormState StartupFormState { get; set; }

    [DefaultValue(StartupOnlineState.Online)]
    public StartupOnlineState StartupOnlineState { get; set; }

    public WindowUIStyle Style { get; set; }

    [DefaultValue(10)]
    public int SynchronizerAutomaticRefreshTimer { get; set; } = 10;

    [DefaultValue(true)]
    public bool SynchronizerEnableExecution { get; set; }

    [DefaultValue(false)]
    public bool SynchronizerForceAutomaticRefresh { get; set; }

    [DefaultValue(UIElementVisibility.ShowInTaskbar)]
    public UIElementVisibility TaskbarVisibility { get; set; }

    [DefaultValue("")]
    public string TeamViewerInstallationPath { get; set; }

    [DefaultValue(true)]
    public bool TeamViewerIsIDAutoFormated { get; set; }

    /// <summary>
    /// Plain-text view of the database info, never written to XML itself. The value is kept encoded
    /// with Key() in TeamViewerManagerSafeDatabaseInfo, which is the serialized member.
    /// </summary>
    [XmlIgnore]
    public string TeamViewerManagerDatabaseInfo
    {
        get
        {
            // Null or empty input maps to string.Empty in both directions without going through
            // UnsafeEncryptionManager.
            if (string.IsNullOrEmpty(TeamViewerManagerSafeDatabaseInfo))
            {
                return string.Empty;
            }

            return UnsafeEncryptionManager.Deobfuscate(TeamViewerManagerSafeDatabaseInfo, Key());
        }
        set
        {
            if (string.IsNullOrEmpty(value))
            {
                TeamViewerManagerSafeDatabaseInfo = string.Empty;
                return;
            }

            TeamViewerManagerSafeDatabaseInfo = UnsafeEncryptionManager.Obfuscate(value, Key());
        }
    }

    [DefaultValue(TeamViewerManagerDatabaseType.SqlServer)]
    public TeamViewerManagerDatabaseType TeamViewerManagerDatabaseType { get; set; }

    [DefaultValue(false)]
    public bool TeamViewerManagerIgnoreExistingSession { get; set; }

    /// <summary>
    /// Holds the encoded form written by TeamViewerManagerDatabaseInfo. Assigning it directly skips
    /// the encoding step, so the value must already be in that form for the getter above to decode
    /// it.
    /// </summary>
    [DefaultValue("")]
    public string TeamViewerManagerSafeDatabaseInfo { get; set; }

    /// <summary>
    /// Serialized form of the templates. Reading goes through Templates, so serializing the options
    /// can itself trigger template migration and a save. Writing is handed to
    /// MigrateAndAssignTemplates.
    /// </summary>
    public Connection[] TemplateArray
    {
        get => Templates.ToArray();
        set => MigrateAndAssignTemplates(value);
    }
 
    [XmlIgnore]
    public SortableBindingList<Connection> Templates
    {
        get
        {
            // Migration runs on every read, over an array copy of the current list rather than the
            // list itself.
            var mg = MigrateLocalTemplates(templates.ToArray(), out bool checkSum);

            // When the migration reports a change, the stored list is replaced by the migrated
            // items and the options are saved at once. The caller does not need a separate save to
            // persist the migrated templates.
            if (checkSum)
            {
                templates.Clear();
                templates.AddRange(mg);
                OptionManager.SaveOptions(false);
            }

            // Returns the live list instance, so callers who add or remove templates change the
            // option set directly.
            return templates;
        }
    }

    public TerminalOption Terminal { get; set; }

    [DefaultValue(TelnetColors.Black)]
    public TelnetColors TerminalColorBackground { get; set; }

    [DefaultValue(TelnetColors.LightGrey)]
    public TelnetColors TerminalColorBold { get; set; }

    [DefaultValue("Black")]
    public string TerminalColorCustomBackground { get; set; } = "Black";

    [DefaultValue("LightGrey")]
    public string TerminalColorCustomBold { get; set; } = "LightGrey";

    [DefaultValue("LightGrey")]
    public string TerminalColorCustomDoubleUnderline { get; set; } = "LightGrey";

    [DefaultValue("LightGrey")]
    public string TerminalColorCustomForeground { get; set; } = "LightGrey";

    [DefaultValue("LightGrey")]
    public string TerminalColorCustomSingleUnderline { get; set; } = "LightGrey";

    [DefaultValue(TelnetColors.LightGrey)]
    public TelnetColors TerminalColorDoubleUnderline { get; set; }

    [DefaultValue(TelnetColors.LightGrey)]
    public TelnetColors TerminalColorForeground { get; set; }

    [DefaultValue(TelnetColorScheme.XTermKeyboard)]
    public TelnetColorScheme TerminalColorScheme { get; set; }

    [DefaultValue(TelnetColors.LightGrey)]
    public TelnetColors TerminalColorSingleUnderline { get; set; }

    [DefaultValue(TerminalCursorType.IBeam)]
    public TerminalCursorType TerminalCursorType { get; set; }

    [DefaultValue(TerminalCursorBlink.BlinkingOn)]
    public TerminalCursorBlink TerminalCursorBlink { get; set; }

    [DefaultValue("IBM437")]
    public string TerminalEncoding { get; set; }

    [DefaultValue("")]
    public string TerminalFont { get; set; }

    [DefaultValue(false)]
    public bool TerminalFontEnableExtraWidth { get; set; }

    [DefaultValue(12)]
    public int TerminalFontSize { get; set; }

    [DefaultValue(WindowsUITheme.Windows)]
    public WindowsUITheme Theme { get; set; }

    [DefaultValue("")]
    public string TightVNCInstallationPath { get; set; }

    public TodoFilterOption TodoFilterOption { get; set; }

    [DefaultValue(false)]
    public bool TodoGlobalAutoRefreshChecked { get; set; }

    [DefaultValue(60)]
    public int TodoRefreshDelay { get; set; }

    /// <summary>
    /// No token is kept on Option. The getter builds a SerialToken from RegistrationManager's
    /// Serial and LicenseDatasourceID, serializes it to a string and encodes that with Key(). Each
    /// read rebuilds the string.
    /// </summary>
    public string Token
    {
        get => UnsafeEncryptionManager.Obfuscate(SerializationUtils.SaveObjectToString(new SerialToken() { Serial = RegistrationManager.Serial, DataSourceID = RegistrationManager.LicenseDatasourceID }), Key());
        set
        {
            // Null or empty leaves the registration untouched, so an options file without a token
            // keeps whatever RegistrationManager already holds.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            // Setting runs the getter's steps in reverse: decode with Key(), deserialize the
            // SerialToken, then copy both fields back into RegistrationManager. Loading options
            // therefore changes this shared registration state.
            value = UnsafeEncryptionManager.Deobfuscate(value, Key());
            var token = SerializationUtils.LoadObjectFromString<SerialToken>(value, true);
            RegistrationManager.Serial = token.Serial;
            RegistrationManager.LicenseDatasourceID = token.DataSourceID;
        }
    }

    [DefaultValue(false)]
    public bool TrayiconIncludeAdhocRDP { get; set; }

    [DefaultValue(true)]
    public bool TrayiconIncludeDataSources { get; set; } = true;

    [DefaultValue(true)]
    public bool TrayiconIncludeExternalTools { get; set; }

    [DefaultValue(true)]
    public bool TrayiconIncludeFilter { get; set; }

    [DefaultValue(true)]
    public bool TrayiconIncludeMaximize { get; set; } = true;

    [DefaultValue(true)]
    public bool TrayiconIncludeMRU { get; set; } = true;

    [DefaultValue(true)]
    public bool TrayiconIncludeOpenedSessions { get; set; } = true;

    [DefaultValue(true)]
    public bool TrayiconIncludePlayList { get; set; }

    [DefaultValue(true)]
    public bool TrayiconIncludeQuickConnect { get; set; }

    [DefaultValue(true)]
    public bool TrayiconIncludeRestore { get; set; } = true;

    [DefaultValue(true)]
    public bool TrayiconIncludeSessions { get; set; } = true;

    [DefaultValue(true)]
    public bool TrayiconIncludeVaults { get; set; } = true;

    [DefaultValue(UIElementVisibility.ShowInTaskbar)]
    public UIElementVisibility TrayiconVisibility { get; set; }

    [DefaultValue(true)]
    public bool TreeViewFullRowSelect { get; set; }

    [DefaultValue(false)]
    public bool TreeViewHideExpiredEntries { get; set; }

    [DefaultValue(20)]
    public int TreeViewItemHeight { get; set; }

    [DefaultValue(0)]
    public int TreeViewItemIndent { get; set; }

    [DefaultValue("")]
    public string TrueKeyDeviceID { get; set; }

    [DefaultValue("")]
    public string TrueKeyDeviceToken { get; set; }

    [DefaultValue("")]
    public string TSXClientInstallationPath { get; set; }

    [DefaultValue("")]
    public string TwoFactorDuo { get; set; }

    [DefaultValue("")]
    public string TwoFactorGoogleAuthenticator { get; set; }

    [DefaultValue("")]
    public string TwoFactorYubiKey { get; set; }

    public OptionUILayout UILayoutOption { get; set; }

    [DefaultValue("")]
    public string UltraVNCInstallationPath { get; set; }

    [DefaultValue("http://vendor.example/products.htm")]
    public string UpdateRepositoryUri { get; set; }

    [DefaultValue(false)]
    public bool UseBasicUI { get; set; }

    [DefaultValue(true)]
    public bool UseBoldFontInTreeView { get; set; }

    [DefaultValue(false)]
    public bool UseClassicDashboard { get; set; }

    [DefaultValue(false)]
    public bool UseClassicTrayIcon { get; set; }

    [DefaultValue(true)]
    public bool UseConnectionColorInTabText { get; set; }

    [DefaultValue(true)]
    public bool UseConnectionLoaderManager { get; set; } = true;

    [DefaultValue(false)]
    public bool UseCurrentDirectoryForFavoriteFolderList { get; set; }

    [DefaultValue(false)]
    public bool UseCurrentDirectoryForMruList { get; set; }

    [DefaultValue(false)]
    public bool UseCurrentDirectoryForOffline { get; set; }

    [DefaultValue(false)]
    public bool UseCurrentDirectoryForPlayList { get; set; }

    [DefaultValue(true)]
    public bool UseDefaultRegistration { get; set; }

    [DefaultValue(false)]
    public bool UseDefaultSort { get; set; }

    [DefaultValue(true)]
    public bool UseDirectXRenderingInVNC { get; set; } = true;

    [DefaultValue(false)]
    public bool UseLegacyActiveDirectoryComputerLister { get; set; } = false;

    [DefaultValue(false)]
    public bool UseLegacyFavorites { get; set; } = false;

    [DefaultValue(false)]
    public bool UseLegacyKeepAlive { get; set; } = false;

    [DefaultValue(false)]
    public bool UseLegacyLoginMethod { get; set; }

    [DefaultValue(false)]
    public bool UseOldEditContextMenu { get; set; }

    [DefaultValue(false)]
    public bool UseOldPuttyIntegration { get; set; }

    [DefaultValue(false)]
    public bool UseOldRibbon { get; set; }

    [DefaultValue(false)]
    public bool UseOldWebBrowserEngine { get; set; }

    [DefaultValue(true)]
    public bool UseOpenGLRenderingInVNC { get; set; } = true;

    [DefaultValue(DateFilter.Today)]
    public DateFilter UserAccessDateFilter { get; set; }

    [DefaultValue(ConnectionLogGridDateKind.LocalTime)]
    public ConnectionLogGridDateKind UserAccessDateKind { get; set; }

    public DateTime? UserAccessEndDate { get; set; }

    public DateTime? UserAccessStartDate { get; set; }

    [DefaultValue(true)]
    public bool UsePuttyActiveX { get; set; }

    [DefaultValue(true)]
    public bool UseRDPGatewayGenericCredential { get; set; }

    [DefaultValue(true)]
    public bool UseRDPGenericCredential { get; set; }

    /// <summary>
    /// Returns the live list. Only UserTemplatesArray is serialized.
    /// </summary>
    [XmlIgnore]
    public SortableBindingList<UserInfoTemplate> UserTemplates => userTemplates;

    /// <summary>
    /// The getter returns a copy. The setter clears before adding, so an assignment replaces all
    /// user templates rather than merging with them.
    /// </summary>
    public UserInfoTemplate[] UserTemplatesArray
    {
        get => UserTemplates.ToArray();
        set
        {
            userTemplates.Clear();
            userTemplates.AddRange(value);
        }
    }

    [DefaultValue(true)]
    public bool UseSmartReconnectAction { get; set; }

    [DefaultValue(false)]
    public bool UseSmartReconnectFullscreen { get; set; }

    [DefaultValue(true)]
    public bool UseSQLConnection { get; set; }

    [DefaultValue(true)]
    public bool UseTempFolder { get; set; }
}
