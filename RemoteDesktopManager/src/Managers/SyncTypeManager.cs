/*
 * Runs connection synchronizers and applies what they report to the current connection data
 * source. A synchronization starts in one of three ways: manually through Synchronize, after
 * startup through the Tick counter, or on a one-second timer that calls SynchronizeAll once the
 * configured number of minutes has passed. Each run goes through DoSynchronize, which finds the
 * matching descriptor and lets it fill a SyncConnectionResult. ProcessResult then writes the
 * deleted, moved, expired, updated and new entries in one batch, logs each change, and may close
 * the VPN. Static state holds the registered descriptors, the synchronizer connections, the last
 * run time per connection and the tick counters.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class SyncTypeManager
    {
        /// <summary>
        /// Registered synchronizer kinds; Load adds the only entry, and Find searches this list by
        /// type and subtype.
        /// </summary>
        static readonly List<SyncTypeDescriptor> descriptors = new List<SyncTypeDescriptor>();
        /// <summary>
        /// One pair per synchronizer connection ID. A pair cannot be changed in place, so
        /// SetLastSychronizationDate removes the old pair and adds a new one.
        /// </summary>
        static readonly List<KeyValuePair<Guid, DateTime>> lastSynchronizationDates = new List<KeyValuePair<Guid, DateTime>>();

        /// <summary>
        /// Number increused each refreh to
        /// force a synchronize at specific interval
        /// </summary>
        static int forceRefreshTickCount = 0;
        /// <summary>
        /// Backing field for SyncConnections; the getter turns null into an empty array.
        /// </summary>
        static Connection[] syncConnections;

        /// <summary>
        /// Set by Tick before its one startup SynchronizeAll call, so Tick starts no further runs
        /// until Reset clears it.
        /// </summary>
        static bool synched = false;
        /// <summary>
        /// Counts Tick calls toward the startup synchronization threshold.
        /// </summary>
        static int tickCount = 0;

        /// <summary>
        /// Interactive synchronization of one connection. It checks edition, administrator rights,
        /// role or temporary access and offline mode, in that order, and any failed check stops it
        /// before any work starts.
        /// </summary>
        public static void Synchronize(Connection connection)
        {

            // Stops here outside the enterprise data source and shows the feature-not-supported
            // notice.
            if (!DataSourceManager.IsEnterpriseDataSource)
            {
                RegistrationManager.ShowFeatureNotSupported(MsgResources.SynchronizationIsOnlySupportedInTheEnterpriseEdition);
                return;
            }

            // A non-administrator may continue only when the data source settings allow
            // synchronization by non-administrators.
            if (!SecurityManager.IsAdministrator && !ConnectionManager.DataSourceSettings.EnableSynchronizationByNonAdministrators)
            {
                UIService.ShowErrorMessage(MsgResources.SynchronizationCanOnlyBeStartedByAnAdministrator);
                return;
            }

            // Without role permission, a temporary access request is checked interactively. Only
            // Granted continues; Denied shows an error and Cancelled returns silently.
            if (!SecurityRoleManager.CanExecute(connection))
            {
                switch (TemporaryAccessManager.ValidateTemporaryAccess(connection, AccessRequestAction.Sync,
                    withInformation: true,
                    withEmailApprover: true,
                    emailDataSource:false))
                {
                    case TemporaryAccessResult.Granted:
                        break;
                    case TemporaryAccessResult.Denied:
                        UIService.ShowErrorMessage(MsgResources.UnableToExecuteAction);
                        return;
                    case TemporaryAccessResult.Cancelled:
                        return;
                }
            }

            // The offline check comes after the access prompts, so an offline user may still see
            // them before nothing happens.
            if (OfflineManager.IsOffline) return;


            // Stores the data source and repository IDs current at start, so ProcessResult can
            // drop results if another repository is open by the time the run finishes.
            SyncConnectionResult result = new SyncConnectionResult(1, ConnectionManager.DataSourceID, RepositoryManager.RepositoryID);

            // Runs the synchronizer inside a wait-progress display. force is true, so it runs even
            // when automatic sync is off for this connection.
            Task task = new Task(() =>
            {
                UIService.ShowWaitProgress(MsgResources.Synchronizing, () =>
                {
                    SyncTypeManager.DoSynchronize(result, connection, true);
                }, null);
            });

            // The continuation is attached before Start, so it runs once the synchronizer task
            // ends, and it applies the result. It also exits the application when
            // close-on-disconnect is set and no embedded connections remain.
            task.ContinueWith(_ =>
            {
                SyncConnectionLog log = SyncTypeManager.ProcessResult(result, connection.IsPrivate);

                if (AutoOpenManager.CloseOnDisconnnect && EmbeddedViewService.ConnectionCount == 0)
                {
                    UIService.ExitApplication();
                }

                // A null log means ProcessResult applied nothing, either because tasks did not all
                // complete, there were no actions, or the repository changed.
                if (log == null) return;

                // An empty message means the actions contained no change entries. Silent
                // synchronizers suppress both the "no new computer" notice and the change summary.
                if (string.IsNullOrEmpty(log.Message))
                {
                    if (!connection.Sync.IsSilent) UIService.ShowMessage(MsgResources.NoNewComputerFound);
                }
                else
                {
                    if (connection.Sync.IsSilent) return;
                    UIService.ShowMessage(log.Message);
                }
            });

            task.Start();
        }

        /// <summary>
        /// Runs once, before the class is first used. It sets an empty synchronizer list and then,
        /// through Load, starts the refresh timer and registers descriptors.
        /// </summary>
        static SyncTypeManager()
        {
            SyncConnections = new Connection[] { };

            Load();
        }

        /// <summary>
        /// Gets a read only array of all synchronization type
        /// </summary>
        public static SyncTypeDescriptor[] Descriptors
        {
            // Returns a copy, so callers cannot add to or remove from the registered list.
            get { return descriptors.ToArray(); }
        }

        /// <summary>
        /// When true, SynchronizeAll does not start, and a run already in progress stops before its
        /// next connection.
        /// </summary>
        public static bool Disabled { get; set; }

        //To public flag a synch is running, we may want to connect
        public static bool Running { get; private set; }


        /// <summary>
        /// Incremented and decremented around each descriptor Sync call in DoSynchronize; it can
        /// exceed one when manual and automatic runs overlap.
        /// </summary>
        public static int RunningSynchronizerCount { get; set; }
        
        public static Connection[] SyncConnections
        {
            get
            {
                if (syncConnections == null)
                {
                    return new Connection[] { };
                }
                return syncConnections;
            }
            private set
            {
                syncConnections = value;
            }
        }

        public static System.Timers.Timer TimerForceRefresh { get; set; }

        /// <summary>
        /// Empties the synchronizer list. It leaves the last synchronization dates and tick
        /// counters unchanged; Reset clears the counters.
        /// </summary>
        public static void Clear()
        {
            SyncConnections = new Connection[] { };
        }

        /// <summary>
        /// Returns null for non-synchronizer connections. Otherwise it matches the descriptor the
        /// same way as the overload below, using the connection's sync settings.
        /// </summary>
        public static SyncTypeDescriptor Find(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Synchronizer) return null;

            foreach (SyncTypeDescriptor info in descriptors)
            {
                // Subtypes compare case-insensitively, and null equals empty, so a descriptor with
                // a null SubType matches a connection whose subtype is "".
                if (info.ConnectionType == connection.Sync.SyncType && StringUtils.NullToEmpty(info.SubType).ToUpper() == StringUtils.NullToEmpty(connection.Sync.ConnectionSubType).ToUpper())
                {
                    return info;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first descriptor whose type matches and whose subtype matches
        /// case-insensitively, or null when none does.
        /// </summary>
        public static SyncTypeDescriptor Find(SyncConnectionType connectionType, string connectionSubType)
        {
            foreach (SyncTypeDescriptor info in descriptors)
            {
                if (info.ConnectionType == connectionType && StringUtils.NullToEmpty(info.SubType).ToUpper() == StringUtils.NullToEmpty(connectionSubType).ToUpper())
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the last synchronization date.
        /// </summary>
        /// <param name="connectionId">Synchronized Connection ID.</param>
        public static DateTime? GetLastSynchronizationDate(Guid connectionId)
        {
            foreach (KeyValuePair<Guid, DateTime> pair in lastSynchronizationDates)
            {
                if (pair.Key == connectionId) return pair.Value;
            }
            return null;
        }

        /// <summary>
        /// Builds an ID from "Sync" plus the enum name, with the subtype appended only when it is
        /// non-empty. A null and an empty subtype give the same ID.
        /// </summary>
        public static string GetTypeID(SyncConnectionType connectionType, string connectionSubType)
        {
            if (string.IsNullOrEmpty(connectionSubType))
            {
                return "Sync" + connectionType.ToString();
            }

            return "Sync" + connectionType.ToString() + connectionSubType;
        }

        /// <summary>
        /// Applies a finished result through ThreadManager.Invoke and returns the collected log, or
        /// null when nothing was applied. The caller passes isPrivate to choose between the private
        /// data source and the shared one.
        /// </summary>
        public static SyncConnectionLog ProcessResult(SyncConnectionResult result, bool isPrivate)
        {
            // Partial results are dropped: every task must have completed and at least one action
            // must exist.
            if (result.TaskCount != result.CompletedTaskCount || result.Actions.Length == 0) return null;
            if (!RepositoryManager.IsCurrentRepository(result.DataSourceId, result.RepositoryId)) return null;

            BaseConnectionDataSource datasource;
            if (!isPrivate)
            {
                datasource = ConnectionManager.DataSource;
            }
            else
            {
                datasource = PrivateConnectionManager.PrivateDataSource;
            }

            ConnectionEngine engine = datasource.Engine;
            SyncConnectionLog log = new SyncConnectionLog();

            // All saves run between BeginBatch and EndBatch. EndBatch sits in finally so the batch
            // is closed even when a save or log call throws.
            ThreadManager.Invoke(() =>
            {
                datasource.BeginBatch();

                try
                {
                    // Within each action the order is fixed: deleted, moved, expired, updated,
                    // then new entries.
                    foreach (SyncConnectionAction action in result.Actions)
                    {
                        foreach (Connection entry in action.DeletedConnections)
                        {
                            // A top-level entry is deleted along with its sub-connections, which
                            // are looked up before the entry itself is removed. A legacy child is
                            // only detached, and its parent is saved.
                            if(entry.ParentLegacy == null)
                            {
                                Connection[] sub = datasource.Engine.FindSubConnections(entry);
                                ConnectionManager.DeleteConnection(datasource, entry);
                                sub.ForEach(c => ConnectionManager.DeleteConnection(datasource, c));
                            }
                            else
                            {
                                Connection parent = entry.ParentLegacy;
                                parent.RemoveChildLegacy(entry); //remove only
                                ConnectionManager.SaveConnection(datasource, parent, null, isPrivate ? ConnectionDataSourceDestination.Private : ConnectionDataSourceDestination.Connection);
                            }

                            string message = string.Format(BusinessResources.LogMessage_SyncDeletedConnectionX, entry.NameExpanded);
                            LogManager.LogConnectionInformation(new LogConnectionInformationInfo(action.Source, ConnectionManager.DataSourceID, action.Source.RepositoryID, message), true);
                            log.AddMessage(message);
                        }

                        foreach (Connection entry in action.MovedConnections)
                        {
                            // A moved entry is first detached from its parent, if it has one,
                            // before it is regrouped under the mismatch destination group.
                            if (entry.IsSubConnection)
                            {
                                ActionManager.UnParentSubConnections(engine, entry.ToSingleArray());
                            }
                            else if (entry.IsChildLegacy)
                            {
                                Connection parent = entry.ParentLegacy;
                                ActionManager.UnParentSubConnections(engine, entry.ToSingleArray());
                                parent.RemoveChildLegacy(entry); //remove only
                                ConnectionManager.SaveConnection(datasource, parent, null, isPrivate ? ConnectionDataSourceDestination.Private : ConnectionDataSourceDestination.Connection);
                            }


                            string newGroup = string.Empty;
                            // For example, destination "Old" with Groups {"A","B"} gives
                            // "Old\A;Old\B". A group entry uses only its single Group value.
                            if (entry.ConnectionType == ConnectionType.Group)
                            {
                                newGroup = action.Source.Sync.EntryMismatchDestinationGroup + "\\" + entry.Group;
                            }
                            else
                            {
                                foreach (string g in entry.Groups)
                                {
                                    if (string.IsNullOrEmpty(newGroup))
                                        newGroup = action.Source.Sync.EntryMismatchDestinationGroup + "\\" + g;
                                    else
                                        newGroup += ";" + action.Source.Sync.EntryMismatchDestinationGroup + "\\" + g;
                                }
                            }

                            entry.Group = newGroup;
                            // Clearing CreationSource seems to stop the entry from being handled
                            // as synchronizer-created in later runs; the same is done for expired
                            // entries.
                            entry.CreationSource = string.Empty;
                            ConnectionManager.SaveConnection(datasource, entry, null, isPrivate ? ConnectionDataSourceDestination.Private : ConnectionDataSourceDestination.Connection);
                            string message = string.Format(BusinessResources.LogMessage_SyncMovedConnectionXToY, entry.NameExpanded, action.Source.Sync.EntryMismatchDestinationGroup);

                            LogManager.LogConnectionInformation(new LogConnectionInformationInfo(action.Source, ConnectionManager.DataSourceID, action.Source.RepositoryID, message), true);
                            log.AddMessage(message);
                        }

                        foreach (Connection entry in action.ExpiredConnections)
                        {
                            entry.CreationSource = string.Empty;
                            // Marks the entry with a fixed status identifier. The status message
                            // falls back to the generic expired text when the synchronizer sets no
                            // custom message.
                            entry.Status = "{7B926104-9C7E-4c91-BDAC-DFCCC36B8D70}";

                            if (string.IsNullOrEmpty(action.Source.Sync.EntryMismatchExpirationMessage))
                            {
                                entry.StatusMessage = MsgResources.ThisEntryIsExpired;
                            }
                            else
                            {
                                entry.StatusMessage = action.Source.Sync.EntryMismatchExpirationMessage;
                            }


                            ConnectionManager.SaveConnection(datasource, entry, null, isPrivate ? ConnectionDataSourceDestination.Private : ConnectionDataSourceDestination.Connection);
                            string message = string.Format(BusinessResources.LogMessage_SyncExpiredConnectionX, entry.NameExpanded);
                            LogManager.LogConnectionInformation(new LogConnectionInformationInfo(action.Source, ConnectionManager.DataSourceID, action.Source.RepositoryID, message), true);
                           
                            log.AddMessage(message);
                        }

                        foreach (Connection entry in action.UpdatedConnections)
                        {
                            ConnectionManager.SaveConnection(datasource, entry, null, isPrivate ? ConnectionDataSourceDestination.Private : ConnectionDataSourceDestination.Connection);
                            string message = string.Format(BusinessResources.LogMessage_SyncUpdatedConnectionX, entry.NameExpanded);
                            LogManager.LogConnectionInformation(new LogConnectionInformationInfo(action.Source, ConnectionManager.DataSourceID, action.Source.RepositoryID, message), true);
                            log.AddMessage(message);
                        }

                        // A new group entry that GroupConnectionTypeManager reports as a duplicate
                        // is skipped without saving or logging.
                        foreach (Connection entry in action.NewConnections)
                        {
                            if (entry.ConnectionType == ConnectionType.Group && GroupConnectionTypeManager.IsDuplicate(entry, false, true)) continue;

                            ConnectionManager.SaveConnection(datasource, entry, null, isPrivate ? ConnectionDataSourceDestination.Private : ConnectionDataSourceDestination.Connection);
                            string message = string.Format(BusinessResources.LogMessage_SyncAddedConnectionX, entry.NameExpanded);
                            LogManager.LogConnectionInformation(new LogConnectionInformationInfo(action.Source, ConnectionManager.DataSourceID, action.Source.RepositoryID, message), true);
                            log.AddMessage(message);
                        }
                    }
                }
                finally
                {
                    datasource.EndBatch();

                    // After the batch, the first action's source connection decides whether its
                    // VPN closes. It closes automatically in OnApplicationClose mode, and only
                    // after user confirmation in AskOnApplicationClose mode.
                    if (result.Actions.Any() && result.Actions[0].Source is object)
                    {
                        VPNConnection vpn = result.Actions[0].Source.VPN;
                        // A VPN with Mode None is never closed here.
                        bool shouldVPNClose = !(vpn is null) && (vpn.CloseMode == VPNCloseMode.OnApplicationClose && vpn.Mode != VPNMode.None);
                        bool shouldVPNCloseForceClose = false;

                        if (!(vpn is null) && vpn.CloseMode == VPNCloseMode.AskOnApplicationClose && vpn.Mode != VPNMode.None)
                        {
                            shouldVPNClose = UIService.ShowConfirmationMessage(string.Format(MsgResources.ConfirmCloseVPN, result.Actions[0].Source.VPN.VPNName), false, MessageBoxIcon.Question);
                            if (shouldVPNClose)
                            {
                                // Only a confirmed close is forced; an automatic close passes
                                // false.
                                shouldVPNCloseForceClose = true;
                            }
                        }

                        if (shouldVPNClose)
                        {
                            VPNManager.CloseVPN(result.Actions[0].Source, shouldVPNCloseForceClose);
                        }
                    }
                }

                // The view refresh runs after the finally block, so it is skipped if applying the
                // actions throws.
                UIService.RefreshView();
            }, false, false);

            return log;
        }

        /// <summary>
        /// Clears the startup flag and both counters, so Tick starts SynchronizeAll again after its
        /// next 31 calls.
        /// </summary>
        public static void Reset()
        {
            SyncTypeManager.synched = false;
            SyncTypeManager.tickCount = 0;
            SyncTypeManager.forceRefreshTickCount = 0;
        }

        /// <summary>
        /// The list is emptied before filtering, so on null input or a caught exception it stays
        /// empty rather than keeping old entries.
        /// </summary>
        public static void SetSynchronizers(List<Connection> list)
        {
            SyncConnections = new Connection[] { };
            if (list == null) return;

            try
            {
                // Only connections of type Synchronizer are kept; other entries in the list are
                // ignored.
                SyncConnections = list.Where(c => c.ConnectionType == ConnectionType.Synchronizer).ToArray();
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
                //Race condition ignore
            }
        }

        //Syncronize all entries
        public static void SynchronizeAll()
        {
            if (Disabled) return;
            if (!SecurityManager.IsAdministrator && !ConnectionManager.DataSourceSettings.EnableSynchronizationByNonAdministrators) return;
            if (!DataSourceManager.IsEnterpriseDataSource || OfflineManager.IsOffline) return;

            // Snapshots the list and then clones each entry, so replacing SyncConnections during
            // the run does not change what this loop sees.
            Connection[] connectionList = SyncConnections.ToArray();

            if (connectionList.Length == 0) return;

            Connection[] syncArray = new Connection[connectionList.Length];
            for (int i = 0; i < syncArray.Length; i++)
            {
                syncArray[i] = connectionList[i].Clone(true, false);
            }
            
            Task.Factory.StartNew(() =>
            {
                // IDs are captured once for the whole run, so results for every connection are
                // checked against the repository open when the task began.
                string dataSourceId = ConnectionManager.DataSourceID;
                string repositoryId = RepositoryManager.RepositoryID;

                bool refreshCached = false;

                // Running stays true until the finally block, which also covers the early return
                // when Disabled becomes true mid-run.
                Running = true;

                try
                {
                    foreach (Connection connection in syncArray)
                    {
                        if (Disabled) return;

                        // The temporary access cache is refreshed at most once per run, and only
                        // when some connection lacks role permission. Validation is
                        // non-interactive, and any result other than Granted skips that
                        // connection.
                        if (!SecurityRoleManager.CanExecute(connection))
                        {
                            if (!refreshCached)
                            {
                                TemporaryAccessManager.RefreshCache(false);
                                refreshCached = true;
                            }
                            if (TemporaryAccessManager.ValidateTemporaryAccess(connection, AccessRequestAction.Sync, false, false, false) != TemporaryAccessResult.Granted)
                            {
                                continue;
                            }
                        }

                        // A VPN is opened before synchronizing only for automatic connections with
                        // a VPN mode set; DoSynchronize skips non-automatic ones anyway.
                        if (connection.Sync.AutomaticSync && connection.VPN.Mode != VPNMode.None)
                        {
                            ThreadManager.Invoke(() =>
                            {
                                VPNManager.OpenVPN(connection, null);
                            }, false, false);
                        }

                        SyncConnectionResult result = new SyncConnectionResult(1, dataSourceId, repositoryId);
                        // force is false, so connections with AutomaticSync off produce an empty
                        // result, and ProcessResult returns null for it.
                        DoSynchronize(result, connection, false);
                        ProcessResult(result, connection.IsPrivate);
                    }
                }
                finally
                {
                    Running = false;
                }
            });
        }

        /// <summary>
        /// Startup trigger: SynchronizeAll runs on the 31st call, since the counter must exceed 30,
        /// and only once until Reset clears synched. Later calls keep resetting the counter every
        /// 31 calls.
        /// </summary>
        public static void Tick()
        {
            tickCount++;

            if (tickCount > 30)
            {
                tickCount = 0;

                if (!synched)
                {
                    synched = true;
                    SynchronizeAll();
                }
            }
        }

        #region Private methods

        /// <summary>
        /// Shared by the manual and automatic paths. It does nothing without a connection, when
        /// execution is turned off in options, when the synchronizer is not automatic and not
        /// forced, or when no descriptor matches.
        /// </summary>
        private static void DoSynchronize(SyncConnectionResult result, Connection connection, bool force)
        {
            if (connection == null) return;

            if (!OptionManager.Options.SynchronizerEnableExecution) return;
            if (!force && !connection.Sync.AutomaticSync) return;

            SyncTypeDescriptor descriptor = SyncTypeManager.Find(connection.Sync.SyncType, connection.Sync.ConnectionSubType);
            if (descriptor == null) return;

            RunningSynchronizerCount++;

            try
            {
                // For a descriptor that does not support template groups, FailOnTemplateGroup is
                // on during Sync and is reset in finally even if Sync throws.
                if (!descriptor.SupportTemplateGroup)
                    TemplateManager.FailOnTemplateGroup = true;

                // The date is recorded before Sync runs, so a failed run still counts as the last
                // synchronization.
                SetLastSychronizationDate(connection);

                descriptor.Sync(result, connection);
            }
            finally
            {
                if (!descriptor.SupportTemplateGroup)
                    TemplateManager.FailOnTemplateGroup = false;

                RunningSynchronizerCount--;
            }
        }

        /// <summary>
        /// Records the current local time only when the connection's ID is among SyncConnections. A
        /// manual run on a connection outside that list leaves no date.
        /// </summary>
        static void SetLastSychronizationDate(Connection connection)
        {
            foreach (Connection c in SyncConnections)
            {
                if (c.ID == connection.ID)
                {
                    //Remove previous registered date
                    if (lastSynchronizationDates.Any(c => c.Key == connection.ID))
                    {
                        lastSynchronizationDates.Remove(lastSynchronizationDates.FirstOrDefault(c => c.Key == connection.ID));
                    }
                    lastSynchronizationDates.Add(new KeyValuePair<Guid, DateTime>(connection.ID, DateTime.Now));
                }
            }
        }

        //Timer to validate which Synch should be run
        private static void TimerForceRefresh_Tick(object sender, EventArgs e)
        {

            // With forced refresh off, the counter is reset, so turning it on later starts a full
            // interval from zero.
            if (!OptionManager.Options.SynchronizerForceAutomaticRefresh)
            {
                forceRefreshTickCount = 0;
                return;
            }

            forceRefreshTickCount++;
            if (forceRefreshTickCount >= OptionManager.Options.SynchronizerAutomaticRefreshTimer * 60)
            {
                forceRefreshTickCount = 0;
                SynchronizeAll();
            }
        }

        #endregion Private methods


        /// <summary>
        /// Starts the one-second refresh timer and registers the EC2 synchronizer, the only
        /// descriptor added here.
        /// </summary>
        static void Load()
        {
            TimerForceRefresh = new System.Timers.Timer();
            TimerForceRefresh.Interval = 1000; //every tick
            TimerForceRefresh.Elapsed += new ElapsedEventHandler(TimerForceRefresh_Tick);
            TimerForceRefresh.Start();


            descriptors.Add(new EC2SyncDescriptor());
        }
    }
}
