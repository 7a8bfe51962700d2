using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Security;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Managers;
using Daldevel.RemoteDesktopManager.Business.PowerShell;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;


namespace Daldevel.RemoteDesktopManager.Business.Options
{
    public partial class Option : IOption
    {
        /// <summary>
        /// DefaultValue only tells XmlSerializer and designers which value counts as the default,
        /// so a matching value is left out of the written XML. It assigns nothing itself, so an
        /// auto-property begins at its type's default (false, 0, null or the enum's zero value)
        /// unless code assigns it.
        /// </summary>
        [DefaultValue(KeePassNameFilteringMode.Wildcards)]
        public KeePassNameFilteringMode KeePassNameFilteringMode { get; set; }

        [DefaultValue(TriStateBoolean.Default)]
        public TriStateBoolean KeePassOnlyFilterOnEnter { get; set; }

        [DefaultValue(false)]
        public bool KeePassUseCustomCredentials { get; set; }

        /// <summary>
        /// The 2000 here is only the serialization default, and the property does not enforce any
        /// range.
        /// </summary>
        [DefaultValue(2000)]
        public int KeepOpenedOnDisconnectPingWait { get; set; }

        [DefaultValue(true)]
        public bool KeepSelectionOnClearFilter { get; set; }

        [DefaultValue(true)]
        public bool KeepDaldevelAccountLoggedIn { get; set; }

        [DefaultValue(KeeperCacheMode.UseCache)]
        public KeeperCacheMode KeeperCacheMode { get; set; }
        
        [DefaultValue(false)]
        public bool LargeFont { get; set; }

        /// <summary>
        /// A string tagged DefaultValue("") is omitted from the XML when it is empty. A null string
        /// is also not written, so both read back as whatever the property starts with.
        /// </summary>
        [DefaultValue("")]
        public string LastOpenedPlayList { get; set; }

        [DefaultValue(true)]
        public bool LastPassIsDesktopMode { get; set; }

        [DefaultValue(LastPassTwoFactorAuthenticationTrustMode.AskOnEveryRequest)]
        public LastPassTwoFactorAuthenticationTrustMode LastPassTwoFactorTrustMode { get; set; }

        [DefaultValue(0)]
        public int LastSizeOfAddOnInfos { get; set; }

        [DefaultValue(true)]
        public bool LoadCredentialsInSessions { get; set; }

        [DefaultValue(true)]
        public bool LoadSessionToolInSessions { get; set; }

        [DefaultValue(true)]
        public bool LoadSubConnectionInTreeView { get; set; }

        [DefaultValue(DateFilter.All)]
        public DateFilter LocalLogDateFilter { get; set; }

        [DefaultValue(true)]
        public bool LocalLogDateUsed { get; set; }

        [DefaultValue(false)]
        public bool LocalLogErrorSilentUsed { get; set; }

        [DefaultValue(false)]
        public bool LocalLogErrorUsed { get; set; }

        [DefaultValue(false)]
        public bool LocalLogFatalErrorUsed { get; set; }

        [DefaultValue(false)]
        public bool LocalLogInfoUsed { get; set; }

        [DefaultValue("")]
        public string LocalLogMessage { get; set; }

        [DefaultValue(false)]
        public bool LocalLogMessageUsed { get; set; }

        [DefaultValue(LocalLogRecordType.Local)]
        public LocalLogRecordType LocalLogRecord{ get; set; }

        [DefaultValue("")]
        public string LocalLogVersion { get; set; }

        [DefaultValue(false)]
        public bool LocalLogVersionUsed { get; set; }

        [DefaultValue(false)]
        public bool LockIntegratedSecurityForceCurrentlyLoggedOnUser { get; set; }

        [DefaultValue(LogConnectionType.Global)]
        public LogConnectionType LogConnection { get; set; }

        [DefaultValue(DateFilter.All)]
        public DateFilter LogConnectionDateFilter { get; set; }

        [DefaultValue(DateFilter.All)]
        public DateFilter LogGlobalDateFilter { get; set; }

