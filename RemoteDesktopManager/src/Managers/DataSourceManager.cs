/*
 * Keeps track of which connection data source is selected and answers questions about it (its
 * type, its IDs, whether it is read-only or ready), mostly by passing calls on to
 * ConnectionManager, OptionManager, PolicyManager and SecurityManager. Policies from the data
 * source settings are copied into the application options, and a system message from the settings
 * is shown once unless the user has chosen to ignore it. Static lists keep per-data-source session
 * state and PowerShell credentials, keyed by data source id. InvokeDataSourceChanged raises
 * DataSourceChanged, resets the tick counter and picks the license serial. The Resolve* helpers go
 * through GetCurrentDataSource, so private mode is honored.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Structures;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class DataSourceManager
    {
        /// <summary>
        /// PowerShell credentials registered through AddPowerShellCredentials, looked up by
        /// DataSourceId and removed by RemovePowerShellCredentials; nothing here stops two entries
        /// from sharing an id, and lookups return the first one.
        /// </summary>
        private static readonly List<DataSourcePowerShellCredentials> powerShellCredentials = new List<DataSourcePowerShellCredentials>();
        /// <summary>
        /// Session states, one per data source id, kept unique by AddSessionState and created on
        /// demand by CurrentSessionState.
        /// </summary>
        private static readonly List<DataSourceSessionState> states = new List<DataSourceSessionState>();

        /// <summary>
        /// Raised by InvokeDataSourceChanged, with the changed data source passed as the sender.
        /// </summary>
        public static event EventHandler DataSourceChanged;

        /// <summary>
        /// Nesting counter behind DisableDataSourceAndRepositoryChanging; changing is disabled
        /// while it is above zero.
        /// </summary>
        private static int disableDataSourceAndRepositoryChanging = 0;

        /// <summary>
        /// Counts Tick calls so that the data source's own Tick runs only once every 31 calls.
        /// </summary>
        private static int tickCount = 0;

        /// <summary>
        /// Return the selected data source
        /// </summary>
        public static BaseConnectionDataSource DataSource
        {
            get
            {
                return ConnectionManager.DataSource;
            }
            set
            {
                ConnectionManager.DataSource = value;
            }
        }

        /// <summary>
        /// Return the ID of the selected data source
        /// </summary>
        public static string DataSourceID
        {
            get
            {
                return ConnectionManager.DataSourceID;
            }
        }

        /// <summary>
        /// Passed on unchanged from ConnectionManager; InvokeDataSourceChanged turns a null into
        /// Guid.Empty for the license data source id.
        /// </summary>
        public static Guid? DataSourceIDGuid
        {
            get
            {
                return ConnectionManager.DataSourceIDGuid;
            }
        }

        /// <summary>
        /// Return if the data source support data source settings history.
        /// </summary>
        public static bool AllowDataSourceSettingsHistory
        {
            get
            {
                if (DataSource == null)
                { 
                    return false;
                }

                return DataSource.AllowDataSourceSettingsHistory;
            }
        }

        /// <summary>
        /// Applies the policies for the selected data source.
        /// </summary>
        /// <param name="dataSourceSettings">The data source settings.</param>
        /// <param name="isLoadDataSourceSettings">if set to <c>true</c> [is load data source settings].</param>
        public static bool ApplyPolicies(DataSourceSettings dataSourceSettings, bool isLoadDataSourceSettings = false)
        {
            // Set only when the user refuses the Google Authenticator setup, so the finally block
            // below does its rollback only in that case.
            bool rollbackDataSource = false;

            try
            {
                // With no settings or no selected data source there is nothing to apply, so this
                // counts as success; it also ensures DataSource is not null in the finally block.
                if (dataSourceSettings == null || DataSource == null)
                {
                    return true;
                }

                if (dataSourceSettings.InstalledAddOns != null && dataSourceSettings.InstalledAddOns.Any())
                {
                    // Adds the data source's add-ons to the locally installed ones as a set union,
                    // so duplicates collapse; if the local list is null it stays null.
                    OptionManager.Options.InstalledAddOns = OptionManager.Options.InstalledAddOns?.Union(dataSourceSettings.InstalledAddOns)?.ToArray();
                }

                if (!string.IsNullOrEmpty(dataSourceSettings.DBID))
                {
                    ConnectionManager.DataSource.DBID = dataSourceSettings.DBID;
                }

                if (dataSourceSettings.DisableDataSourcePassword == true)
                {
                    ConnectionManager.DataSource.DisableDataSourcePassword();
                }

                if (dataSourceSettings.ForceApplicationPasswordWindows && !LockManager.CanLockWithApplicationPassword)
                {
                    LockManager.SaveIntegratedFlag();
                }

                if (dataSourceSettings.HideRegistration)
                {
                    OptionManager.Options.UseDefaultRegistration = false;
                }


                // Unlike the other checks, this one reads the global policy rather than the data
                // source settings.
                if (PolicyManager.Policy.DisableOpenWithParameters)
                {
                    OptionManager.Options.AllowSpecialOpenInDashboard = false;
                    OptionManager.Options.AllowSwitchDisplayOpenInDashboard = false;
                }

                // When Google authentication is forced and no key is stored yet, the user must
                // configure one now; cancelling either prompt returns false and triggers the
                // rollback.
                if (dataSourceSettings.ForceApplicationGoogleAuthentification && String.IsNullOrEmpty(LockManager.GoogleAuthenticatorKey))
                {
                    if (UIService.ShowQuestionMessage(MsgResources.YouNeedToHaveAGoogleAuthenticatorAccountToLogonDoYouWantToConfigureIt, UIResources.butConfigure, UIResources.butCancel) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        rollbackDataSource = true;
                        return false;
                    }

                    var twoFactorInfo = new TwoFactorInfo();
                    if (!UIService.ConfigureGoogleAuthenticator(twoFactorInfo, false))
                    {
                        rollbackDataSource = true;
                        return false;
                    }

                    // The key is stored only after configuration succeeds, so a later call with
                    // the same settings skips this block.
                    LockManager.GoogleAuthenticatorKey = twoFactorInfo.Key;
                }
            }
            finally 
            {
                // On rollback, advanced data sources that clear offline data on load have their
                // security context, caches and offline state reset, and the main form (if it
                // exists) reloads its data source list and selection.
                if (rollbackDataSource)
                {
                    if (DataSource.IsAdvancedDataSource)
                    {
                        if (DataSource.Offline.ClearOfflineOnLoad)
                        {
                            SecurityManager.ResetUserSecurityContextAndCaches();
                            OfflineManager.Reset(DataSource);
                        }
                    }

                    if (UIService.FrmMain != null)
                    {
                        UIService.FrmMain.RefreshDataSources();
                        UIService.FrmMain.RefreshSelectedDataSource();
                    }
                }
            }


            // Reached only when no prompt was refused, which makes true the normal result.
            return true;
        }

        /// <summary>
        /// Select the data source with the data source selection dialog
        /// </summary>
        public static void SelectDataSource()
        {
            // A null result leaves the current selection unchanged; otherwise the main form is
            // expected to exist so its list can be refreshed.
            var res = UIService.SelectDataSource();
            if (res != null)
            {
                ConnectionManager.DataSource = res;
                UIService.FrmMain.RefreshDataSources();
            }
        }

        /// <summary>
        /// The counter must pass 30 before the data source ticks, so starting from zero the 31st
        /// call fires and resets it; a selection change also resets it through
        /// InvokeDataSourceChanged.
        /// </summary>
        public static void Tick()
        {
            tickCount++;
            if (tickCount > 30)
            {
                tickCount = 0;
                ConnectionManager.DataSource?.Tick();
            }
        }

        public static void InvokeDataSourceChanged(BaseConnectionDataSource datasourceChanged, EventArgs e)
        {
            // Subscribers are notified before the license state is recomputed, so handlers still
            // see the previous serial and registration.
            DataSourceChanged?.Invoke(datasourceChanged, e);
            tickCount = 0;

            RegistrationManager.LicenseDatasourceID = DataSourceIDGuid.GetValueOrDefault();

            // SQLite data sources get a serial from the engine; every other type gets a per-user
            // serial from the security user.
            if (!(DataSource is SQLiteConnectionDataSource))
            {
                RegistrationManager.Serial = LicenseManager.GetUserSerial(SecurityManager.User, ApplicationManager.Descriptor.Product);
            }
            else
            {
                RegistrationManager.Serial = LicenseManager.GetSerial(DataSource.Engine, ApplicationManager.Descriptor.Product);
            }

            RegistrationManager.CheckRegistration();

            // This step reads DataSource directly, so a data source must be selected by the time
            // this method runs.
            if (DataSource.IsLogged)
            {
                RegistrationManager.TrySetSerial(DataSource.Engine);
                UIService.CheckRegistration();
            }
        }

        /// <summary>
        /// Works as a nesting counter: two sets to true followed by one set to false leave the
        /// count at 1, so changing stays disabled. Extra false sets are clamped at zero instead of
        /// going negative.
        /// </summary>
        public static bool DisableDataSourceAndRepositoryChanging
        {
            get
            {
                return disableDataSourceAndRepositoryChanging > 0;
            }
            set
            {
                if (value)
                    ++disableDataSourceAndRepositoryChanging;
                else
                    --disableDataSourceAndRepositoryChanging;

                if (disableDataSourceAndRepositoryChanging < 0)
                {
                    disableDataSourceAndRepositoryChanging = 0;
                }

                // Called on every set, including ones that do not change whether changing is
                // disabled.
                SetDataSourceAndRepositoryChangingState();
            }
        }

        /// <summary>
        /// Return the current session state of the data source
        /// </summary>
        public static DataSourceSessionState CurrentSessionState
        {
            // Looks up the state for the selected data source id and creates and registers an
            // empty one if none exists, so it never returns null.
            get
            {
                var state = FindSessionState(ConnectionManager.DataSourceID);
                if (state == null)
                {
                    var res = new DataSourceSessionState(ConnectionManager.DataSourceID);
                    AddSessionState(res);
                    return res;
                }
                return state;
            }
        }

        /// <summary>
        /// Array representing all data sources parsed from options.
        /// </summary>
        public static BaseConnectionDataSource[] DataSources
        {
            get
            {
                return OptionManager.OptionSensitive.DataSources;
            }
        }

        /// <summary>
        /// Return if the data source selection has been prompted this session
        /// </summary>
        public static bool DataSourceSelectionPrompted { get; set; }

        /// <summary>
        /// Return the version of the data, this information is found from the root connection
        /// </summary>
        public static int DataVersion
        {
            get
            {
                // Returns 0 when there is no root connection, which is the same value a data
                // version of 0 would give.
                return RootConnectionManager.HasRootConnection ? RootConnectionManager.RootConnection.Root.DataVersion : 0;
            }
        }

        /// <summary>
        /// Return the database ID (DBID) of the current data source
        /// </summary>
        public static string DBID
        {
            // When the data source has no DBID, its Guid ID in string form is used instead, so a
            // selected data source always yields a non-empty value.
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return null;
                }

                if (string.IsNullOrEmpty(ConnectionManager.DataSource.DBID))
                {
                    return ConnectionManager.DataSource.ID.ToString();
                }

                return ConnectionManager.DataSource.DBID;
            }
        }

        public static bool DisableDataSourceChanged { get; set; }


        /// <summary>
        /// Return if the data source support login
        /// </summary>
        public static bool IsAdvancedDataSource
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {                    
                    return false;
                }
                
                return ConnectionManager.DataSource.IsAdvancedDataSource;
            }
        }

        public static bool IsDvls
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                    return false;
                else
                    return (ConnectionManager.DataSource.DataSourceType == DataSourceType.DVLS);
            }
        }

        public static bool IsEnterpriseDataSource
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }

                if (ConnectionManager.DataSource.IsEnterpriseDataSource)
                {
                    return true;
                }

                // A SQLite data source that is not flagged as enterprise still counts as
                // enterprise when the data source license is active.
                return ConnectionManager.DataSource.DataSourceType == DataSourceType.SQLite && LicenseManager.IsDataSourceLicensed;
            }
        }

        public static bool IsHub
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }

                // The null check is done here, but the answer comes from the hub manager's own
                // idea of the current data source.
                return DaldevelHubDataSourceManager.IsCurrentDataSource;
            }
        }

        public static bool IsHubPersonal
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }

                return DaldevelHubPersonalDataSourceManager.IsCurrentDataSource;
            }
        }

        /// <summary>
        /// Return true if the current data source is a readonly data source
        /// </summary>
        public static bool IsReadOnly
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                {
                    return false;
                }

                return ConnectionManager.DataSource.IsReadOnly;
            }
        }

        /// <summary>
        /// Return value stating if the connections are loaded and ready to use
        /// </summary>
        public static bool IsReady
        {
            get
            {
                return ConnectionManager.IsReady;
            }
        }

        /// <summary>
        /// Return value stating if the connections are loaded and ready to use or in offline mode
        /// </summary>
        public static bool IsReadyOrOffline
        {
            get
            {
                return IsReady || OfflineManager.IsOffline;
            }
        }

        /// <summary>
        /// Return true if the data source is wayk connection data source
        /// </summary>
        public static bool IsWaykConnectionDataSource
        {
            get { return DataSource is WaykConnectionDataSource; }
        }

        /// <summary>
        /// Return if the data source is SQLite
        /// </summary>
        public static bool IsSQLite
        {
            get
            {
                if (ConnectionManager.DataSource == null)
                    return false;

                return (ConnectionManager.DataSource.DataSourceType == DataSourceType.SQLite);
            }
        }

        /// <summary>
        /// Returns value to indicate if the connection list and credential repository must be merge
        /// based on the rules defined in settings
        /// </summary>
        public static bool MergeCredentials
        {
            get
            {
                // The current UI engine is dereferenced without a null check, so an engine must
                // exist when this is read.
                var engine = EngineCurrencyManager.CurrentUIEngine;

                var dataSource = engine.DataSource;

                // The data source setting enables merging only when the data source supports
                // security; otherwise the local option or the global policy can still turn it on.
                if (dataSource != null && engine.DataSourceSettings.LoadCredentialsInSessions && dataSource.Security.IsSupported)
                {
                    return true;
                }

                return OptionManager.Options.LoadCredentialsInSessions || PolicyManager.Policy.EnableMergeCredentialListWithSessions;
            }
        }

        /// <summary>
        /// Returns value to indicate if the connection list and session tool list must be merge
        /// based on the rules defined in settings
        /// </summary>
        public static bool MergeSessionTools
        {
            get
            {
                var engine = EngineCurrencyManager.CurrentUIEngine;

                // Unlike MergeCredentials, the data source setting here does not also need
                // security support.
                if (engine.DataSource != null && engine.DataSourceSettings.LoadSessionToolInSessions)
                {
                    return true;
                }
                
                return OptionManager.Options.LoadSessionToolInSessions || PolicyManager.Policy.EnableMergeSessionToolListWithSessions;
            }
        }

        /// <summary>
        /// Return a value setting in the application to stay disconnected when opening a session
        /// </summary>
        public static Boolean StayDisconnected { get; set; }


        /// <summary>
        /// Return the data source user settings.
        /// </summary>
        public static DataSourceUserSettings UserSettings
        {
            get
            {
                // With security support and a custom security object, the user settings come from
                // that object; in every other case they come from the data source itself.
                if (ConnectionManager.DataSource.Security.IsSupported)
                {
                    return SecurityManager.CustomSecurity == null ? ConnectionManager.DataSource.UserSettings : SecurityManager.CustomSecurity.UserSettings;
                }

                return ConnectionManager.DataSource.UserSettings;
            }
        }

        /// <summary>
        /// Null credentials are ignored; duplicates by data source id are not checked.
        /// </summary>
        public static void AddPowerShellCredentials(DataSourcePowerShellCredentials credentials)
        {
            if (credentials == null)
                return;

            DataSourceManager.powerShellCredentials.Add(credentials);
        }

        public static void AddSessionState(DataSourceSessionState state)
        {
            if (state == null)
                return;

            // If a state already exists for the id, it is kept in the list and MapObjectUtils.Map
            // is called with the incoming state and the stored one; the incoming object itself is
            // not added.
            DataSourceSessionState front = FindSessionState(state.DataSourceId);
            if (front == null)
            {
                DataSourceManager.states.Add(state);
                return;
            }

            Daldevel.Utils.MapObjectUtils.Map(state, front);
        }

        /// <summary>
        /// Check if the user asked for no data source password on the data source
        /// </summary>
        public static bool CanSaveDataSourcePassword(BaseConnectionDataSource dataSource)
        {
            // Returns true when the data source or its engine is missing, so saving is allowed
            // unless loaded settings forbid it.
            if (dataSource?.Engine == null)
            {
                return true;
            }

            return !dataSource.Engine.DataSourceSettings.DisableDataSourcePassword;
        }

        public static DataSourceSettings CreateNewDataSourceSettings()
        {
            var res = new DataSourceSettings();
            InitializeDataSourceSettings(res);
            return res;
        }

        /// <summary>
        /// Compares with Guid.ToString(), which produces lowercase hex, and the match is
        /// case-sensitive; an uppercase id string will not match here but will in
        /// FindDataSourceByDataSourceID.
        /// </summary>
        public static BaseConnectionDataSource FindDataSource(string id)
        {
            if (DataSources.IsNullOrEmpty())
                return null;

            foreach (BaseConnectionDataSource ds in DataSources)
            {
                if (ds.ID.ToString() == id)
                    return ds;
            }

            return null;
        }

        public static BaseConnectionDataSource FindDataSource(Guid id, bool checkForDatabaseID = false)
        {
            // The selected data source is checked first, so it is found even when it is not in the
            // configured list.
            if (ConnectionManager.DataSource != null)
            {
                if (ConnectionManager.DataSource.ID == id)
                {
                    return ConnectionManager.DataSource;
                }
            }
            
            if (DataSources.IsNullOrEmpty())
            {
                return null;
            }

            foreach (BaseConnectionDataSource ds in DataSources)
            {
                if (ds.ID == id)
                {
                    return ds;
                }
            }

            // Only as a last resort is the Guid, in string form, tried as a DBID, which also
            // matches on ID again through FindDataSourceByDBID.
            if (checkForDatabaseID)
            {
                return FindDataSourceByDBID(id.ToString());
            }

            return null;
        }

        public static BaseConnectionDataSource FindDataSourceByDataSourceID(string dataSourceID)
        {
            if (string.IsNullOrEmpty(dataSourceID))
            {
                return null;
            }

            foreach (BaseConnectionDataSource ds in DataSources)
            {
                if (string.Equals(ds.ID.ToString(), dataSourceID, StringComparison.InvariantCultureIgnoreCase))
                {
                    return ds;
                }
            }
            
            return null;
        }

        public static BaseConnectionDataSource FindDataSourceByDBID(string dbid)
        {
            if (string.IsNullOrEmpty(dbid))
            {
                return null;
            }

            // Returns the first data source in list order whose DBID or ID string matches without
            // regard to case; a DBID match and an ID match on different data sources are not
            // ranked against each other.
            foreach (BaseConnectionDataSource ds in DataSources)
            {
                if (string.Equals(ds.DBID, dbid, StringComparison.InvariantCultureIgnoreCase))
                {
                    return ds;
                }
                else if (string.Equals(ds.ID.ToString(), dbid, StringComparison.InvariantCultureIgnoreCase))
                {
                    return ds;
                }
            }

            return null;

        }

        /// <summary>
        /// In the data source dbid could be the old dbid but we need the dsid
        /// </summary>
        public static string FindDataSourceIDByDBID(string dbid)
        {
            // The selected data source must be set, since its DBID is read without a null check; a
            // match returns the selected id directly.
            if (string.Equals(ConnectionManager.DataSource.DBID, dbid, StringComparison.InvariantCultureIgnoreCase))
            {
                return ConnectionManager.DataSourceID;
            }

            var ds = FindDataSourceByDBID(dbid);

            // When no data source matches, the input is returned unchanged, so a DBID of "X" with
            // no match gives back "X" as though it were an id.
            if (ds == null)
            {
                return dbid;
            }

            return ds.ID.ToString();
        }

        /// <summary>
        /// Only legacy dashboard open would use this
        /// </summary>
        public static BaseConnectionDataSource[] FindDataSourcesByDBID(string dbid)
        {
            if (string.IsNullOrEmpty(dbid))
            {
                return null;
            }

            var dataSource = new List<BaseConnectionDataSource>();

            // Collects every match, not just the first; the continue statements make sure a data
            // source whose DBID and ID both match is added only once.
            foreach (BaseConnectionDataSource ds in DataSources)
            {
                if (string.Equals(ds.DBID, dbid, StringComparison.InvariantCultureIgnoreCase))
                {
                    dataSource.Add(ds);
                    continue;
                }

                if (string.Equals(ds.ID.ToString(), dbid, StringComparison.InvariantCultureIgnoreCase))
                {
                    dataSource.Add(ds);
                    continue;
                }
            }

            return dataSource.ToArray();
        }

        public static DataSourcePowerShellCredentials FindPowerShellCredentials(string dataSourceId)
        {
            // Matching uses an exact string comparison, so the id's case must match how it was
            // stored.
            return DataSourceManager.powerShellCredentials.Find((credentials) => { return credentials.DataSourceId == dataSourceId; });
        }

        /// <summary>
        /// In private mode return the PrivateDataSource
        /// </summary>
        public static BaseConnectionDataSource GetCurrentDataSource()
        {
            // In private mode the private data source is used instead of the selected one; each
            // Resolve* method below goes through this.
            return !PrivateConnectionManager.IsCurrent ? ConnectionManager.DataSource : PrivateConnectionManager.PrivateDataSource;
        }

        /// <summary>
        /// Return the default data source, or the first one when none is marked as default
        /// </summary>
        public static BaseConnectionDataSource GetDefaultDataSource()
        {
            if (DataSources.IsNullOrEmpty()) return null;

            foreach (BaseConnectionDataSource curDataSource in DataSources)
            {
                if (curDataSource.IsDefault) return curDataSource;
            }

            // When no data source is marked default, the first in the list is returned; an empty
            // or null list returns null.
            return DataSources[0];
        }

        public static bool IsDatabaseUpgradeRequired(BaseConnectionDataSource dataSource)
        {
            // Null-safe: a missing data source or upgrader counts as no upgrade required.
            return dataSource?.Upgrader?.IsUpgradeRequired == true;
        }

        public static bool IsDataSourceOnline(BaseConnectionDataSource dataSource)
        {
            // The using scope times the whole check, including the ping.
            using (DebugStopwatchManager.Create())
            {
                // Data sources that cannot be pinged are treated as online; only a failed ping
                // returns false.
                if (dataSource.SupportPingOnline)
                {
                    if (!dataSource.PingOnline(false))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        public static bool IsWebUISupported(SecurityManagementOpenMode mode)
        {
            if (ConnectionManager.DataSource == null)
            {
                return false;
            }

            return ConnectionManager.DataSource.Security.IsWebUISupported(mode);
        }

        public static void MigrateDataSources(SortableBindingList<BaseConnectionDataSource> dataSources)
        {
            if (dataSources == null || dataSources.Count == 0)
            {
                return;
            }

            // Ids are fixed before the per-item loop, so later steps see the final Guids.
            FixupDataSourceId(dataSources);

            foreach (var ds in dataSources)
            {
                // A data source that names an online backup but has no backup type gets the type
                // from the online backup descriptor.
                if (!string.IsNullOrEmpty(ds.OnlineBackupDataSourceName) && ds.BackupConnectionType == BackupConnectionType.None)
                {
                    ds.BackupConnectionType = BackupManager.OnlineBackupDescriptor.BackupConnectionType;
                }

                if (!(ds is DaldevelOnlineDriveConnectionDataSource))
                {
                    MigrateDataSourcePlatformSpecific(ds);
                }
            }
        }

        public static void ProcessDataSourceSettingsPolicies(ConnectionEngine engine, bool doMyAccountSettingsMigration)
        {
            bool hasOptionChanged = false;

            if (doMyAccountSettingsMigration)
            {
                MyAccountSettingsManager.DoDataSourceSettingsMyAccountSettingsMigration();
            }

            // Both the startup update check and auto update are changed together, and only when
            // the check is still on, so an option that is already off is not touched again.
            if (engine.DataSourceSettings.DisableAutoUpdate && OptionManager.Options.CheckForUpdateAtStartup)
            {
                OptionManager.Options.CheckForUpdateAtStartup = false;
                OptionManager.Options.DisableAutoUpdate = true;
                hasOptionChanged = true;
            }

            if (engine.DataSourceSettings.DisableStackTrace && !OptionManager.Options.DisableStackTrace)
            {
                OptionManager.Options.DisableStackTrace = true;
                hasOptionChanged = true;
            }

            // Options are written once at the end, and only if a policy actually changed one.
            if (hasOptionChanged)
            {
                OptionManager.SaveOptions(false);
            }
        }

        /// <summary>
        /// Show the system message in a dialog
        /// </summary>
        /// <param name="engine"></param>
        public static void ProcessDataSourceSystemMessage(ConnectionEngine engine)
        {
            if (engine == null)
            {
                return;
            }

            if (!engine.IsDataSourceSettingsLoaded)
            {
                return;
            }

            var dataSourceSettings = engine.DataSourceSettings;

            // An empty message removes any stored "ignore" entry for this database, so a later
            // message is shown even if its text matches one the user dismissed before.
            if (string.IsNullOrEmpty(dataSourceSettings.SystemMessage))
            {
                RemoveIgnoreSystemMessage(engine);
                return;
            }

            // The same message as the one last recorded for this data source is not shown again
            // during the session.
            if (dataSourceSettings.SystemMessage == engine.DataSource.LastSystemMessage)
            {
                return;
            }

            if (PowerShellManager.IsPowerShell || ApplicationManager.IsLauncher)
            {
                return;
            }

            // Only the hash of the dismissed message is stored, and it is compared with the hash
            // of the current text, so any change in the text shows it again.
            var messageHash = UnsafeEncryptionUtils.CreateSHAHash(dataSourceSettings.SystemMessage);
            var ignoredSystemMessageInfo = FindIgnoredSystemMessageInfo(dataSourceSettings, dataSourceSettings.DBID, true);

            if (ignoredSystemMessageInfo != null && ignoredSystemMessageInfo.Message == messageHash)
            {
                return;
            }

            // The dialog runs through ThreadManager; if the user picks "don't show again", the
            // hash is recorded in the ignore list, which is created on demand, and the option
            // extension is saved.
            ThreadManager.Invoke(() =>
            {
                if (!ShowSystemMessage(dataSourceSettings.SystemMessage))
                {
                    return;
                }

                ignoredSystemMessageInfo = FindIgnoredSystemMessageInfo(dataSourceSettings, dataSourceSettings.DBID, false);
                ignoredSystemMessageInfo.Message = messageHash;

                OptionManager.SaveOptionExtension();

            }, false);

            // Recorded whether or not the user chose to ignore the message, so the session check
            // above stops it from being shown again.
            engine.DataSource.LastSystemMessage = dataSourceSettings.SystemMessage ?? string.Empty;
        }

        public static void RemovePowerShellCredentials(string dataSourceId)
        {
            var credentials = FindPowerShellCredentials(dataSourceId);
            if (credentials == null)
                return;
            // Removes only the first entry found for the id.
            DataSourceManager.powerShellCredentials.Remove(credentials);
        }

        public static void RemoveSessionState(string dataSourceId)
        {
            DataSourceSessionState state = FindSessionState(dataSourceId);
            if (state == null)
                return;
            DataSourceManager.states.Remove(state);
        }

        public static string ResolvePassword(string value)
        {
            // Every resolve call needs a current data source; GetCurrentDataSource can return null
            // and is not checked.
            return GetCurrentDataSource().ResolvePassword(value);
        }

        public static string ResolvePasswordHistory(Connection connection, PasswordHistory passwordHistory)
        {
            return GetCurrentDataSource().ResolvePasswordHistory(connection, passwordHistory);
        }

        public static void ResolvePasswords(Connection connection)
        {
            GetCurrentDataSource().ResolvePasswords(connection);
        }

        public static void ResolvePasswords(Connection connection, AttachmentItem attachment)
        {
            GetCurrentDataSource().ResolvePasswords(connection, attachment);
        }

        public static string ResolveSensitive(string sensitiveValue)
        {
            return GetCurrentDataSource().ResolveSensitive(sensitiveValue);
        }

        public static string ResolveSensitiveHistory(Connection connection, PasswordHistory passwordHistory)
        {
            return GetCurrentDataSource().ResolveSensitiveHistory(connection, passwordHistory);
        }

        public static void ResolveSensitives(Connection connection)
        {
            GetCurrentDataSource().ResolveSensitives(connection);
        }

        public static void SaveDataSourceSettings(BaseConnectionDataSource dataSource, DataSourceSettings newDataSourceSettings)
        {
            // After saving, the connection manager reloads the settings, so the policy and message
            // handling see the new values.
            dataSource.SaveDataSourceSettings(newDataSourceSettings);

            ConnectionManager.RefreshDataSourceSettings(null);
        }

        public static void SaveUserSettings()
        {
            // With security support and a custom security object, user settings are serialized to
            // XML and saved through the data source's security and the offline store; in every
            // other case they go into the local options files.
            if (ConnectionManager.DataSource.Security.IsSupported && SecurityManager.CustomSecurity != null)
            {
                SecurityManager.CustomSecurity.SetUserSettings(SecurityManager.CustomSecurity.UserSettings.ToXml());
                ConnectionManager.DataSource.Security.SaveUserSettings();
                OfflineManager.Save(ConnectionManager.DataSource);

                return;
            }

            OptionManager.SaveOptions(true);
            OptionManager.SaveOptionsSensitive();
        }

        public static bool SelectDataSource(Guid dataSourceID)
        {
            // Only data sources from the configured list can be selected; an unknown id returns
            // false and leaves the selection unchanged.
            foreach (BaseConnectionDataSource ds in DataSources)
            {
                if (ds.ID == dataSourceID)
                {
                    ConnectionManager.DataSource = ds;
                    return true;
                }
            }

            return false;
        }

        public static bool UpgradeDatabase(BaseConnectionDataSource dataSource)
        {
            // A null argument means the selected data source; that one must then be set.
            if (dataSource == null)
            {
                dataSource = ConnectionManager.DataSource;
            }

            // Private vault mode skips the upgrade and reports success.
            if (dataSource.PrivateVaultMode)
            {
                return true;
            }

            if (!IsDatabaseUpgradeRequired(dataSource))
            {
                return true;
            }

            return dataSource.Upgrader.Upgrade(false);
        }

        /// <summary>
        /// With allowEmpty true, a missing entry returns null; with false, an entry for dbID is
        /// created, added to the ignore list and returned, so the caller always gets one. Both
        /// callers pass the settings' own DBID as dbID, so the two comparisons test the same value.
        /// </summary>
        private static IgnoredSystemMessageInfo FindIgnoredSystemMessageInfo(DataSourceSettings dataSourceSettings, string dbID, bool allowEmpty)
        {
            foreach (var item in OptionManager.OptionExtension.IgnoredSystemMessageList)
            {
                if (item.DBID != dataSourceSettings.DBID)
                {
                    continue;
                }

                if (item.DBID == dbID)
                {
                    return item;
                }
            }

            if (allowEmpty)
            {
                return null;
            }

            var res = new IgnoredSystemMessageInfo(dbID);
            OptionManager.OptionExtension.IgnoredSystemMessageList.Add(res);

            return res;
        }

        private static DataSourceSessionState FindSessionState(string dataSourceId)
        {
            // The id is uppercased before matching, so it must not be null; stored states match
            // only if their DataSourceId is already uppercase.
            dataSourceId = dataSourceId.ToUpperInvariant();
            return states.Find((state) => { return state.DataSourceId == dataSourceId; });
        }

        private static void FixupDataSourceId(SortableBindingList<BaseConnectionDataSource> dataSources)
        {
            var dsIDDuplicate = new List<String>();
            bool needFixup = false;
            foreach (var ds in dataSources)
            {
                var curDs = ds;
                // Stops at the first repeated ID; for example, with IDs A, B, A the third item
                // triggers the fixup.
                if (dsIDDuplicate.Exists((s) => { return s == curDs.ID.ToString(); }))
                {
                    needFixup = true;
                    break;
                }

                dsIDDuplicate.Add(curDs.ID.ToString());
            }

            if (needFixup)
            {
                LogManager.LogInfo("Data source guid duplicate, modifying the id");
                // Every data source gets a new Guid, not just the repeated ones, so IDs A, B, A
                // become three new values.
                foreach (var ds in dataSources)
                {
                    ds.ID = Guid.NewGuid();
                }
            }
        }

        private static void InitializeDataSourceSettings(DataSourceSettings settings)
        {
            if (settings == null)
                return;

            var provider = DefaultSecurityProvider.ProviderName;
            settings.SecurityProviderName = provider;

            // The new DBID is an uppercase Guid string, matching the uppercase form
            // FindSessionState compares against.
            settings.DBID = Guid.NewGuid().ToString().ToUpperInvariant();
        }

        private static void RemoveIgnoreSystemMessage(ConnectionEngine engine)
        {
            if (engine == null)
            {
                return;
            }

            if (!engine.IsDataSourceSettingsLoaded)
            {
                return;
            }

            // Looks up without creating an entry; if none exists there is nothing to remove.
            var ignoreSystemMsgInfo = FindIgnoredSystemMessageInfo(engine.DataSourceSettings, engine.DataSourceSettings.DBID, true);
            if (ignoreSystemMsgInfo == null)
            {
                return;
            }

            OptionManager.OptionExtension.IgnoredSystemMessageList.Remove(ignoreSystemMsgInfo);
        }

        /// <summary>
        /// Returns false and makes no change to the data source; MigrateDataSources calls it for
        /// every data source except online drive ones.
        /// </summary>
        private static bool MigrateDataSourcePlatformSpecific(BaseConnectionDataSource dataSource)
        {
            return false;
        }

        private static void SetDataSourceAndRepositoryChangingState()
        {
        }

        /// <summary>
        /// Returns the dialog's "don't show again" choice, so true means the caller should record
        /// the message as ignored.
        /// </summary>
        private static bool ShowSystemMessage(string systemMessage)
        {
            return UIService.ShowSystemMessage(systemMessage).DontShowMessageAgain;
        }
    }
}
