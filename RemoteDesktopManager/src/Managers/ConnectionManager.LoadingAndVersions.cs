/*
 * Reloads the connection list of a data source into its engine and keeps that list current
 * afterwards. LoadConnections decides whether the data source changed, handles offline mode, and
 * checks for security or cache-version changes before loading from the offline cache and then from
 * the data source. Its finally block runs on every exit path: it filters the result by security,
 * rebuilds the engine list, replays offline edits and restarts the refresh timer. The private
 * helpers cover the refresh poll, save logging, user-name formatting, expansion of multi-group
 * entries and the minimal/maximal version checks that can block a load. All of them share the
 * static state refreshTimer, firstLoad, IsReady, LoadedDataSourceID and Loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Timer = System.Timers.Timer;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ConnectionManager
    {
        #region Public

        /// <summary>
        /// Written at the end of a load only when IsReady is still true, and replaced by a fresh
        /// random GUID whenever a load must be forced to treat the data source as new.
        /// </summary>
        public static Guid LoadedDataSourceID { get; set; }

        /// <summary>
        /// True only while LoadConnections runs; the finally block resets it, even after an early
        /// return or an exception.
        /// </summary>
        public static bool Loading { get; private set; }

        /// <summary>
        /// A new random GUID does not equal the previously loaded data source ID, so the next load
        /// sees that ID as different.
        /// </summary>
        public static void ClearLoadedDataSource()
        {
            ConnectionManager.LoadedDataSourceID = Guid.NewGuid();
        }

        /// <summary>
        /// Returns true when the caller should treat the connection list as changed. Early returns,
        /// caught errors and normal completion all pass through the finally block, which rebuilds
        /// the filtered list and decides IsReady.
        /// </summary>
        public static bool LoadConnections(BaseConnectionDataSource dataSource)
        {
            ConnectionEngine engine = dataSource.Engine;

            // The debug marker is written only when the engine being loaded is the one the UI
            // currently shows.
            if (engine == EngineCurrencyManager.CurrentUIEngine)
            {
                LogManager.LogDebug(ProfileService.CLEAR, DebugLevel.Delta);
            }

            // The stopwatch is disposed when the method exits, so the timing includes the finally
            // block.
            using var _ = DebugStopwatchManager.Create("LoadConnections " + GetLoadConnectionsDetailText(engine), true, ProfilerLevel.Medium);
            
            // The timer stays off for the whole load. Only StartRefreshTimer, near the end of the
            // finally block, turns it back on, and only when IsReady holds, so a failed load
            // leaves auto refresh stopped.
            refreshTimer.Enabled = false;
            // Declared outside the try so that the finally block can replay the edits. The value
            // stays null unless a reload happens, and SyncOfflineEdits then does nothing.
            List<OfflineChange> offlineEdits = null;
            bool hasDataSourceChanged = false;
            ConnectionManager.Loading = true;
            try
            {
                // Settings from a previous data source are cleared before anything below reads
                // them.
                hasDataSourceChanged = !IsLoadedDataSource(dataSource);
                if (hasDataSourceChanged)
                {
                    engine.ClearDataSourceSettings();
                }
                
                // Returns early, but the finally block still filters the list and refreshes the
                // UI.
                if (CheckPromptForOfflineMode(engine))
                {
                    return hasDataSourceChanged;
                }

                if (OfflineManager.IsOffline)
                {
                    // Offline example: if the engine is empty, or a different data source is
                    // chosen after the first load, the engine is fully reset and reloaded from the
                    // offline cache. Otherwise the current list is kept, only prepared, and false
                    // reports no change.
                    if (engine.InternalConnectionList.Count == 0 || (!firstLoad && hasDataSourceChanged))
                    {
                        engine.Reset(true, true, true);
                        ClearLoadedDataSource();
                        return LoadConnectionsFromOffline(engine, true);
                    }
                    dataSource.Offline.PrepareConnections(engine.InternalConnectionList.List);
                    return false;
                }

                DoStartupDelay();

                // A non-incremental load is needed when the source changed, cannot cache
                // intelligently, or reports the minimum version. Engine data is dropped only when
                // ClearOfflineOnLoad is set, and sync types are kept in private vault mode.
                if (hasDataSourceChanged || !dataSource.SupportIntelligentCaching
                    || dataSource.VersionEqual(BaseConnectionDataSource.MinVersion))
                {
                    if (dataSource.Offline.ClearOfflineOnLoad)
                    {
                        engine.Reset(true, true, false);
                        if (!dataSource.PrivateVaultMode)
                        {
                            SyncTypeManager.Clear();
                        }
                    }
                }

                // Starts as true and becomes false only when neither the source nor the cache
                // version changed; the overrides can turn it back on.
                bool hasChanged = true;
                bool hasOfflineEditsChanged = false;
                bool hasSecurityChanged = ConnectionManager.HasSecurityChanged(dataSource);
                // Turns auto refresh back on after RefreshTimerOnTick may have disabled it because
                // a poll failed.
                dataSource.DisableAutoRefresh = false;

                // This offline flag belongs to the data source itself, separate from
                // OfflineManager.IsOffline checked above; in this case the offline cache is loaded
                // and a change is always reported.
                if (dataSource.IsOffline)
                {
                    LoadConnectionsFromOffline(engine, true);
                    return true;
                }

                if (dataSource.UserCancelled)
                {
                    return false;
                }

                // A security change forces a reload even when the cache version itself is
                // unchanged.
                bool hasCacheVersionChanged = HasChanged(dataSource) || hasSecurityChanged;

                LogManager.LogDebug(DebugStopwatchManager.IndentMessage($"Reload: {hasDataSourceChanged} - HasSecurityChanged: {hasSecurityChanged} - HasChanged: {hasCacheVersionChanged}"), DebugLevel.Delta);

                // Example: the same data source, an unchanged cache and no security change skip
                // this block. hasChanged becomes false, so the result then depends only on
                // LoadConnectionOverrides.
                if (hasDataSourceChanged || hasCacheVersionChanged)
                {
                    // Pending offline edits are captured before any cache reset below so they can
                    // be replayed after the list is rebuilt in the finally block.
                    offlineEdits = GetOfflineEdits(engine);
                    hasOfflineEditsChanged = !ArrayUtils.IsNullOrEmpty(offlineEdits);

                    // On an advanced source that clears offline data on load, a security change
                    // wipes the security context (outside private vault mode), the offline store
                    // and the engine before reloading.
                    if (hasSecurityChanged && dataSource.IsAdvancedDataSource && dataSource.Offline.ClearOfflineOnLoad)
                    {
                        if (!dataSource.PrivateVaultMode)
                        {
                            SecurityManager.ResetUserSecurityContextAndCaches();
                        }

                        OfflineManager.Reset(dataSource);
                        engine.Reset(true, true, true);
                    }

                    // The return value records whether a dialog was shown, so that only a shown
                    // dialog is hidden in the inner finally.
                    bool showWaitDialog = ShowFirstLoadWaitInProgress();
                    
                    try
                    {
                        // After a security change the user is reset and the offline cache is
                        // bypassed. Otherwise security and entries are first taken from the
                        // offline cache.
                        if (hasSecurityChanged)
                        {
                            engine.ResetUser();
                        }
                        else
                        {
                            // If the offline security loads but the settings reject this client
                            // (access refused or version out of range), the load stops with
                            // IsReady false.
                            if (OfflineManager.LoadSecurity(dataSource) && !ProcessDataSourceSettings(engine))
                            {
                                IsReady = false;

                                return hasDataSourceChanged;
                            }

                            // With nothing in the offline cache, the cache version is forced to
                            // changed, and the connection cache, security caches and offline store
                            // are reset so the data source is read in full.
                            if (!LoadConnectionsFromOffline(engine, false) //no offline connections available
                                && dataSource.Offline.ClearOfflineOnLoad)
                            {
                                hasCacheVersionChanged = true;

                                dataSource.ResetConnectionCache();

                                SecurityManager.ResetUserSecurityContextAndCaches();

                                OfflineManager.Reset(dataSource);
                            }
                        }
                        LoadConnectionsLogDebug(dataSource);
                        // Runs in both branches; hasCacheVersionChanged may have been forced to
                        // true just above.
                        LoadConnectionsFromDataSource(engine, hasCacheVersionChanged);
                    }
                    finally
                    {
                        // Hides the dialog even when loading throws or returns early.
                        if (showWaitDialog)
                        {
                            UIService.HideWaitProgress();
                        }
                    }
                }
                else
                {
                    hasChanged = false;
                }

                // Overrides can report a change even when the cache was unchanged.
                if (ConnectionManager.LoadConnectionOverrides(dataSource))
                {
                    hasChanged = true;
                }

                return hasChanged || hasOfflineEditsChanged;
            }
            catch (Exception ex)
            {
                // When the data source does not handle the error, it is logged and the load
                // reports no change.
                if (!dataSource.HandleLoadError(ex))
                {
                    LogManager.HandleException(ex);
                    return false;
                }

                IsReady &= !dataSource.UserCancelled || dataSource.IsLogged; //UserCancelled still allow IsReady if IsLogged : Login option with input on second datasource

                // A handled error reports a change when the source differs, the manager is no
                // longer ready, or the application is offline.
                return hasDataSourceChanged || !IsReady || OfflineManager.IsOffline;
            }
            finally
            {
                ConnectionManager.Loading = false;
                // IsReady is only ever lowered here. Example: a ready data source whose second
                // login was cancelled and that is not logged in sets IsReady to false, so
                // LoadedDataSourceID keeps its old value and the timer is not restarted.
                IsReady &= (dataSource.IsReady && (!dataSource.UserCancelled || dataSource.IsLogged));

                if (IsReady)
                {
                    ConnectionManager.LoadedDataSourceID = dataSource.ID;
                }

                RepositoryManager.InvokeRepositoryChanged(null);
                UIService.FrmMain?.RefreshRepositories();
                // The root master password is skipped for the none repository; the GUID's string
                // form is compared without regard to case.
                if (!string.Equals(engine.RepositoryID, RepositoryManager.NoneRepositoryID.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    RepositoryManager.CheckRootMasterPassword(dataSource);
                }

                // Filters run in order: protected groups are injected into the full content, then
                // security, role and data source filters are applied. Protected groups are then
                // extracted by comparing the full and filtered arrays before the filtered array
                // goes back into the engine list.
                if (engine.InternalConnectionList != null)
                {
                    Connection[] fullDataSourceContent = InjectProtectedGroups(engine);
                    Connection[] filteredSecurity = FilterSecurity(dataSource, fullDataSourceContent, OfflineManager.IsOffline);
                    filteredSecurity = SecurityRoleManager.FilterSecurity(filteredSecurity);
                    filteredSecurity = ApplyDataSourceFilters(dataSource, filteredSecurity);
                    
                    ExtractProtectedGroups(dataSource, fullDataSourceContent, filteredSecurity);
                    engine.Reset(false, false, false);
                    // Nothing is added when the filters leave a null or empty array.
                    if (!ArrayUtils.IsNullOrEmpty(filteredSecurity))
                    {
                        engine.InternalConnectionList.AddRange(filteredSecurity);
                    }
                    // Synchronizers are set from the final filtered list, not from the unfiltered
                    // content.
                    SyncTypeManager.SetSynchronizers(engine.InternalConnectionList.List);
                }

                // Edits are replayed only after the list has been rebuilt. A null list or a
                // manager that is not ready makes this a no-op.
                SyncOfflineEdits(offlineEdits);

                FavoriteManager.LoadFolders(dataSource);

                ReSortConnections();

                SecurityManager.ApplyDataSourceSettings(engine);

                // After the first call completes, the first-load wait dialog is no longer shown
                // and the offline reload rule above applies when the data source changes.
                firstLoad = false;

                DataSourceMessageManager.Refresh();

                // Offline data processing and the refresh timer start only after a successful
                // load.
                if (IsReady)
                {
                    OfflineManager.ProcessOfflineData();

                    StartRefreshTimer();
                }
            }
        }

        public static void LoadDataSourceSettingsFromOffline(ConnectionEngine engine)
        {
            // A null engine is ignored; otherwise settings come from the offline store.
            if (engine == null) return;
            engine.DataSourceSettings = OfflineManager.GetDataSourceSettings(engine);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Each tick disables the timer. The work delegate polls the cache ID; on failure it
        /// disables auto refresh and logs silently. The second delegate reads the captured result
        /// and, only after a successful poll, asks the main form to refresh its view on the UI
        /// thread.
        /// </summary>
        private static void RefreshTimerOnTick(object sender, EventArgs eventArgs)
        {
            refreshTimer.Enabled = false;
            bool result = false;

            ThreadManager.Execute(() =>
            {
                // Set after an earlier failed poll and cleared at the start of each
                // LoadConnections.
                if (DataSource.DisableAutoRefresh)
                {
                    return;
                }

                try
                {
                    // Only whether this call throws matters; its return value is not used.
                    DataSource.GetConnectionCacheID();
                    result = true;
                }
                catch (Exception ex)
                {
                    DataSource.DisableAutoRefresh = true;
                    LogManager.LogSilentErrorWithoutErrorHandling(ex);
                }
            }, () =>
            {
                if (!result)
                {
                    return;
                }

                ThreadManager.Invoke(() =>
                {
                    // Without a main form there is no view to refresh.
                    if (UIManager.FrmMain == null)
                    {
                        return;
                    }

                    ((IConnectionSource)UIManager.FrmMain).RefreshView(false);
                });
            });
        }

        /// <summary>
        /// Does not sort itself; it only flags the list as dirty. It does nothing during a batch or
        /// when the list is already dirty. The default engine is the one the UI currently shows.
        /// </summary>
        private static void ReSortConnections(ConnectionEngine engine = null)
        {
            engine = engine ?? EngineCurrencyManager.CurrentUIEngine;

            if (DataSource.IsInBatch || engine.InternalConnectionList.IsDirty)
            {
                return;
            }

            engine.InternalConnectionList.MarkAsDirty();
        }

        private static void StartRefreshTimer()
        {
            if (!DataSource.IsAutoRefreshSupported)
            {
                return;
            }

            // The interval has a floor of 30 seconds: a setting of 10 gives 30000 ms, while 120
            // gives 120000 ms.
            int refreshIntervalInSeconds = DataSource.AutoRefreshInterval < 30 ? 30 : DataSource.AutoRefreshInterval;

            ThreadManager.Invoke(() =>
            {
                try
                {
                    refreshTimer.Enabled = false;
                    refreshTimer.Interval = refreshIntervalInSeconds * 1000;
                    // Removing the handler before adding it keeps exactly one subscription,
                    // however many loads restart the timer.
                    refreshTimer.Elapsed -= RefreshTimerOnTick;
                    refreshTimer.Elapsed += RefreshTimerOnTick;
                    refreshTimer.Enabled = true;
                }
                catch (Exception ex)
                {
                    // Failures while configuring the timer are only written to the debug log.
                    LogManager.LogDebug(ex);
                }
            });
        }

        /// <summary>
        /// Replays queued offline edits once the manager is ready; the default engine is the
        /// current UI engine.
        /// </summary>
        private static void SyncOfflineEdits(List<OfflineChange> offlineEdits, ConnectionEngine engine = null)
        {
            engine = engine ?? EngineCurrencyManager.CurrentUIEngine;

            if (offlineEdits == null || !ConnectionManager.IsReady)
            {
                return;
            }
            try
            {
                OfflineManager.SyncOfflineChanges(offlineEdits);
            }
            catch (Exception ex)
            {
                // When the user cancels the login, the engine is reset, IsReady is cleared and a
                // new random ID marks the source as not loaded. Any other exception is rethrown
                // with its original stack.
                if (ErrorManager.IsException<UserCancelConnectionException>(ex))// : Normal if user Cancel second login for a dataSource that required direct dataSource login
                {
                    engine.Reset(true, true, true);
                    ConnectionManager.IsReady = false;
                    ConnectionManager.LoadedDataSourceID = Guid.NewGuid(); //reset dataSource
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the connection unchanged when no descriptor matches its type and subtype;
        /// otherwise the descriptor produces the connection used to connect.
        /// </summary>
        private static Connection TransformConnection(Connection connection)
        {
            ConnectionTypeDescriptor descriptor = ConnectionTypeManager.Find(connection.ConnectionType, connection.ConnectionSubType);

            if (descriptor == null)
            {
                return connection;
            }

            return descriptor.TransformBeforeConnect(connection);
        }

        /// <summary>
        /// Nothing returns before the MRU update and the backup. Every other result logs, updates
        /// MRU as needed and backs up the engine. All logs the edit, the password change and, if
        /// flagged, the permission change.
        /// </summary>
        private static void ProcessSaveResult(SaveConnectionLogResult result, Connection connection, ConnectionEngine engine = null)
        {
            engine = engine ?? EngineCurrencyManager.CurrentUIEngine;
            switch (result)
            {
                case SaveConnectionLogResult.Nothing:
                    return;
                case SaveConnectionLogResult.Add:
                    LogManager.LogConnectionAdded(connection);
                    break;
                case SaveConnectionLogResult.Edit:
                    LogManager.LogConnectionEdited(connection);

                    if (connection.PermissionChanged)
                    {
                        LogManager.LogConnectionPermissionsChanged(connection);
                    }
                    break;
                case SaveConnectionLogResult.Credential:
                    LogManager.LogConnectionPasswordChanged(connection);
                    break;
                case SaveConnectionLogResult.All:
                    LogManager.LogConnectionEdited(connection);
                    LogManager.LogConnectionPasswordChanged(connection);

                    if (connection.PermissionChanged)
                    {
                        LogManager.LogConnectionPermissionsChanged(connection);
                    }
                    break;
                default:
                    break;
            }

            // Example: a newly added entry with a CreationSource stays out of the MRU list, while
            // edits and adds without a source are always recorded.
            if (String.IsNullOrEmpty(connection.CreationSource) || result != SaveConnectionLogResult.Add)
            {
                MRUConnectionManager.Add(connection);
            }

            DoBackup(engine);
        }

        private static Connection[] PrepareOpenViaJump(Connection[] connectionList)
        {
            // Returns null when agent and jump are disabled in the data source settings, or when
            // the list is null or empty.
            if (EngineCurrencyManager.DataSourceEngine.DataSourceSettings.DisableRdmAgentAndJump) return null;
            if (ArrayUtils.IsNullOrEmpty(connectionList)) return null;

            // Takes the first entry with a jump configured and falls back to the first entry of
            // the list.
            Connection connection = connectionList.FirstOrDefault(c => c.Jump.JumpType != JumpType.None);
            if (connection == null)
            {
                //Favorite with Open Via Jump when Recursively are merged and lot of connection were we are not the owner, and Recursively is not set. 
                connection = connectionList.FirstOrDefault();
            }

            if (connection == null) return null;

            connection = connection.Clone(false, false);

            return null;
        }

        /// <summary>
        /// Only types whose descriptor declares private key support are prepared.
        /// </summary>
        private static void PreparePrivateKey(Connection connection)
        {
            ConnectionTypeDescriptor descriptor = ConnectionTypeManager.Find(connection);
            if (descriptor == null || !descriptor.SupportPrivateKey)
            {
                return;
            }

            descriptor.PreparePrivateKey(connection);
        }

        private static void PrepareUserNameFormat(Connection connection)
        {
            // RDP hosts joined to Azure AD are always formatted this way, whatever UserNameFormat
            // says.
            if (connection.ConnectionType == ConnectionType.RDP && connection.RDP.IsAzureADHost)
            {
                FormatAzureADUsername(connection);
                return;
            }

            if (connection.UserNameFormat == ConnectionUserNameFormat.NoConversion)
            {
                return;
            }

            // For multi-user login macros, each password list item with a user is converted using
            // its own domain, with an empty email and UPN.
            if (connection.ConnectionType == ConnectionType.Macro
                && connection.Credentials != null
                && connection.Credentials.CredentialType == CredentialResolverConnectionType.MultiUserLogin)
            {
                if (connection.Credentials.PasswordList == null)
                {
                    return;
                }

                foreach (PasswordListItem item in connection.Credentials.PasswordList)
                {
                    if (!String.IsNullOrEmpty(item.User))
                    {
                        item.User = DomainManager.ReplaceDomain(item.User, item.Domain, String.Empty, String.Empty, connection.UserNameFormat);
                    }
                }
                return;
            }

            string user = connection.HostUserName;
            if (String.IsNullOrEmpty(user))
            {
                return;
            }

            // Other entries convert the host user name using the host domain together with the
            // associated email and UPN from the meta information.
            connection.HostUserName = DomainManager.ReplaceDomain(user, connection.HostDomain, connection.MetaInformation.AssociatedEmail, connection.MetaInformation.UPN, connection.UserNameFormat);
        }

        /// <summary>
        /// Returns null for null or empty input and skips null entries. An entry in several groups
        /// that is not a shared template is copied once per allowed group, with GroupMain set on
        /// each copy. Group entries sharing a Group path are then reduced to the most recently
        /// updated one.
        /// </summary>
        private static Connection[] ProcessMultiGroups(IEnumerable<Connection> connectionList)
        {
            if (connectionList == null)
            {
                return null;
            }

            Connection[] loadedConnectionArray = connectionList.ToArray();

            if (!loadedConnectionArray.Any())
            {
                return null;
            }

            var result = new List<Connection>();

            // Collects group entries whose intelligent cache action is Load; IsGroupAllowed checks
            // each target group against them.
            var offlineList = loadedConnectionArray.Where(c => Connections != null && c.ConnectionType == ConnectionType.Group && c.IntelligentCacheAction == IntelligentCacheAction.Load).ToList();

            foreach (Connection connection in loadedConnectionArray)
            {
                if (connection == null)
                {
                    continue;
                }

                if (connection.Groups.Length > 1 && !connection.SharedTemplate)
                {
                    var copyParameters = new ConnectionCopyParameters { ResetGroupName = true };
                    foreach (var group in connection.Groups)
                    {
                        //When multiple groups we could end up with a misconfiguration that could impact the offline cache and performance
                        if (IsGroupAllowed(group, offlineList))
                        {
                            Connection multiGroupConnection = connection.Copy(copyParameters);
                            multiGroupConnection.GroupMain = group;     // a simple assignment of the Group property may sometimes not work
                            result.Add(multiGroupConnection);
                        }
                    }
                }
                else
                {
                    result.Add(connection);
                }
            }

            

            // Example: two group entries with the same Group, updated at 09:00 and 10:00, are
            // ordered newest first; Skip(1) marks the 09:00 one for removal.
            var duplicateGroups = result
                .Where(c => c.ConnectionType == ConnectionType.Group && !c.SharedTemplate)
                .GroupBy(c => c.Group)
                .Select(g => g.OrderByDescending(c => c.UpdateDateTime).Skip(1))
                .SelectMany(x => x.ToArray())
                .ToList();

            if (duplicateGroups.Count > 0)
            {
                if (OptionManager.Options.IsDebugLevel(DebugLevel.Dev))
                {
                    duplicateGroups.ForEach(c => LogManager.LogDebug($"Duplicate group {c.Name}({c.GroupDetails.GroupType}) [{c.ID}]", DebugLevel.Dev));
                }

                duplicateGroups.ForEach(h => result.Remove(h));
            }

            return result.ToArray();
        }

        /// <summary>
        /// The list is marked dirty only when something was actually removed.
        /// </summary>
        private static void RemoveConnectionsInGroup(Connection connectionGroup, InternalConnectionList result, bool dispose = false)
        {
            if (ConnectionManager.RemoveConnectionsInGroup(connectionGroup, result.List, dispose))
            {
                result.MarkAsDirty();
            }
        }

        /// <summary>
        /// Acts only while offline and when offline edits are allowed. Inserted entries keep their
        /// Insert action; others are stamped with the Windows user and local time and marked as
        /// updates.
        /// </summary>
        private static void SaveOfflineEdit(ConnectionEngine engine, Connection connection, bool refreshTree)
        {
            if (!OfflineManager.IsOffline)
            {
                return;
            }

            if (OfflineManager.AllowOfflineEdit)
            {
                if (connection.OfflineAction != OfflineAction.Insert)
                {
                    connection.UpdatedBy = SecurityManager.CurrentWindowsUserName;
                    connection.UpdateDateTime = DateTime.Now;
                    connection.OfflineAction = OfflineAction.Update;
                }
                OfflineManager.SyncWithOffline(connection, engine.DataSource);

                OpenedConnectionManager.UpdateConnectionInfo(connection);

                // The list is reloaded from the offline cache unless a private vault other than
                // the public one is current.
                if (!PrivateConnectionManager.IsCurrent || engine.DataSource.PrivateVaultConnectionTypeResolved == PrivateVaultConnectionType.PublicVault)
                {
                    LoadConnectionsFromOffline(engine, true);
                }

                if (refreshTree)
                {
                    UIService.FrmMain.LoadAllConnectionView();
                }
            }
        }

        /// <summary>
        /// Local data sources never show the dialog. Otherwise it is shown only on the first load,
        /// and the return value tells the caller whether to hide it.
        /// </summary>
        private static bool ShowFirstLoadWaitInProgress()
        {
            if (DataSource.DataSourceType == DataSourceType.Local)
            {
                return false;
            }

            bool showWaitDialog = false;
            if (firstLoad)
            {
                showWaitDialog = true;
                UIService.ShowWaitProgress(String.Format(MsgResources.LoadingSessionsFromDataSourceX, DataSource.Name), 1000);
            }
            return showWaitDialog;
        }

        private static void LaunchCustomDownload(bool hasCustomDownloadPath, string customDownloadPath)
        {
            if (!hasCustomDownloadPath)
            {
                return;
            }

            try
            {
                // UseShellExecute makes the path open with its default shell handler, so a link or
                // an installer file can be given.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(customDownloadPath) { UseShellExecute = true });
            }
            catch
            {

            }
        }

        /// <summary>
        /// Passes (true) when there is no data source, the prompt is unsupported, or the configured
        /// maximal version is invalid. Example: client 2.1 with a maximum of 2.0 runs the version
        /// actions and passes only for an administrator when the data source allows it.
        /// </summary>
        private static bool ValidateMaximalVersion(ConnectionEngine engine)
        {
            if (engine?.DataSource == null)
            {
                return true;
            }

            if (!engine.DataSource.IsConfigureVersionManagementPromptSupported)
            {
                return true;
            }

            string rdmMaximalVersion = engine.DataSourceSettings.RDMMaximalVersionLinux;
            if (!VersionUtils.IsValid(rdmMaximalVersion))
            {
                return true;
            }

            string messageConfiguration = engine.DataSourceSettings.MaximalLinuxVersionMessage;
            if (!String.IsNullOrEmpty(rdmMaximalVersion) && new Version(SystemService.AssemblyVersion) > new Version(rdmMaximalVersion))
            {
                // A configured message gets the contact-your-administrator text appended;
                // otherwise a default message names the maximal version and the data source.
                string customMessage = !String.IsNullOrEmpty(messageConfiguration) ? messageConfiguration + "\r\n\r\n" + MsgResources.PleaseContactYourRDMAdministrator : string.Format(MsgResources.DataSourceMaximalVersionCheckFailed, rdmMaximalVersion, DataSource.Name);

                PerformVersionManagementActions(engine, customMessage, true);

                engine.PromptedVersionManagement = SecurityManager.IsAdministrator && engine.DataSource.AllowMaximalVersionForAdmin;

                return engine.PromptedVersionManagement;
            }

            return true;
        }

        /// <summary>
        /// Mirrors ValidateMaximalVersion for a client that is too old. The engine is not
        /// null-checked here; the only caller in this file checks it first.
        /// </summary>
        private static bool ValidateMinimalVersion(ConnectionEngine engine)
        {
            string rdmMinimalVersion = engine.DataSourceSettings.RDMMinimalVersionLinux;
            if (!VersionUtils.IsValid(rdmMinimalVersion))
            {
                return true;
            }

            string messageConfiguration = engine.DataSourceSettings.MinimalLinuxVersionMessage;
            if (!String.IsNullOrEmpty(rdmMinimalVersion) && new Version(SystemService.AssemblyVersion) < new Version(rdmMinimalVersion))
            {
                string customMessage = !String.IsNullOrEmpty(messageConfiguration) ? messageConfiguration + "\r\n\r\n" + MsgResources.PleaseContactYourRDMAdministrator : String.Format(MsgResources.DataSourceVersionCheckFailled, rdmMinimalVersion, DataSource.Name);

                PerformVersionManagementActions(engine, customMessage, true);

                engine.PromptedVersionManagement = SecurityManager.IsAdministrator && engine.DataSource.AllowMinimalVersionForAdmin;

                return engine.PromptedVersionManagement;
            }

            return true;
        }

        /// <summary>
        /// Does nothing once the engine has been prompted. Non-administrators get a warning, with
        /// the link appended when out of range, and the download starts without confirmation.
        /// Administrators choose a mode in a prompt: ManualUpgrade asks before launching the link,
        /// and any other choice is passed to the data source with the default version bounds.
        /// </summary>
        private static void PerformVersionManagementActions(ConnectionEngine engine, string customMessage, bool versionShorOfRange = false)
        {
            if (engine.PromptedVersionManagement)
            {
                return;
            }

            string customDownloadPath = engine.DataSourceSettings.RDMInstallerPathLinux;
            bool hasCustomDownloadPath = !String.IsNullOrEmpty(customDownloadPath);

            if (!SecurityManager.IsAdministrator)
            {
                if (String.IsNullOrEmpty(customMessage))
                {
                    customMessage = String.Format(MsgResources.VersionManagementEnabled, DataSource.Name, ApplicationManager.Version);
                }

                if (versionShorOfRange && hasCustomDownloadPath)
                {
                    customMessage += Environment.NewLine + Environment.NewLine + String.Format(MsgResources.WeWillLaunchLinkX, customDownloadPath);
                }

                UIManager.ShowWarningMessage(customMessage);

                LaunchCustomDownload(hasCustomDownloadPath, customDownloadPath);

                return;
            }

            // The first option appears only when automatic configuration is supported, and the
            // upgrade button only when out of range with a download path; a null entry hides that
            // option.
            var mode = (VersionManagementConfiguration)UIService.ShowGenericCommandLinkPrompt(
                ImageResources.RibbonCheckVersionLarge, String.Format(MsgResources.ChangeVersionManagement, DataSource.Name, ApplicationManager.Version),
                engine.DataSource.IsAutomaticVersionManagementConfigurationSupported ? LocalizationManager.GetEnumText(VersionManagementConfiguration.KeepUsingTheClientVersion) : null,
                LocalizationManager.GetEnumText(VersionManagementConfiguration.UseTheVersionWhenFirstConnected),
                LocalizationManager.GetEnumText(VersionManagementConfiguration.AlwaysUseTheLatestVersionAuto),
                versionShorOfRange && hasCustomDownloadPath ? UIResources.butUpgrade : null);

            if (mode == VersionManagementConfiguration.ManualUpgrade)
            {
                if (UIManager.ShowConfirmationMessage(MsgResources.AreYouSureYouWantToLaunchLink + Environment.NewLine + Environment.NewLine + customDownloadPath))
                {
                    LaunchCustomDownload(hasCustomDownloadPath, customDownloadPath);
                }
                return;
            }

            engine.DataSource.ProcessVersionManagementConfigurationResult(mode, engine.DataSourceSettings, VersionManagementDefaults.MinVersion, VersionManagementDefaults.MaxVersion);
        }

        /// <summary>
        /// True lets loading continue. Missing engine, unloaded or null settings, or private vault
        /// mode pass at once. A refused client type or a failed version check returns false.
        /// Otherwise policies, the system message and registration are applied, and the server
        /// version check gives the result.
        /// </summary>
        private static bool ProcessDataSourceSettings(ConnectionEngine engine, bool doMyAccountSettingsMigration = false)
        {
            if (engine == null)
            {
                return true;
            }

            if (!engine.IsDataSourceSettingsLoaded)
            {
                return true;
            }

            DataSourceSettings dataSourceSettings = engine.DataSourceSettings;
            
            if(engine.DataSource?.PrivateVaultMode == true)
            {
                return true;
            }

            if (dataSourceSettings == null)
            {
                return true;
            }

            if (ApplicationManager.IsRemoteDesktopManager && !dataSourceSettings.AllowAccessLinuxRDM)
            {
                UIService.ShowWarningMessage(MsgResources.ConnectionRefusedTheDataSourceRefusesConnectionsFromTheLinuxRDMClient);
                return false;
            }

            if (ApplicationManager.IsLauncher && !dataSourceSettings.AllowAccessLauncher)
            {
                UIManager.ShowWarningMessage(MsgResources.ConnectionRefusedTheDataSourceRefusesConnectionsFromLauncher);
                return false;
            }

            // Version checks run only outside PowerShell and only when the settings enable them;
            // the minimal check runs before the maximal one.
            if (!PowerShellManager.IsPowerShell)// Powershell can have older version without any issue. User can connect RDM REST API wth PWSH module to an old DS
            {
                if (dataSourceSettings.CheckMinimalVersionLinux && !ValidateMinimalVersion(engine))
                {
                    return false;
                }

                if (dataSourceSettings.CheckMaximalVersionLinux && !ValidateMaximalVersion(engine))
                {
                    return false;
                }
            }

            DataSourceManager.ProcessDataSourceSettingsPolicies(engine, doMyAccountSettingsMigration);

            DataSourceManager.ProcessDataSourceSystemMessage(engine);
            
            RegistrationManager.TrySetSerialFromUser(engine);
            
            return DaldevelServerManager.CheckServerVersion(engine.DataSource as RDMSConnectionDataSource);
        }
        #endregion
    }
}