        [DefaultValue(ConnectionLogGridDateKind.Timestamp)]
        public ConnectionLogGridDateKind LogGlobalDateKind { get; set; }

        [DefaultValue(true)]
        public bool LogGlobalDateUsed { get; set; }

        [DefaultValue("")]
        public string LogGlobalGroupName { get; set; }

        [DefaultValue("")]
        public string LogGlobalMachineName { get; set; }

        [DefaultValue("")]
        public string LogGlobalMessage { get; set; }

        [DefaultValue("")]
        public string LogGlobalOnCloseComments { get; set; }

        [DefaultValue("")]
        public string LogGlobalOnOpenComments { get; set; }

        [DefaultValue("")]
        public string LogGlobalUserName { get; set; }

        [DefaultValue(DateFilter.All)]
        public DateFilter LoginAttemptDateFilter { get; set; }

        [DefaultValue(true)]
        public bool LoginAttemptDateUsed { get; set; }

        [DefaultValue("")]
        public string LoginAttemptFailType { get; set; }

        [DefaultValue("")]
        public string LoginAttemptIP { get; set; }

        [DefaultValue("")]
        public string LoginAttemptPlatform { get; set; }

        [DefaultValue("")]
        public string LoginAttemptSource { get; set; }

        [DefaultValue("")]
        public string LoginAttemptUserName { get; set; }

        [DefaultValue(400)]
        public int LogMeInProcessTime { get; set; }

        /// <summary>
        /// Holds the size limit for the message filter history kept in LogMessageFilters. No code
        /// here enforces it on the list or on LogMessageFiltersArray.
        /// </summary>
        [DefaultValue(10)]
        public int LogMessageFilterMaxItem{ get; set; }

        /// <summary>
        /// XmlIgnore keeps the live binding list out of the XML. It is persisted through
        /// LogMessageFiltersArray, which copies it in both directions.
        /// </summary>
        [XmlIgnore]
        public SortableBindingList<string> LogMessageFilters => this.logMessageFilters;

        /// <summary>
        /// This is the serialized form of LogMessageFilters. Reading it builds a new array, and
        /// writing it replaces the list's contents. Both directions work on the same private
        /// logMessageFilters field that LogMessageFilters returns.
        /// </summary>
        public string[] LogMessageFiltersArray
        {
            get
            {
                List<string> returnValue = new List<string>();

                foreach (string item in LogMessageFilters)
                {
                    // Entries that are empty or only whitespace are dropped, but kept entries are
                    // not trimmed. For example, {"error", "  ", "", " warn "} yields {"error", "
                    // warn "}.
                    if (!string.IsNullOrEmpty(item.NullToEmpty().Trim()))
                    {
                        returnValue.Add(item);
                    }
                }
                // A new array is returned on each read, so changing its elements never touches the
                // live list.
                return returnValue.ToArray();
            }
            set
            {
                // The list is cleared before the null check, so assigning null leaves the history
                // empty instead of unchanged.
                logMessageFilters.Clear();
                if (value == null)
                {
                    return;
                }

                foreach (string item in value)
                {
                    // Incoming items are added as they are, including blank ones. A blank item
                    // therefore stays in the live list until the next read of this property
                    // filters it out.
                    logMessageFilters.Add(item);
                }
            }
        }

        /// <summary>
        /// Holds the size limit for the on-close comment history. Like the other MaxItem settings
        /// in this file, nothing here enforces it.
        /// </summary>
        [DefaultValue(10)]
        public int LogOnCloseCommentsFilterMaxItem{ get; set; }

        [XmlIgnore]
        public SortableBindingList<string> LogOnCloseCommentsFilters => this.logOnCloseCommentsFilters;

