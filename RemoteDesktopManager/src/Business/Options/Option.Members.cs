/*
 * Part of the Option class: it supplies the fixed pass phrase, fills in values for many settings
 * and migrates local templates. Initialize resets the installation paths first and then assigns a
 * fixed value to each listed setting. MigrateAndAssignTemplates empties the templates list and
 * refills it from MigrateLocalTemplates. MigrateLocalTemplates runs every action of
 * MigrationConnectionManager on every template in place and reports whether any action changed
 * something.
 */
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    /// <summary>
    /// The members of Option the other parts call: the obfuscation key, the defaults the
    /// constructor leaves to Initialize, and the migration of the local templates.
    /// </summary>
    public partial class Option
    {
        /// <summary>This project's own pass phrase for the obfuscated option values.</summary>
        private const string OptionKey = "8aXG8o5w4EteRODpN5X_kpr5aEt5L1Sj";

        /// <summary>
        /// Returns the private constant unchanged, so callers get the pass phrase without the field
        /// being public.
        /// </summary>
        public string Key()
        {
            return OptionKey;
        }

        /// <summary>
        /// Gives the properties the constructor does not set their DefaultValue, so that a value
        /// the serializer leaves out as default reads back as that default.
        /// </summary>
        public void Initialize()
        {
            this.ResetInstallationPaths();
            this.FilterLocation = FilterLocation.OnTop;
            this.FilterMode = NavigationFilterMode.SimpleFiltering;
            this.FreConnectionLogListGridDateKind = ConnectionLogGridDateKind.Local;
            this.JumpDisplayClue = JumpDisplayClue.None;
            this.KeePassListPromptBehavior = KeePassListPromptBehavior.Ask;
            this.KeePassOnlyFilterOnEnter = TriStateBoolean.Default;
            this.KeeperCacheMode = KeeperCacheMode.UseCache;
            this.LastPassTwoFactorTrustMode = LastPassTwoFactorAuthenticationTrustMode.AskOnEveryRequest;
            this.LogGlobalDateKind = ConnectionLogGridDateKind.Timestamp;
            // Set to true, unlike the false a bool property starts with;
            // NotificationDelayUseSystemDefault and ResolvePMProURLIntoIPAddress below are set the
            // same way.
            this.LoginAttemptDateUsed = true;
            // String settings get string.Empty here instead of staying null, so their readers see
            // an empty string after Initialize.
            this.LoginAttemptFailType = string.Empty;
            this.LoginAttemptIP = string.Empty;
            this.LoginAttemptPlatform = string.Empty;
            this.LoginAttemptSource = string.Empty;
            this.LoginAttemptUserName = string.Empty;
            this.OfflineEngineType = OfflineEngineType.File;
            this.RDPAuthenticationLevel = AuthentificationLevel.AuthConnectIfFail;
            this.RDPDisplaySize = ScreenSize.Auto;
            this.RDPReconnectMode = ReconnectMode.Default;
            this.SafeDaldevelAccountApplicationPassword = string.Empty;
            this.SecretServerVersion = SecretServerVersion.Auto;
            this.SelectedNewEntryConnectionCategory = ConnectionCategory.Other;
            this.ServerRemoteManagementWebBrowserApplication = WebBrowserApplication.Embedded;
            this.SessionRecordingVisualIndicatorMode = SessionRecordingVisualIndicatorMode.ShowAsDot;
            this.ShortcutOverlayMode = ShortcutOverlayMode.Semi_Transparent;
            this.SshAlgorithmCipherString = string.Empty;
            this.SshAlgorithmHostKeyString = string.Empty;
            this.SshAlgorithmKexString = string.Empty;
            this.SshAlgorithmMacString = string.Empty;
            this.StandardRegistrationDate = string.Empty;
            this.StandardRegistrationEmail = string.Empty;
            this.StandardRegistrationTag = string.Empty;
            this.StartupFormState = StartupFormState.Maximized;
            this.StartupOnlineState = StartupOnlineState.Online;
            this.TeamViewerManagerDatabaseType = TeamViewerManagerDatabaseType.SqlServer;
            this.TeamViewerManagerSafeDatabaseInfo = string.Empty;
            this.TerminalColorScheme = TelnetColorScheme.XTermKeyboard;
            this.TerminalCursorType = TerminalCursorType.IBeam;
            this.TerminalCursorBlink = TerminalCursorBlink.BlinkingOn;
            this.Theme = WindowsUITheme.Windows;
            this.TwoFactorDuo = string.Empty;
            this.UserAccessDateFilter = DateFilter.Today;
            this.UserAccessDateKind = ConnectionLogGridDateKind.LocalTime;
            this.VideoRecorderFormat = VideoRecorderFormat.Wmv;
            this.VideoRecorderMonitor = DisplayMonitor.Primary;
            this.VMWareRemoteConsoleMode = VMWareConsoleType.MKS;
            this.WaitProgressMode = WaitProgressMode.Animation;
            this.WebPrivateSessionMode = WebPrivateSessionMode.Desktop;
            this.BeforeConnectionEventMessagePromptMode = EventMessagePromptMode.IncludeExcludeMessageWindow;
            this.ConnectionDetailMode = ConnectionDetailMode.BelowList;
            this.DefaultCredentialEntryAction = DefaultEntryAction.OpenExternal;
            this.DefaultDataEntryAction = DefaultEntryAction.OpenExternal;
            this.DefaultDisplayMonitor = DisplayMonitor.PersistantConnectionLocation;
            this.DefaultFtpApplication = FtpApplication.Default;
            this.DefaultGroupEntryAction = DefaultEntryAction.OpenExternal;
            this.DefaultLogMeInApplication = WebBrowserApplication.InternetExplorer;
            this.DefaultPinEmbeddedMode = DefaultBoolean.Default;
            this.DefaultPuttyApplication = PuttyApplication.Default;
            this.DefaultSessionAction = DefaultEntryAction.OpenExternal;
            this.DefaultTabSelectedOnConnection = RibbonTabType.ConnectionTab;
            this.DefaultTabSelectedOnItemSelect = RibbonTabType.ConnectionTab;
            this.DefaultVaultRootLabel = VaultRootLabel.Root;
            this.DefaultVNCApplication = VNCType.Default;
            this.DefaultVPNAction = DefaultEntryAction.OpenExternal;
            this.DefaultWebBrowserApplication = WebBrowserApplication.InternetExplorer;
            this.DaldevelAccountUsername = string.Empty;
            this.DuoAutoCapability = DuoCapability.Auto;
            this.EnableAntiMalwareScanning = EnableMalwareScanning.Local;
            this.LinuxTheme = LinuxUITheme.Default;
            this.NotificationDelayUseSystemDefault = true;
            this.TerminalCopyMode = TerminalCopyMode.CopyOnMouseRelease;
            this.ResolvePMProURLIntoIPAddress = true;
        }

        /// <summary>Replaces the local templates by the given ones, migrated.</summary>
        public void MigrateAndAssignTemplates(Connection[] value)
        {
            // Cleared before the null check, so a null value leaves the templates empty, not
            // unchanged.
            templates.Clear();

            // The changed flag from the migration is discarded; the migrated templates are stored
            // whatever it says.
            if (value != null)
                templates.AddRange(MigrateLocalTemplates(value, out _));
        }

        /// <summary>Runs every migration action on the templates; changed tells whether one changed.</summary>
        public IEnumerable<Connection> MigrateLocalTemplates(Connection[] localTemplates, out bool changed)
        {
            // Starts false and only ever turns true, so one action reporting a change on one
            // template is enough.
            changed = false;

            // localTemplates must not be null, because a foreach over a null array throws
            // NullReferenceException. MigrateAndAssignTemplates checks for null before calling.
            foreach (Connection template in localTemplates)
            {
                foreach (var action in MigrationConnectionManager.Actions)
                {
                    // Migrate sits before the || so it runs for every template and action even
                    // after changed is true. With two templates and three actions there are six
                    // calls, and changed ends true if any of them returned true.
                    changed = action.Migrate(template) || changed;
                }
            }

            // Returns the same array it was given, with the templates changed in place rather than
            // copied.
            return localTemplates;
        }
    }
}
