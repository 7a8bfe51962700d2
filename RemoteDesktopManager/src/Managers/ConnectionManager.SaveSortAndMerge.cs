/*
 * Saves, sorts, merges and removes connection entries, and prepares connections for OTP resolution
 * and for the chosen open mode. SaveConnection picks the target data source, sends offline edits
 * to a separate path, stamps audit fields, and persists the connection and its private attachment
 * before re-sorting. UpdateDocument replaces document content and then goes through
 * SaveConnection. DoMergeConnections migrates and initializes a batch of new entries, merges it
 * into an engine's internal list in bulk or one entry at a time, then rebuilds that list through
 * security, role and data source filters. The static Connection.IsLoading flag stays true for the
 * whole merge and is cleared in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;

using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ConnectionManager
    {
        public static void SaveConnection(BaseConnectionDataSource connectionDataSource, Connection connection, Connection original = null, ConnectionDataSourceDestination destination = ConnectionDataSourceDestination.DefaultSource, bool refreshTreeWhenOffline = true, bool skipDataSourceDestination = false)
        {
            // A null connection is ignored, so nothing is saved, stamped or re-sorted.
            if (connection == null)
            {
                return;
            }

            // The disposed check only runs on development computers; elsewhere a disposed
            // connection goes on through the save.
            if (SystemManager.IsDevelopmentComputer && connection.IsDisposed)
            {
                throw new ObjectDisposedException(@"Connection has been disposed.");
            }

            // Only a name that is non-empty after trimming is written back. A whitespace-only name
            // trims to empty and keeps its original value.
            var name = connection.Name.Trim();
            if (!String.IsNullOrEmpty(name))
            {
                connection.Name = name;
            }

            // When skipDataSourceDestination is true, the caller's data source is used as given.
            // Otherwise DefaultSource switches to the private vault only while it is current,
            // Private always switches, and any other destination keeps the given source.
            if (!skipDataSourceDestination)
            {
                switch (destination)
                {
                    case ConnectionDataSourceDestination.DefaultSource:
                        if (PrivateConnectionManager.IsCurrent)
                        {
                            connectionDataSource = PrivateConnectionManager.PrivateDataSource;
                        }
                        break;

                    case ConnectionDataSourceDestination.Private:
                        connectionDataSource = PrivateConnectionManager.PrivateDataSource;
                        break;
                }
            }

            // The engine is read after the redirection above, so the offline path and the
            // existence check both use the final data source.
            var engine = connectionDataSource.Engine;

            // While offline, the edit goes to SaveOfflineEdit and returns early. Audit stamping,
            // attachment saving, opened-session refresh and re-sorting below are all skipped.
            if (OfflineManager.IsOffline)
            {
                SaveOfflineEdit(engine, connection, refreshTreeWhenOffline);
                return;
            }

            // An expired data source shows the subscription message and aborts without saving
            // anything.
            if (connectionDataSource.IsExpired)
            {
                UIService.ShowExpiredSubscriptionMessage();
                return;
            }

            // An empty CreatedBy gets creation stamps only when the engine has no entry with this
            // ID. A known entry lacking CreatedBy therefore gets neither creation nor update
            // stamps. A non-empty CreatedBy always gets update stamps, and both kinds use UTC
            // time.
            if (String.IsNullOrEmpty(connection.CreatedBy))
            {
                if (engine.FindConnection(connection.ID, null) == null)
                {
                    connection.CreatedBy = SecurityManager.CurrentWindowsUserName;
                    connection.CreationDateTime = DateTime.UtcNow;
                }
            }
            else
            {
                connection.UpdatedBy = SecurityManager.CurrentWindowsUserName;
                connection.UpdateDateTime = DateTime.UtcNow;
            }

            // The connection is saved first, then its private attachment from
            // connection.EmbeddedDataInfo against the same data source.
            DoSaveConnection(connection, original, connectionDataSource);
            DoSaveConnectionPrivateAttachment(connection, connection.EmbeddedDataInfo, connectionDataSource);

            // Opened sessions showing this connection are refreshed before the list is re-sorted.
            OpenedConnectionManager.UpdateConnectionInfo(connection);

            ReSortConnections();
        }

        /// <summary>
        /// Returns a serial only when the text holds exactly one non-blank line. No such lines, or
        /// two or more, give null. For example, one line COM1 followed by an empty line yields
        /// COM1, while lines COM1 and COM2 yield null.
        /// </summary>
        public static string SelectSerial(string connectionName, string serials)
        {
            string[] strArray = serials.SplitLines(StringSplitOptions.None);
            List<string> list = new List<string>();

            foreach (string str in strArray)
            {
                // Blankness is tested on the trimmed line, but the untrimmed line is kept, so
                // surrounding spaces survive in the result.
                if (!string.IsNullOrEmpty(str.Trim()))
                {
                    list.Add(str);
                }
            }

            if (list.Count == 0)
            {
                return null;
            }

            if (list.Count == 1)
            {
                return list[0];
            }

            return null;
        }

        /// <summary>
        /// Copies user option defaults and fixed defaults onto a connection; a null connection is
        /// ignored. The RDP and VNC values are set whatever the type, and the type only affects
        /// display mode, HyperV sub-mode and the Intel AMT flag.
        /// </summary>
        public static void SetDefaultOptions(Connection connection, ConnectionType type)
        {
            if (connection == null)
            {
                return;
            }

            connection.Ftp.Application = OptionManager.Options.DefaultFtpApplication;
            connection.LogMeIn.WebBrowserApplication = OptionManager.Options.DefaultLogMeInApplication;
            connection.VNC.VNCType = OptionManager.Options.DefaultVNCApplication;
            connection.OpenEmbedded = OptionManager.Options.DefaultOpenEmbedded;
            connection.UsesSerialPorts = false;
            connection.RDP.NetworkLevelAuthentication = true;
            connection.RDP.VideoPlaybackMode = RDPVideoPlaybackMode.Lossless;

            connection.VNC.VNCEmbeddedType = VNCEmbeddedType.Client;

            // SSH, Telnet, RDP and HyperV get tabbed display; other types keep their current
            // display mode.
            if (type == ConnectionType.SSH || type == ConnectionType.Telnet || type == ConnectionType.RDP)
            {
                connection.DisplayMode = ConnectionDisplayMode.Tabbed;
            }
            if (type == ConnectionType.HyperV)
            {
                connection.SubMode = 0;
                connection.DisplayMode = ConnectionDisplayMode.Tabbed;
            }
            connection.DesktopComposition = false;

            if (type == ConnectionType.IntelAMT)
            {
                connection.Tools.IntelAMTIsSupported = true;
            }
        }

        /// <summary>
        /// Comparison that puts x first when negative. Null sorts before non-null. Entries with a
        /// group come before ungrouped ones, then the group path is compared case-insensitively. A
        /// higher SortPriority comes first, then the name decides, and finally the connection type
        /// when the alphanumeric comparator ties.
        /// </summary>
        public static int SortConnection(Connection x, Connection y)
        {
            if (x == y)
            {
                return 0;
            }

            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            // Same ID and same GroupMain count as equal even if other fields differ. The same ID
            // under different groups is ordered normally, so each group copy sorts within its own
            // group.
            if (x.ID == y.ID && x.GroupMain == y.GroupMain)
            {
                return 0;
            }

            // Grouped entries come before ungrouped ones. For example, x in group Servers against
            // an ungrouped y returns -1.
            if (!String.IsNullOrEmpty(x.GroupMain) && String.IsNullOrEmpty(y.GroupMain))
            {
                return -1;
            }

            if (!String.IsNullOrEmpty(y.GroupMain) && String.IsNullOrEmpty(x.GroupMain))
            {
                return 1;
            }

            int comp = String.Compare(x.GroupMain.NullToEmpty(), y.GroupMain.NullToEmpty(), StringComparison.CurrentCultureIgnoreCase);
            if (comp != 0)
            {
                return comp;
            }

            // The operands are reversed so the higher priority sorts first. With x at 5 and y at
            // 2, 2.CompareTo(5) is negative, so x comes first.
            if (x.SortPriority != y.SortPriority)
            {
                return y.SortPriority.CompareTo(x.SortPriority);
            }

            // An empty formatted name falls back to the template name, so unnamed template-based
            // entries still sort by something.
            var xName = x.NameFormatted;
            if (String.IsNullOrEmpty(xName))
            {
                xName = x.TemplateName;
            }

            var yName = y.NameFormatted;
            if (String.IsNullOrEmpty(yName))
            {
                yName = y.TemplateName;
            }

            // The default-sort branch returns a culture, case-insensitive comparison and can
            // return 0 on equal names. The other branch uses AlphaNumericComparator and breaks its
            // ties by ConnectionType.
            if (OptionManager.Options.UseDefaultSort)
            {
                comp = String.Compare(xName.NullToEmpty(), yName.NullToEmpty(), StringComparison.CurrentCultureIgnoreCase);
                return comp;
            }
            else
            {
                comp = AlphaNumericComparator.Compare(xName.NullToEmpty(), yName.NullToEmpty(), null);
                if (comp == 0)
                {
                    return x.ConnectionType.CompareTo(y.ConnectionType);
                }

                return comp;
            }
        }

        /// <summary>
        /// Decides how the close of a session can be logged. It returns None for missing input, for
        /// excluded connections, and when no live embedded view or external process is found.
        /// </summary>
        public static ConnectionLogCloseMode SupportLogClose(Connection connection, ConnectionResult connectionResult)
        {
            if (connection == null || connectionResult == null || connection.ExludeFromOpenedSession)
            {
                return ConnectionLogCloseMode.None;
            }

            // Only an embedded result that is still open uses the embedded mode; a closed one
            // falls through to the process check.
            if (connectionResult is EmbeddedConnectionResult embedded && !embedded.IsClosed)
            {
                return ConnectionTypeManager.SupportLogCloseEmbedded(connection.ConnectionType, connection.ConnectionSubType);
            }

            try
            {
                // A process whose Id equals this application's own process is not treated as an
                // external session.
                if (connectionResult.Process != null && !connectionResult.Process.HasExited && connectionResult.Process.Id != SystemManager.Process.Id)
                {
                    return ConnectionTypeManager.SupportLogCloseExternal(connection.ConnectionType, connection.ConnectionSubType);
                }
            }
            catch (Exception e)
            {
                // Any exception while reading the process state is logged at debug level, and the
                // result falls back to None.
                LogManager.LogDebug(e);
            }

            return ConnectionLogCloseMode.None;
        }

        /// <summary>
        /// Resolves the credential that supplies OTP codes according to the connection's OTP source
        /// mode. It returns true for the handled modes even if nothing was found, leaving
        /// otpCredential null, so callers must check it. It returns false with canceled set when
        /// the user declines, and false with canceled unset for unhandled modes.
        /// </summary>
        public static bool TryResolveConnectionOTP(Connection connection, out Connection otpCredential, out bool canceled)
        {
            canceled = false;
            otpCredential = null;

            switch (connection.OTP.SourceMode)
            {
                case CredentialSourceMode.Connection:
                    // An empty ConnectionID leaves otpCredential null, but the method still
                    // returns true.
                    if (!string.IsNullOrEmpty(connection.OTP.ConnectionID))
                    {
                        otpCredential = EngineCurrencyManager.DataSourceEngine.FindConnection(connection.OTP.ConnectionID);
                    }

                    break;

                case CredentialSourceMode.PrivateVaultConnection:
                    if (!string.IsNullOrEmpty(connection.OTP.ConnectionID))
                    {
                        otpCredential = EngineCurrencyManager.PrivateVaultEngine.FindConnection(connection.OTP.ConnectionID);
                    }

                    break;

                case CredentialSourceMode.PrivateVaultSearch:
                    // Variables in the search string are replaced using this connection's values
                    // first. The name lookup is limited to OTP credential entries, and a failed
                    // lookup passes null on to FindConnection.
                    string privateVaultSearchString = connection.OTP.PrivateVaultSearchString;

                    if (!string.IsNullOrEmpty(privateVaultSearchString))
                    {
                        privateVaultSearchString = VariableManager.ReplaceVariables(privateVaultSearchString, connection);
                        var privateSearchStringResult = PrivateConnectionManager.FindConnectionIDByName(privateVaultSearchString, ConnectionType.Credential, CredentialResolverConnectionType.OTP);
                        otpCredential = EngineCurrencyManager.PrivateVaultEngine.FindConnection(privateSearchStringResult?.GetConnectionID());
                    }

                    // Reached with nothing found, including when the search string was empty. The
                    // message shows the string after variable replacement. Yes opens a picker
                    // limited to the private vault's OTP credentials; No, or closing the picker
                    // without a choice, sets canceled and returns false.
                    if (otpCredential == null)
                    {
                        if (UIService.ShowYesNoQuestionMessage(
                                string.Format(
                                    MsgResources.UnableToFindThePrivateVaultOTPCredentialEntryXDoYouWantToSelectAnotherOTPCredentialEntry,
                                    privateVaultSearchString)) == DialogResult.Yes)
                        {
                            var otpCredentials = PrivateConnectionManager.Connections
                                .Where(c => c.ConnectionType == ConnectionType.Credential && c.Credentials.CredentialType == CredentialResolverConnectionType.OTP).ToArray();

                            otpCredential = UIService.SelectCredential(null, otpCredentials, null, true, true, false, true, true, true);

                            if (otpCredential == null)
                            {
                                canceled = true;
                                return false;
                            }
                        }
                        else
                        {
                            canceled = true;
                            return false;
                        }
                    }
                    break;

                // CustomData builds a transient credential entry from the OTP fields stored on the
                // connection itself; it is not saved anywhere here.
                case CredentialSourceMode.CustomData:
                    otpCredential = new Connection();
                    otpCredential.ConnectionType = ConnectionType.Credential;
                    otpCredential.Credentials.CredentialType = CredentialResolverConnectionType.OTP;

                    otpCredential.Credentials.OTPKey = connection.OTP.Key;
                    otpCredential.Credentials.OTPTimeStep = connection.OTP.TimeStep;
                    otpCredential.Credentials.OTPHashAlgorithm = connection.OTP.HashAlgorithm;
                    otpCredential.Credentials.OTPCodeSize = connection.OTP.CodeSize;
                    otpCredential.Credentials.OTPQRCodeAccountName = connection.OTP.QRCodeAccountName;
                    otpCredential.Credentials.OTPQRCodeApplicationName = connection.OTP.QRCodeApplicationName;

                    break;

                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces a connection's document content from a file path; an empty path does nothing.
        /// Office documents are read whole into the connection. Other documents are stored as a
        /// private attachment, and only on success, and only for Document connections, are the
        /// filename updated and the connection saved.
        /// </summary>
        public static void UpdateDocument(Connection connection, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            if (connection.Document.DocumentType == DocumentConnectionType.MicrosoftOffice)
            {
                // The whole file is held in Document.Data, and only the file name part is kept as
                // Filename.
                connection.Document.Data = FileUtils.ReadAllBytes(path);
                connection.Document.Filename = Path.GetFileName(path);
                LogManager.LogDocumentUpdated(connection);
                // This save also runs the attachment step inside SaveConnection, using the
                // connection's own EmbeddedDataInfo.
                SaveConnection(DataSource, connection);
                return;
            }

            var embeddedDataInfo = new EmbeddedDataInfo(path, string.Empty);

            if (DoSaveConnectionPrivateAttachment(connection, embeddedDataInfo, DataSource) && connection.ConnectionType == ConnectionType.Document)
            {
                string fileName = Path.GetFileName(path);
                // In FileSystem mode the full path is kept, otherwise just the name. For example,
                // a path ending in reports\a.pdf stores that whole path in FileSystem mode and
                // a.pdf in the other modes.
                connection.Document.Filename = connection.Document.DocumentDataMode == DocumentDataMode.FileSystem ? path : fileName;
                LogManager.LogDocumentUpdated(connection);
                SaveConnection(DataSource, connection);
            }
        }

        /// <summary>
        /// Merges a loaded batch into the engine. New entries are migrated and initialized, then
        /// routed to templates, the offline store or the engine list. Afterwards the full list is
        /// filtered and rebuilt.
        /// </summary>
        internal static void DoMergeConnections(ConnectionEngine engine, Connection[] connectionList, bool mergeToOffline = true)
        {
            try
            {
                // Held true for the whole merge; the finally block clears it on early return or on
                // an exception.
                Connection.IsLoading = true;

                using (var prepareConnectionList = DebugStopwatchManager.Create("PrepareConnectionList"))
                {
                    // PrepareConnectionList may replace the array. A null or empty result returns
                    // before filtering and Reset, so the engine list stays as it was.
                    connectionList = PrepareConnectionList(engine, connectionList, true);
                }

                if (connectionList == null || connectionList.Length == 0)
                {
                    return;
                }

                // Entries are ordered by cache action, then by ID, so copies of one ID are
                // adjacent. Among copies, the one whose GroupMain is the first of several groups
                // gets key 0. For example, with groups A and B, the copy under A precedes the copy
                // under B, so it is the first occurrence recorded in idList.
                var sortedList = connectionList.OrderBy(c => c.IntelligentCacheAction).ThenBy(c => c.ID).ThenBy(c => c.Groups.Length > 1 && c.GroupMain == c.Groups[0] ? 0 : 1).ToArray();

                // The bulk path applies only when the engine list is empty and every entry is New.
                // Entries are then collected and added with one AddRange and one offline merge
                // instead of per-entry merging.
                var emptyList = engine.InternalConnectionList.Count == 0 && sortedList.All(c => c.IntelligentCacheAction == IntelligentCacheAction.New);

                // IDs already seen in this batch. Only a first occurrence may be sent to the
                // offline store; repeats are merged with mergeToOffline false.
                var idList = new HashSet<Guid>();

                var toAdd = new List<Connection>();
                var toAddOffline = new List<Connection>();

                using (var loop = DebugStopwatchManager.Create("Loop"))
                {
                    Dictionary<Guid, List<Connection>> map = null;

                    // These nested stopwatches only measure time; each Run/Pause pair adds the
                    // enclosed step's duration to its own category.
                    using (var mergeWithList = DebugStopwatchManager.Create("Merge With List", loop))
                    {
                        using (var mergeWithListContains = DebugStopwatchManager.Create("Merge With List - Contains", loop))
                        {
                            using (var offlineMerge = DebugStopwatchManager.Create("OfflineManager.Merge", loop))
                            {
                                using (var migrateConnection = DebugStopwatchManager.Create("Migrate Connection", loop))
                                {
                                    using (var init = DebugStopwatchManager.Create("Initialize", loop))
                                    {
                                        foreach (var c in sortedList)
                                        {
                                            if (c != null)
                                            {
                                                // Only New entries are migrated and initialized. An
                                                // expired entry with meta information and a default
                                                // status gets the fixed status identifier below, and
                                                // a missing creator becomes the localized unknown
                                                // label.
                                                if (c.IntelligentCacheAction == IntelligentCacheAction.New)
                                                {
                                                    migrateConnection.Run();
                                                    MigrationConnectionManager.MigrateConnection(engine, c);
                                                    migrateConnection.Pause();

                                                    init.Run();
                                                    c.Initialize();

                                                    if (c.HasMetaInformation && c.IsExpired && ConnectionStatusManager.IsDefault(c))
                                                    {
                                                        c.Status = "{7B926104-9C7E-4c91-BDAC-DFCCC36B8D70}";
                                                    }

                                                    if (string.IsNullOrEmpty(c.CreatedBy))
                                                    {
                                                        c.CreatedBy = UIResources.lblUnknown;
                                                    }

                                                    init.Pause();
                                                }

                                                // Shared templates are registered as templates and
                                                // merged offline, but are not added to the engine
                                                // list in this loop.
                                                if (c.SharedTemplate)
                                                {
                                                    offlineMerge.Run();
                                                    TemplateManager.AddTemplate(c);
                                                    OfflineManager.Merge(engine, c);
                                                    offlineMerge.Pause();
                                                }
                                                else if (c.RepositoryID.ToGuid() != RepositoryManager.GlobalRepositoryID)
                                                {
                                                    // Reached only for entries outside the global
                                                    // repository; non-template entries of the global
                                                    // repository are skipped by this loop. An offline
                                                    // repository entry becomes the engine root when New
                                                    // and is merged offline, never added to the list
                                                    // here.
                                                    if (c.ConnectionType == ConnectionType.ManageSOfflineRepository)
                                                    {
                                                        if (c.IntelligentCacheAction == IntelligentCacheAction.New)
                                                        {
                                                            engine.RootConnection = c;
                                                        }

                                                        offlineMerge.Run();
                                                        OfflineManager.Merge(engine, c);
                                                        offlineMerge.Pause();
                                                    }
                                                    else if (idList.Contains(c.ID))
                                                    {
                                                        // A repeated ID is added as-is in bulk mode;
                                                        // otherwise it is merged into the list without the
                                                        // offline store or the ID map.
                                                        if (emptyList)
                                                        {
                                                            toAdd.Add(c);
                                                        }
                                                        else
                                                        {
                                                            mergeWithListContains.Run();
                                                            MergeWithList(engine, c, false, false);
                                                            mergeWithListContains.Pause();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        idList.Add(c.ID);

                                                        // A first occurrence in bulk mode is queued for the
                                                        // list and, when requested, for the offline store.
                                                        if (emptyList)
                                                        {
                                                            toAdd.Add(c);
                                                            if (mergeToOffline)
                                                            {
                                                                toAddOffline.Add(c);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            mergeWithList.Run();

                                                            // The ID-to-entries map is built once, on the first
                                                            // per-entry merge, and reused for the rest of the
                                                            // loop instead of being rebuilt for each entry.
                                                            if (map == null)
                                                            {
                                                                map = engine.InternalConnectionList.List.GroupBy(t => t.ID, r => r).ToDictionary(t => t.Key, f => f.ToList());

                                                            }
                                                            MergeWithList(engine, c, mergeToOffline, true, map);
                                                            mergeWithList.Pause();
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The bulk adds run after the loop, so every entry was migrated and initialized
                // before any reaches the list.
                if (emptyList)
                {
                    using (var perf = DebugStopwatchManager.Create("Merge Full List"))
                    {
                        using (var connectionsTime = DebugStopwatchManager.Create("Connections", perf))
                        {
                            using (var offlineTime = DebugStopwatchManager.Create("Offline", perf))
                            {
                                connectionsTime.Run();
                                engine.InternalConnectionList.AddRange(toAdd.ToArray());
                                connectionsTime.Pause();

                                if (mergeToOffline)
                                {
                                    offlineTime.Run();
                                    OfflineManager.Merge(engine, toAddOffline.ToArray());
                                    offlineTime.Pause();
                                }
                            }
                        }
                    }
                }

                Connection[] clone;

                using (var filter = DebugStopwatchManager.Create("Filter"))
                {
                    // The merged contents pass through private vault mode, protected group
                    // injection, security filtering, role filtering and data source filters.
                    // Protected groups are then extracted against the filtered result.
                    engine.SetConnectionsPrivateVaultModeIfRequired();

                    var allConnections = InjectProtectedGroups(engine);
                    clone = FilterSecurity(engine.DataSource, allConnections, OfflineManager.IsOffline);

                    clone = SecurityRoleManager.FilterSecurity(clone);
                    clone = ApplyDataSourceFilters(engine.DataSource, clone);

                    ExtractProtectedGroups(engine.DataSource, allConnections, clone);
                }

                // Reset runs only after the filtered array has been built from the merged
                // contents. Those contents are added back, and a root connection is ensured.
                engine.Reset(false, false, false);

                engine.InternalConnectionList.AddRange(clone);

                engine.EnsureRootConnectionExists();
            }
            finally
            {
                Connection.IsLoading = false;
            }
        }

        /// <summary>
        /// Removes every entry with this ID from the engine, or from the current UI engine when
        /// none is given, including copies under several groups. An empty Guid does nothing.
        /// </summary>
        internal static void RemoveConnectionByID(Guid id, ConnectionEngine engine = null)
        {
            if (engine == null)
            {
                engine = EngineCurrencyManager.CurrentUIEngine;
            }

            if (id == Guid.Empty)
            {
                return;
            }

            engine.InternalConnectionList.RemoveAll(c => c.ID == id);
        }

        /// <summary>
        /// Removes from result the entries under connectionGroup's group path, optionally disposing
        /// them. It returns whether anything was removed, and false for null or empty input.
        /// </summary>
        internal static bool RemoveConnectionsInGroup(Connection connectionGroup, List<Connection> result, bool dispose = false)
        {
            if (connectionGroup == null || result == null || result.Count == 0)
            {
                return false;
            }

            var groupStart = connectionGroup.GroupMain.EnsureTraillingSlash();
            var hasRemoved = false;

            // Walking backward keeps RemoveAt from shifting entries that have not been visited
            // yet.
            for (int i = result.Count - 1; i > -1; i--)
            {
                var current = result[i];
                // Entries pending deletion and offline repository entries are kept. The
                // first-character and Group prefix tests come before the final test, which
                // compares slash-terminated paths built from connectionGroup's GroupMain. So group
                // Servers matches Servers and entries below it, but not ServersOld.
                if (current.IntelligentCacheAction != IntelligentCacheAction.Delete && current.ConnectionType != ConnectionType.ManageSOfflineRepository && !string.IsNullOrEmpty(current.GroupMain) && !string.IsNullOrEmpty(connectionGroup.Group) && current.GroupMain[0] == connectionGroup.Group[0] && current.GroupMain.StartsWith(connectionGroup.Group) && current.GroupMain.EnsureTraillingSlash().StartsWith(groupStart))
                {
                    result.RemoveAt(i);
                    hasRemoved = true;

                    if (dispose)
                    {
                        current.Dispose();
                    }
                }
            }

            return hasRemoved;
        }

        /// <summary>
        /// The entry goes to the engine list only with a non-null engine. The offline merge depends
        /// only on addToOffline.
        /// </summary>
        private static void AddToList(ConnectionEngine engine, Connection connection, bool addToOffline)
        {
            if (engine != null)
            {
                engine.InternalConnectionList.Add(connection);
            }

            if (addToOffline)
            {
                OfflineManager.Merge(engine, connection);
            }
        }

        /// <summary>
        /// Returns the same array unchanged when there is no data source, the list is null or
        /// empty, or no filters are defined. Otherwise it returns a new array of the entries the
        /// filters include.
        /// </summary>
        private static Connection[] ApplyDataSourceFilters(BaseConnectionDataSource dataSource, Connection[] connectionList)
        {
            if (dataSource == null)
            {
                return connectionList;
            }

            if (connectionList.IsNullOrEmpty())
            {
                return connectionList;
            }

            if (!dataSource.Filters.HasFilters)
            {
                return connectionList;
            }

            return connectionList.Where(c => dataSource.Filters.Include(c)).ToArray();
        }

        /// <summary>
        /// Adjusts the connection for the requested open mode and may rewrite the mode through ref.
        /// It returns false when opening should stop.
        /// </summary>
        private static bool ApplyOpenConnectionMode(Connection connection, ref OpenConnectionMode openConnectionMode)
        {
            switch (openConnectionMode)
            {
                case OpenConnectionMode.NodeSelectView:
                    connection.AlternateHostMode = AlternateHostMode.NodeSelectView;
                    break;

                case OpenConnectionMode.RdpConsoleMode:
                case OpenConnectionMode.RdpAdministrativeMode:
                case OpenConnectionMode.RdpRestrictedAdministrationMode:
                    // Stored host and linked credentials are cleared so these RDP modes always ask
                    // for credentials.
                    connection.HostDomain = string.Empty;
                    connection.HostPassword = string.Empty;
                    connection.HostUserName = string.Empty;
                    connection.CredentialConnectionID = string.Empty;
                    connection.PersonalConnectionID = string.Empty;
                    connection.PromptCredentials = true;

                    // Unless this is RDP with host-handled prompting enabled, the application asks
                    // for the login itself. The RDP user and domain are prefilled with an empty
                    // password, and the mode drops to Normal. Cancelling returns false; otherwise
                    // the entered values become the host credentials.
                    if (connection.ConnectionType != ConnectionType.RDP || !OptionManager.Options.RDPOpenPromptCredentialHandleByHost)
                    {
                        connection.PromptCredentials = false;
                        openConnectionMode = OpenConnectionMode.Normal;

                        IUserLoginResult login = UIService.ShowUserLogin(connection.RDP.UserName, connection.RDP.Domain, string.Empty);

                        if (login.Cancel)
                        {
                            return false;
                        }

                        connection.HostUserName = login.UserName;
                        connection.HostDomain = login.Domain;
                        connection.HostPassword = login.Password;
                    }
                    break;

                // Edit, Editor and any mode not listed here leave the connection unchanged and
                // return true.
                case OpenConnectionMode.Edit:
                case OpenConnectionMode.Editor:
                    break;

                case OpenConnectionMode.Custom:
                    // Custom opening stops when PrepareCustomOpen reports failure.
                    if (!ConnectionTypeManager.PrepareCustomOpen(connection))
                    {
                        return false;
                    }
                    break;
            }

            return true;
        }
    }
}