        /// <summary>
        /// Uses the same copy-out and refill pattern as LogMessageFiltersArray, applied to
        /// logOnCloseCommentsFilters. Blank entries are dropped on read, and assigning null empties
        /// the list.
        /// </summary>
        public string[] LogOnCloseCommentsFiltersArray
        {
            get
            {
                List<string> returnValue = new List<string>();

                foreach (string item in LogOnCloseCommentsFilters)
                {
                    if (!string.IsNullOrEmpty(item.NullToEmpty().Trim()))
                    {
                        returnValue.Add(item);
                    }
                }
                return returnValue.ToArray();
            }
            set
            {
                logOnCloseCommentsFilters.Clear();
                if (value == null)
                {
                    return;
                }

                foreach (string item in value)
                {
                    logOnCloseCommentsFilters.Add(item);
                }
            }
        }

        [DefaultValue(10)]
        public int LogOnOpenCommentsFilterMaxItem { get; set; }

        [XmlIgnore]
        public SortableBindingList<string> LogOnOpenCommentsFilters => this.logOnOpenCommentsFilters;

        /// <summary>
        /// Uses the same pattern again for logOnOpenCommentsFilters, the history shown for on-open
        /// comments.
        /// </summary>
        public string[] LogOnOpenCommentsFiltersArray
        {
            get
            {
                List<string> returnValue = new List<string>();

                foreach (string item in LogOnOpenCommentsFilters)
                {
                    if (!string.IsNullOrEmpty(item.NullToEmpty().Trim()))
                    {
                        returnValue.Add(item);
                    }
                }

                return returnValue.ToArray();
            }
            set
            {
                logOnOpenCommentsFilters.Clear();
                if (value == null)
                {
                    return;
                }

                foreach (string item in value)
                {
                    logOnOpenCommentsFilters.Add(item);
                }
            }
        }

        /// <summary>
        /// Unlike the filter arrays, this getter does no filtering. Every stored token, including
        /// empty ones, is copied into the returned array.
        /// </summary>
        public string[] LucidRefreshTokenArray
        {
            get { return this.lucidRefreshTokens.ToArray(); }
            set
            {
                // Clearing first means assigning null or an empty array removes every stored
                // token.
                this.lucidRefreshTokens.Clear();
                if (value == null)
                {
                    return;
                }

                foreach (string item in value)
                {
                    this.lucidRefreshTokens.Add(item);
                }
            }
        }

        /// <summary>
        /// Zero is the serialization default for both minimal main-window dimensions.
        /// </summary>
        [DefaultValue(0)]
        public int MainFormMinimalHeight { get; set; } 
        [DefaultValue(0)]
        public int MainFormMinimalWidth { get; set; } 

        [DefaultValue(false)]
        public bool MinimizeOnClose { get; set; }

        [DefaultValue(false)]
        public bool MinimizeOnOpenExternal { get; set; }

        [DefaultValue(10)]
        public int MRUMaxItem{ get; set; }

        [DefaultValue(10)]
        public int MRUPasswordPatternMaxItem { get; set; }

        [DefaultValue(true)]
        public bool MultiOpenConnectionWarning { get; set; }

        /// <summary>
        /// This count goes with MultiOpenConnectionWarning. Its default of 1 is written to the XML
        /// only when it differs from 1.
        /// </summary>
        [DefaultValue(1)]
        public int MultiOpenConnectionWarningCount { get; set; }

        [DefaultValue(OpenConnectionMode.Normal)]
        public OpenConnectionMode NavBarDefaultOpenConnectionMode { get; set; }
        
        [DefaultValue(false)]
        public bool NetworkScanEditImported { get; set; }

        [DefaultValue(false)]
        public bool NewTwoFactorUpgrade { get; set; }

        /// <summary>
        /// This is computed from DisableAnalytics, so changing that option changes the value here.
        /// Because it is read-only, XmlSerializer never writes it.
        /// </summary>
        public bool NoInternetConnection => DisableAnalytics;

        [DefaultValue(7)]
        public int NotificationDelay { get; set; }

        [DefaultValue(false)]
        public bool NotificationDontShowExpiredAfter { get; set; }

        [DefaultValue(60)]
        public int NotificationDontShowExpiredAfterCount { get; set; }

        [DefaultValue(30)]
        public int NotificationExpiringDays { get; set; }

        [DefaultValue(30)]
        public int NotificationExpiringPassportDays { get; set; }

        [DefaultValue(30)]
        public int NotificationExpiringSoftwareRenewalDays { get; set; }

        [DefaultValue(30)]
        public int NotificationExpiringWarrantyDays { get; set; }

        [DefaultValue(7)]
        public int NotificationTodoDueDays { get; set; }

        [DefaultValue(OfflineEngineType.File)]
        public OfflineEngineType OfflineEngineType { get; set; }

        [DefaultValue(false)]
        public bool OfflineNtfsEncryption { get; set; }

        /// <summary>
        /// XmlIgnore keeps the plain password out of the XML. Only OfflineSafePassword is
        /// serialized, and this property converts to and from it on each access.
        /// </summary>
        [XmlIgnore]
        public SecureString OfflinePassword
        {
            get
            {
                if (string.IsNullOrEmpty(OfflineSafePassword))
                {
                    return string.Empty.ToSecureString();
                }

                // Each read decodes the stored text with Key() and wraps the result in a new
                // SecureString. Reading back a value correctly relies on Key() returning the same
                // key that was used when it was written.
                return UnsafeEncryptionManager.Deobfuscate(OfflineSafePassword, Key()).ToSecureString();
            }
            set
            {
                if (string.IsNullOrEmpty(value.FromSecureString()))
                {
                    this.OfflineSafePassword = string.Empty;
                    return;
                }

                OfflineSafePassword = UnsafeEncryptionManager.Obfuscate(value.FromSecureString(), Key());
            }
        }

        [DefaultValue("")]
        public string OfflineSafePassword { get; set; }

        [DefaultValue(OfflineSecurity.SafePassword)]
        public OfflineSecurity OfflineSecurity { get; set; }
        
        [DefaultValue(10000)]
        public int OpenedConnectionAutoRefreshInterval { get; set; }

        [DefaultValue(true)]
        public bool OpenSessionShortcutSilent { get; set; }

        /// <summary>
        /// Both packed byte arrays default to null, so they are written only when set.
        /// XmlSerializer stores a byte[] as base64 text.
        /// </summary>
        [DefaultValue(null)]
        public byte[] OptionEncryptionPacked { get; set; }

        [DefaultValue(null)]
        public byte[] OptionSensitivePacked { get; set; }

        /// <summary>
        /// Without a DefaultValue attribute, XmlSerializer writes this flag every time, even when
        /// it is false.
        /// </summary>
        public bool OptionsLoaded { get; set; } = false;
        
        /// <summary>
        /// The setter stores the caller's list reference as it is, without copying. Later changes
        /// made through either reference are shared, and null can be assigned.
        /// </summary>
        public List<PasswordConfiguration> PasswordConfigurationTemplates
        {
            get { return this.passwordConfigurationTemplates; }
            set { this.passwordConfigurationTemplates = value; }
        }
        /// <summary>
        /// Like PasswordConfigurationTemplates, the setter keeps the given object reference
        /// directly.
        /// </summary>
        public PasswordConfiguration PasswordGenerator
        {
            get { return this.passwordGenerator; }
            set { this.passwordGenerator = value; }
        }
        
        [DefaultValue(PasswordManagerProFilterMode.Wildcards)]
        public PasswordManagerProFilterMode PasswordManagerProFilterMode { get; set; }

        [DefaultValue("")]
        public string PasswordVaultManagerInstallationPath { get; set; }

        [DefaultValue("")]
        public string PCAnywhereInstallationPath { get; set; }

        [DefaultValue("")]
        public string PCAnywherePath { get; set; }

        [DefaultValue(false)]
        public bool PersonalApplyFilter { get; set; }

        [DefaultValue(false)]
        public bool PingBeforeLoadFromInventory { get; set; }

        [DefaultValue(PingConnectionMethod.UDP)]
        public PingConnectionMethod PingConnectionMethod { get; set; }

        [DefaultValue(PingConnectionMode.AfterConnectionAttempt)]
        public PingConnectionMode PingConnectionMode { get; set; }

        [DefaultValue(false)]
        public bool PingContinuousUndocked { get; set; }

        [DefaultValue(500)]
        public int PingContinuousWaitTime { get; set; }

        [DefaultValue(100)]
        public int PingTimeout { get; set; }

        [DefaultValue(true)]
        public bool PlayListConfirmationAtStartup { get; set; }

        [DefaultValue(false)]
        public bool PlayListDisableCountWarningOnOpen { get; set; }

        [DefaultValue(true)]
        public bool PortGeneratorBoundaries { get; set; }

        /// <summary>
        /// Together with PortGeneratorToValue, this gives a default generator range of 1024 to
        /// 65535. Nothing here checks that From stays below To.
        /// </summary>
        [DefaultValue(1024)]
        public int PortGeneratorFromValue { get; set; }

        [DefaultValue(false)]
        public bool PortGeneratorIncludePortsUsedInSessions { get; set; }

        [DefaultValue(false)]
        public bool PortGeneratorIncludeRegisteredPorts { get; set; }

        [DefaultValue(false)]
        public bool PortGeneratorIncludeWellKnownPorts { get; set; }

        [DefaultValue(65535)]
        public int PortGeneratorToValue { get; set; }

        [DefaultValue(5)]
        public int PortScanTimeout { get; set; }

        [DefaultValue(192)]
        public int PowerShellBufferSizeCols { get; set; }

        [DefaultValue(4000)]
        public int PowerShellBufferSizeRows { get; set; }

        [DefaultValue(PowerShellExecutionMode.Open)]
        public PowerShellExecutionMode PowerShellExecutionMode { get; set; }

        [DefaultValue("")]
        public string PowerShellInstallationPath { get; set; }

        [DefaultValue(PowerShellMode.InProcess)]
        public PowerShellMode PowerShellMode { get; set; }

        [DefaultValue(192)]
        public int PowerShellWindowSizeCols { get; set; }

        [DefaultValue(84)]
        public int PowerShellWindowSizeRows { get; set; }

        [DefaultValue(1)]
        public int ProfilerLevel { get; set; }

        [DefaultValue(true)]
        public bool ProfilerShowByThread { get; set; }

        [DefaultValue(false)]
        public bool PromptDataSourceOnStartUp { get; set; }

        [DefaultValue(true)]
        public bool PromptForCredentialsOnEmptyPrivateVaultSearchResult { get; set; }

        [DefaultValue(false)]
        public bool PromptForOfflineAccess { get; set; }

        [DefaultValue("")]
        public string PSExecInstallationPath { get; set; }

        [DefaultValue("")]
        public string PuttyInstallationPath { get; set; }
        
        /// <summary>
        /// This is the live quick-connect history. It is persisted only through QuickConnectArray.
        /// </summary>
        [XmlIgnore]
        public SortableBindingList<string> QuickConnect => this.quickConnect;

        /// <summary>
        /// Uses the same copy-out and refill pattern as LogMessageFiltersArray: blank entries are
        /// dropped when read, and null empties quickConnect when assigned.
        /// </summary>
        public string[] QuickConnectArray
        {
            get
            {
                List<string> returnValue = new List<string>();

                foreach (string item in QuickConnect)
                {
                    if (!string.IsNullOrEmpty(item.NullToEmpty().Trim()))
                    {
                        returnValue.Add(item);
                    }
                }
                return returnValue.ToArray();
            }
            set
            {
                quickConnect.Clear();
                if (value == null)
                {
                    return;
                }

                foreach (string item in value)
                {
                    quickConnect.Add(item);
                }
            }
        }

        /// <summary>
        /// Holds the limit for the quick-connect history. Neither QuickConnect nor
        /// QuickConnectArray enforces it here.
        /// </summary>
        [DefaultValue(10)]
        public int QuickConnectMaxItem { get; set; }

        /// <summary>
        /// The trailing space in this default is part of the value. Removing it would change what
        /// the setting holds.
        /// </summary>
        [DefaultValue("Quick connect - ")]
        public string QuickConnectPrefix { get; set; }

        [DefaultValue(true)]
        public bool QuickConnectSorted { get; set; }

        [DefaultValue("RDP")]
        public string QuickConnectType { get; set; }

        [DefaultValue("")]
        public string RadminInstallationPath { get; set; }

        [DefaultValue("")]
        public string RDClientAdditionalParameters { get; set; }

        [DefaultValue("")]
        public string RDClientInstallationPath { get; set; }

        [DefaultValue(false)]
        public bool RDMOAutomaticSignIn { get; set; }

        /// <summary>
        /// The DefaultValue matches the getter's fallback. When the effective URL equals the
        /// fallback, it is therefore omitted from the XML.
        /// </summary>
        [DefaultValue("https://cloud.example")]
        public string RDMOUrl
        {
            get
            {
                // A null or empty stored value yields the built-in address. Assigning "" therefore
                // reads back as that address, not as an empty string.
                if (string.IsNullOrEmpty(rdmoUrl))
                {
                    return "https://cloud.example";
                }

                return rdmoUrl;
            }
            set
            {
                // The raw value is stored unchecked, null included. Only the getter applies the
                // fallback.
                rdmoUrl = value;
            }
        }

        [DefaultValue("")]
        public string RDMOUserName { get; set; }

        [DefaultValue(ApplicationIntegrationMode.SessionManager)]
        public ApplicationIntegrationMode RDPApplicationIntegrationMode { get; set; }

        [DefaultValue(AuthentificationLevel.AuthConnectIfFail)]
        public AuthentificationLevel RDPAuthenticationLevel { get; set; }

        [DefaultValue(0)]
        public int RDPCustomHeight { get; set; }

        [DefaultValue(0)]
        public int RDPCustomWidth { get; set; }

        [DefaultValue(false)]
        public bool RDPDisableRunDialogCheck { get; set; }

        [DefaultValue(ConnectionDisplayMode.Fullscreen_All)]
        public ConnectionDisplayMode RDPDisplayMode { get; set; }

        [DefaultValue(DisplayMonitor.KeepSpanning)]
        public DisplayMonitor RDPDisplayMonitor { get; set; }

        [DefaultValue(ScreenSize.Auto)]
        public ScreenSize RDPDisplaySize { get; set; }

        [DefaultValue("")]
        public string RDPKeyboardLayout { get; set; }

        [DefaultValue(DefaultBoolean.Default)]
        public DefaultBoolean RDPLoadAddOnsMode { get; set; }

        [DefaultValue(false)]
        public bool RDPLogOffDisableOnMultipleSelection { get; set; }

        [DefaultValue(RDPLogOffMacroType.Ctrl_Shift_End)]
        public RDPLogOffMacroType RDPLogOffMacroType { get; set; }

        [DefaultValue(RDPLogOffMethod.SendRemoteDesktopConnectionsMessage)]
        public RDPLogOffMethod RDPLogOffMethod { get; set; }

        [DefaultValue(DefaultBoolean.Default)]
        public DefaultBoolean RDPLogOffWhenDisconnecting { get; set; }

        [DefaultValue(false)]
        public bool RDPOpenPromptCredentialHandleByHost { get; set; }

        [DefaultValue(ReconnectMode.Default)]
        public ReconnectMode RDPReconnectMode { get; set; }

        [DefaultValue(true)]
        public bool RDPReconnectOnWorkAreaMonitorChange { get; set; }

        [DefaultValue(RDPScreenSizingMode.PreserveAspectRatio)]
        public RDPScreenSizingMode RDPScreenSizingMode { get; set; }

        [DefaultValue(DefaultBoolean.Default)]
        public DefaultBoolean RDPSendInputAsUnicode { get; set; }

        /// <summary>
        /// 9000 is only the serialization default for the acknowledgement timeout. No range is
        /// enforced here.
        /// </summary>
        [DefaultValue(9000)]
        public int RDPTcpAcknowledgementTimeout { get; set; }

        [DefaultValue(RDPVersion.Default_Not_Set)]
        public RDPVersion RDPVersion { get; set; }

        [DefaultValue(false)]
        public bool ReconnectOnDoubleClick { get; set; }

        [DefaultValue(false)]
        public bool RedirectCrmToStaging { get; set; }

        [DefaultValue(false)]
        public bool RedirectStoreToStaging { get; set; }

        [DefaultValue(false)]
        public bool RefreshBeforeEdit { get; set; }

        [DefaultValue("")]
        public string RemoteAssistanceInstallationPath { get; set; }

        [DefaultValue(DateFilter.Yesterday)]
        public DateFilter RemoteEventDateFilter { get; set; }

        [DefaultValue(RemoteEventLog.Application)]
        public RemoteEventLog RemoteEventLog { get; set; }

        [DefaultValue(RemoteEventType.All)]
        public RemoteEventType RemoteEventType { get; set; }

        [DefaultValue(true)]
        public bool ReOpenLastDatasource { get; set; }

        /// <summary>
        /// This is the serialized form of the reports list. Unlike the string arrays, nothing is
        /// filtered out when it is read.
        /// </summary>
        public OptionReport[] ReportsArray
        {
            get
            {
                return reports.ToArray();
            }
            set
            {
                // Clearing before the null check means assigning null removes every report.
                reports.Clear();
                if (value == null)
                {
                    return;
                }

                // AddRange copies the array's elements in one call, so any null entries in it are
                // kept.
                reports.AddRange(value);
            }
        }
       
        [DefaultValue(RepositoryLocation.Local)]
        public RepositoryLocation RepositoryLocation { get; set; }

        [DefaultValue(true)]
        public bool ResetFilterSettings { get; set; }

        [DefaultValue(true)]
        public bool ResetFormsPlacement { get; set; }

        [DefaultValue(true)]
        public bool ResetNavigationPaneLayout { get; set; }

        [DefaultValue(true)]
        public bool ResetQuickAccessToolBarLayout { get; set; }

        [DefaultValue(true)]
        public bool ResetTreeColumns { get; set; }

        [DefaultValue(true)]
        public bool ResetWindowsLayout { get; set; }

        [DefaultValue(true)]
        public bool RibbonExpanded { get; set; }

        [DefaultValue("")]
        public string RoboFormDevideId { get; set; }

        [DefaultValue("")]
        public string SafariInstallationPath { get; set; }

        [DefaultValue("")]
        public string SafeDaldevelAccountApplicationPassword { get; set; }

        /// <summary>
        /// This is the serialized form of SavedLogFilterList. It is rebuilt as a new array on each
        /// read.
        /// </summary>
        public LogFilter[] SavedLogFilterArray
        {
            get
            {
                List<LogFilter> returnValue = new List<LogFilter>();

                foreach (LogFilter item in SavedLogFilterList)
                {
                    // Null filters are skipped when reading. The setter below adds whatever it is
                    // given, so nulls can sit in the live list until this getter drops them.
                    if (item != null)
                    {
                        returnValue.Add(item);
                    }
                }
                return returnValue.ToArray();
            }
            set
            {
                // Assigning null or an empty array leaves no saved filters.
                savedLogFilterList.Clear();
                if (value == null)
                {
                    return;
                }

                foreach (LogFilter item in value)
                {
                    savedLogFilterList.Add(item);
                }
            }
        }

        /// <summary>
        /// The same list instance is returned on every call, so callers edit the saved filters
        /// directly. XmlIgnore keeps it out of the XML in favour of SavedLogFilterArray.
        /// </summary>
        [XmlIgnore]
        public List<LogFilter> SavedLogFilterList => this.savedLogFilterList;

    }
}
