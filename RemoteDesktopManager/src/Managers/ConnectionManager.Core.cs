using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;
using Connection = Daldevel.RemoteDesktopManager.Business.Connection;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The core of the entry manager: the selected data source and its state, creating, adding,
    /// copying and deleting entries, reading their credentials, and the checks on their running
    /// sessions.
    /// </summary>
    public static partial class ConnectionManager
    {
        #region State

        /// <summary>The selected data source. Choosing another one forgets what was loaded from the previous one.</summary>
        public static BaseConnectionDataSource DataSource
        {
            get => dataSource;
            set
            {
                if (ReferenceEquals(dataSource, value))
                    return;

                dataSource = value;
                IsReady = false;
                PrivateConnectionManager.ClearDataSources();
            }
        }

        public static string DataSourceID => DataSource?.ID.ToString();

        public static Guid? DataSourceIDGuid => DataSource?.ID;

        /// <summary>The selected data source's settings, as its engine loaded them.</summary>
        public static DataSourceSettings DataSourceSettings => EngineCurrencyManager.DataSourceEngine?.DataSourceSettings;

        /// <summary>The selected data source's entries are loaded.</summary>
        public static bool IsReady { get; set; }

        public static bool IsReadyOrOffline => IsReady || OfflineManager.IsOffline;

        /// <summary>Raised while a logoff refreshes the view, so that the refresh empties the engine instead of loading.</summary>
        public static bool IsInLogOffState { get; private set; }

        /// <summary>The entries the views show (an entry in several groups appears once per group).</summary>
        public static Connection[] Connections => EngineCurrencyManager.CurrentUIEngine?.ConnectionsCache ?? new Connection[0];

        /// <summary>The entries that open a session (not folders, credentials, data entries, documents, contacts or the vault's own entries).</summary>
        public static Connection[] Sessions => Connections.Where(IsSession).ToArray();

        /// <summary>The entries once each, whatever the number of groups they are in.</summary>
        public static Connection[] ConnectionsNoMultiGroup()
        {
            return Connections.Where(c => c != null).GroupBy(c => c.ID).Select(g => g.First()).ToArray();
        }

        public static bool Exists(Guid id)
        {
            return EngineCurrencyManager.DataSourceEngine?.FindConnection(id) != null;
        }

        /// <summary>The groups the entries are in, each once, in order.</summary>
        public static string[] DistinctGroupList(Connection[] items)
        {
            if (items == null)
                return new string[0];

            return items.Where(c => c != null).SelectMany(c => (string[])c.Groups).Where(g => !string.IsNullOrEmpty(g))
                .Distinct(StringComparer.CurrentCultureIgnoreCase).OrderBy(g => g, StringComparer.CurrentCultureIgnoreCase).ToArray();
        }

        /// <summary>The entry with that ID is a VPN entry.</summary>
        public static bool IsVPNType(string connectionID)
        {
            var connection = EngineCurrencyManager.DataSourceEngine?.FindConnection(connectionID);
            return connection != null && connection.ConnectionType == ConnectionType.VPN;
        }

        /// <summary>The data source's settings leave this kind of entry out.</summary>
        public static bool IsExcludedType(IConnectionTypeDescriptor descriptor)
        {
            if (descriptor == null)
                return false;

            return OptionManager.Options.IsExludedType(descriptor.TypeID) || (DataSourceSettings != null && DataSourceSettings.IsExludedType(descriptor.TypeID));
        }

        public static void LoadDataSourceSettingsFromOfflineIfNotYetLoaded(BaseConnectionDataSource connectionDataSource)
        {
            LoadDataSourceSettingsFromOfflineIfNotYetLoaded(connectionDataSource?.Engine);
        }

        /// <summary>An engine without settings takes those of the offline copy, when there is one.</summary>
        public static void LoadDataSourceSettingsFromOfflineIfNotYetLoaded(ConnectionEngine engine)
        {
            if (engine?.DataSource == null || engine.IsDataSourceSettingsLoaded || !OfflineManager.OfflineModeAvailable(engine.DataSource))
                return;

            LoadDataSourceSettingsFromOffline(engine);
        }

        #endregion

        #region Creating entries

        /// <summary>A new entry of that type; with useDefaultSettings it takes the option defaults.</summary>
        public static Connection CreateConnectionInstance(ConnectionType connectionType = ConnectionType.Default, bool useDefaultSettings = false)
        {
            var connection = new Connection();
            connection.ConnectionType = connectionType;

            if (useDefaultSettings)
                SetDefaultOptions(connection, connectionType);

            return connection;
        }

        /// <summary>A new entry of that type that belongs to the selected data source and its repository.</summary>
        public static Connection CreateConnectionDynamicInstance(ConnectionType connectionType = ConnectionType.Default, bool useDefaultSettings = false)
        {
            var connection = CreateConnectionInstance(connectionType, useDefaultSettings);

            if (DataSource != null)
            {
                connection.DataSourceID = DataSource.ID.ToString();
                connection.RepositoryID = EngineCurrencyManager.DataSourceEngine?.RepositoryID;
            }

            return connection;
        }

        /// <summary>A new entry of the type named (ignoring case); null for a name that is no type.</summary>
        public static Connection CreateConnectionByTypeName(string connectionTypeName, string subType)
        {
            if (!Enum.TryParse(connectionTypeName, true, out ConnectionType connectionType))
                return null;

            var connection = CreateConnectionDynamicInstance(connectionType, true);
            connection.ConnectionSubType = subType;
            return connection;
        }

        /// <summary>A new entry in the group: from the template when one is named (and found), else of the type.</summary>
        public static Connection CreateNewConnection(string currentGroup, string templateId, ConnectionType connectionType)
        {
            Connection connection = null;
            if (!string.IsNullOrEmpty(templateId))
                connection = TemplateManager.CreateFromTemplate(templateId, false);

            if (connection == null)
                connection = CreateConnectionDynamicInstance(connectionType, true);

            connection.Group = currentGroup ?? string.Empty;
            return connection;
        }

        /// <summary>A new data entry in the group the view shows.</summary>
        public static Connection CreateDataEntryConnection(IConnectionSource source)
        {
            var connection = CreateConnectionDynamicInstance(ConnectionType.DataEntry, true);
            connection.Group = (source as Forms.IMainForm)?.CurrentGroup ?? string.Empty;
            return connection;
        }

        /// <summary>A new folder entry for the folder path: named after its last folder.</summary>
        public static Connection CreateGroupConnection(string currentGroup)
        {
            var connection = CreateConnectionDynamicInstance(ConnectionType.Group, true);
            var group = (currentGroup ?? string.Empty).Trim('\\');
            connection.Group = group;
            connection.Name = group.Split('\\').Last();
            return connection;
        }

        /// <summary>A folder entry standing for a folder path no entry holds (it is shown, never saved).</summary>
        public static Connection CreateVirtualGroupConnection(string currentGroup)
        {
            var connection = CreateGroupConnection(currentGroup);
            connection.GroupDetails.IsVirtual = true;
            return connection;
        }

        /// <summary>A copy of the entry with a new ID, named as a copy in its group; cloneSubConnections copies its sub-entries too.</summary>
        public static Connection CloneConnection(Connection connection, bool cloneSubConnections)
        {
            if (connection == null)
                return null;

            var clone = connection.Copy(new ConnectionCopyParameters { ChangeID = true, IncludeSubConnections = cloneSubConnections });
            clone.Name = FormatCopyName(connection.Name, connection.ConnectionType, connection.GroupMain);
            clone.CreatedBy = null;
            clone.UpdatedBy = null;
            return clone;
        }

        public static string FormatCopyName(Connection connection, string destinationGroup, ConnectionEngine engine) => FormatCopyName(connection?.Name, connection?.ConnectionType ?? ConnectionType.Default, destinationGroup, engine);

        /// <summary>
        /// The name a copy gets in the destination group: with the copy suffix when the options ask
        /// for one, then numbered (" - 000", " - 001", …) while an entry of the same type already
        /// has the name there.
        /// </summary>
        public static string FormatCopyName(string connectionName, ConnectionType connectionType, string destinationGroup, ConnectionEngine engine = null)
        {
            engine = engine ?? EngineCurrencyManager.CurrentUIEngine;
            var name = connectionName ?? string.Empty;

            if (OptionManager.Options.DuplicateEntrySuffixMethod == DuplicateEntrySuffixMethod.Default)
                name += OptionManager.Options.DuplicateEntrySuffix;

            if (engine == null)
                return name;

            var group = (destinationGroup ?? string.Empty).TrimEnd('\\');
            var taken = new HashSet<string>(engine.ConnectionsCache
                .Where(c => c != null && c.ConnectionType == connectionType
                    && string.Equals(((string)(c.ConnectionType == ConnectionType.Group ? c.ParentGroupName : c.GroupMain) ?? string.Empty).TrimEnd('\\'), group, StringComparison.OrdinalIgnoreCase))
                .Select(c => (string)c.Name), StringComparer.CurrentCultureIgnoreCase);

            while (taken.Contains(name))
                name = NextIncrementalName(name);

            return name;
        }

        /// <summary>A stamp of the entries' state (IDs and last changes): two stamps differ when an entry changed.</summary>
        public static string CreateStamp(Connection[] connectionToStamps)
        {
            var text = new StringBuilder();
            foreach (var connection in (connectionToStamps ?? new Connection[0]).Where(c => c != null).OrderBy(c => c.ID))
            {
                DateTime? updated = connection.UpdateDateTime;
                text.Append(connection.ID).Append('|').Append(updated?.Ticks ?? 0).Append(';');
            }

            using (var sha = SHA256.Create())
            {
                return Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(text.ToString())));
            }
        }

        public static Connection[] ChangeConnectionsIDs(Connection[] connections, RDMImport rdmImport = null)
        {
            return ChangeConnectionsIDs(connections, out _, rdmImport);
        }

        /// <summary>
        /// Gives the entries new IDs and points every link between them (parent, linked
        /// credentials, VPN, gateway, …) and the import's attachments and handbook pages at the new
        /// IDs. idMapping tells the new ID of each old one.
        /// </summary>
        public static Connection[] ChangeConnectionsIDs(Connection[] connections, out Dictionary<string, string> idMapping, RDMImport rdmImport = null)
        {
            idMapping = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (connections == null)
                return new Connection[0];

            var map = new Dictionary<Guid, Guid>();
            foreach (var connection in connections.Where(c => c != null))
            {
                Guid oldId = connection.ID;
                if (!map.ContainsKey(oldId))
                    map[oldId] = Guid.NewGuid();

                connection.ID = map[oldId];
                idMapping[oldId.ToString()] = map[oldId].ToString();
            }

            foreach (var connection in connections.Where(c => c != null))
                RemapIDs(connection, map, 0, new HashSet<object>(ReferenceEqualityComparer.Instance));

            if (rdmImport != null)
            {
                foreach (AttachmentItem attachment in rdmImport.AttachmentItems ?? new AttachmentItem[0])
                {
                    Guid oldId = attachment?.ConnectionID ?? Guid.Empty;
                    if (map.TryGetValue(oldId, out Guid newId))
                        attachment.ConnectionID = newId;
                }

                foreach (ConnectionHandbookPage page in rdmImport.ConnectionHandbookPages ?? new ConnectionHandbookPage[0])
                {
                    Guid oldId = page?.ConnectionID ?? Guid.Empty;
                    if (map.TryGetValue(oldId, out Guid newId))
                        page.ConnectionID = newId;
                }
            }

            return connections;
        }

        #endregion

        #region Adding and deleting

        /// <summary>
        /// Saves a new entry in the data source (the private vault's while it is the current one,
        /// unless forced shared or told not to look) and shows it at once.
        /// </summary>
        public static void AddConnection(BaseConnectionDataSource connectionDataSource, Connection connection, bool isSharedTemplate, bool forceSharedConnection = false, bool skipPrivateVaultDataSourceCheck = false)
        {
            if (connection == null)
                return;

            connectionDataSource = connectionDataSource ?? DataSource;
            if (!skipPrivateVaultDataSourceCheck && !forceSharedConnection && PrivateConnectionManager.IsCurrent && PrivateConnectionManager.PrivateDataSource != null)
                connectionDataSource = PrivateConnectionManager.PrivateDataSource;

            if (connectionDataSource == null)
                return;

            connection.SharedTemplate = isSharedTemplate;
            connection.DataSourceID = connectionDataSource.ID.ToString();
            if (string.IsNullOrEmpty(connection.RepositoryID))
                connection.RepositoryID = connectionDataSource.Engine.RepositoryID;

            SaveConnection(connectionDataSource, connection, null, ConnectionDataSourceDestination.None, true, true);

            if (OfflineManager.IsOffline)
                return;

            if (isSharedTemplate)
            {
                TemplateManager.AddTemplate(connection, false);
            }
            else if (connectionDataSource.Engine.FindConnection(connection.ID, connection.GroupMain) == null)
            {
                AddToList(connectionDataSource.Engine, connection, false);
                ReSortConnections(connectionDataSource.Engine);
            }
        }

        /// <summary>Deletes the entry from the data source and from what is loaded; false when the data source did not delete it.</summary>
        public static bool DeleteConnection(BaseConnectionDataSource connectionDataSource, Connection connection)
        {
            if (connection == null)
                return false;

            connectionDataSource = connectionDataSource ?? DataSource;
            if (connectionDataSource == null || connectionDataSource.IsReadOnly)
                return false;

            if (!connectionDataSource.DeleteConnection(connection))
                return false;

            var engine = connectionDataSource.Engine;
            RemoveConnectionByID(connection.ID, engine);
            if (connection.ConnectionType == ConnectionType.Group)
                RemoveConnectionsInGroup(connection, engine.InternalConnectionList.List);

            ReSortConnections(engine);
            return true;
        }

        #endregion

        #region Credentials

        /// <summary>
        /// The user, domain and password the entry logs on with: with applyCredentials its linked
        /// credentials are resolved first. Without bypassCanCopyPassword the password is only given
        /// to a user allowed to see it.
        /// </summary>
        public static CredentialInfo ExtractCredentials(Connection connection, bool applyCredentials, CredentialResolveMode resolveMode, bool bypassCanCopyPassword = false)
        {
            if (connection == null)
                return new CredentialInfo();

            var source = applyCredentials ? Prepare(connection, true, false, false, true, true, false, resolveMode) ?? connection : connection;
            var info = ConnectionTypeManager.GetHostCredentialInfo(source, CredentialTypeManager.IsResolving(resolveMode));

            if (!bypassCanCopyPassword && !SecurityManager.AllowRevealPassword(connection, true))
                info.Password = string.Empty;

            return info;
        }

        public static string ExtractUserName(Connection connection, bool applyCredentials)
        {
            return ExtractCredentials(connection, applyCredentials, CredentialResolveMode.Preset, true).UserName;
        }

        public static string ExtractDomain(Connection connection, bool applyCredentials)
        {
            return ExtractCredentials(connection, applyCredentials, CredentialResolveMode.Preset, true).Domain;
        }

        /// <summary>The entry's password; the stored one (Preset) unless a resolving mode is asked for.</summary>
        public static string ExtractPassword(Connection connection, CredentialResolveMode resolving = CredentialResolveMode.Preset, bool bypassCanCopyPassword = false)
        {
            return ExtractCredentials(connection, CredentialTypeManager.IsResolving(resolving), resolving, bypassCanCopyPassword).Password;
        }

        /// <summary>The host the entry connects to: with applyCredentials as prepared for opening (alternate host, variables).</summary>
        public static string ExtractHostName(Connection connection, bool applyCredentials)
        {
            if (connection == null)
                return string.Empty;

            var source = applyCredentials ? Prepare(connection, false, true, false) ?? connection : connection;
            return ConnectionTypeManager.GetHost(source, applyCredentials);
        }

        /// <summary>The private key text the entry holds (of its key, or of the credential entry it is).</summary>
        public static string ExtractPrivateKeyData(Connection connection)
        {
            return ConnectionTypeManager.GetPrivateKey(connection)?.PrivateKeyData;
        }

        #endregion

        #region Running sessions

        public static bool CanFocusConnection(Connection connection) => CanFocusConnection(new[] { connection });

        /// <summary>One of the entries has a session that is running.</summary>
        public static bool CanFocusConnection(Connection[] currentConnections)
        {
            return RunningSessions(currentConnections).Any();
        }

        /// <summary>
        /// Brings the entry's running session forward. An embedded session is shown by its view;
        /// a session in an outside program runs in its own window, which the user is pointed at.
        /// </summary>
        public static void FocusConnection(Connection connection)
        {
            var watcher = RunningSessions(new[] { connection }).FirstOrDefault();
            if (watcher == null)
                return;

            var view = EmbeddedViewService.GetEmbeddedView(watcher.ConnectionResult);
            LogManager.LogInfo(view != null && view.Connected
                ? $"Session {connection.Name} is open in this application."
                : $"Session {connection.Name} is open (process {watcher.ConnectionResult.Process?.Id}).");
        }

        public static bool CanCloseConnection(Connection connection) => CanCloseConnection(new[] { connection });

        public static bool CanCloseConnection(Connection[] currentConnections)
        {
            return RunningSessions(currentConnections).Any();
        }

        /// <summary>Ends the entry's running sessions (the before-disconnect events run first).</summary>
        public static void CloseConnection(Connection connection)
        {
            var watchers = RunningSessions(new[] { connection }).ToArray();
            if (watchers.Length == 0)
                return;

            if (!EventManager.ExecuteOnBeforeDisconnect(connection))
                return;

            foreach (var watcher in watchers)
            {
                watcher.ConnectionResult.Close();
                watcher.Check();
            }
        }

        /// <summary>A script can run on entries whose sessions are running.</summary>
        public static bool CanExecuteScript(Connection[] currentConnections)
        {
            return currentConnections != null && currentConnections.Length > 0 && currentConnections.All(c => RunningSessions(new[] { c }).Any());
        }

        public static QuickScriptActionState CanExecuteQuickScript(Connection[] currentConnections)
        {
            if (currentConnections == null || currentConnections.Length == 0)
                return QuickScriptActionState.None;

            return CanExecuteScript(currentConnections) ? QuickScriptActionState.Enabled : QuickScriptActionState.Disabled;
        }

        /// <summary>A terminal script can run on terminal entries whose sessions are running.</summary>
        public static bool CanExecuteTerminalScript(Connection[] currentConnections)
        {
            return CanExecuteScript(currentConnections) && currentConnections.All(DaldevelTerminalManager.IsTerminalScriptSupported);
        }

        public static bool CanLogOffConnections(Connection[] currentConnections)
        {
            return currentConnections != null && currentConnections.Any(c => c != null && RunningSessions(new[] { c }).Any() && ConnectionTypeManager.CanLogOff(c));
        }

        #endregion

        #region Open-session comments

        /// <summary>The comment and ticket number to log with the open: those given ahead (command line); none is asked for here.</summary>
        private static OpenSessionComment GetMessageOpenSession(Connection connection, string comment, string ticketNumber)
        {
            if (connection == null || (string.IsNullOrEmpty(comment) && string.IsNullOrEmpty(ticketNumber)))
                return null;

            return new OpenSessionComment(comment, ticketNumber);
        }

        /// <summary>The comment to log when the browser extension opens the entry; cancel tells that the user refused.</summary>
        public static OpenSessionComment GetMessageOpenSessionFormBrowserExtension(Connection connection, out bool cancel)
        {
            cancel = connection == null;
            return GetMessageOpenSession(connection, null, null);
        }

        /// <summary>The comment to log when the entry's password is shown.</summary>
        public static OpenSessionComment GetMessagePasswordViewed(Connection connection)
        {
            return GetMessageOpenSession(connection, null, null);
        }

        #endregion

        #region Private

        private static BaseConnectionDataSource dataSource;
        private static bool firstLoad = true;
        private static readonly System.Timers.Timer refreshTimer = new System.Timers.Timer { AutoReset = true };
        private static Guid currentDataSourceID;

        /// <summary>The kinds of entry the gateway can carry.</summary>
        private static readonly ConnectionType[] DaldevelGatewayTypes =
        {
            ConnectionType.RDP, ConnectionType.TerminalServices, ConnectionType.SSH, ConnectionType.SSHShell, ConnectionType.Terminal, ConnectionType.Telnet,
            ConnectionType.VNC, ConnectionType.AppleRemoteDesktop, ConnectionType.WebBrowser, ConnectionType.PowerShell, ConnectionType.FTP, ConnectionType.Scp
        };

        private static readonly ConnectionType[] NonSessionTypes =
        {
            ConnectionType.Group, ConnectionType.Credential, ConnectionType.IndependentCredential, ConnectionType.DataEntry, ConnectionType.Document,
            ConnectionType.Contact, ConnectionType.AppConfig, ConnectionType.ManageSOfflineRepository, ConnectionType.MetaPrivateVaultConnection,
            ConnectionType.PasswordManagerFolder, ConnectionType.Synchronizer
        };

        private static bool IsSession(Connection connection)
        {
            return connection != null && Array.IndexOf(NonSessionTypes, (ConnectionType)connection.ConnectionType) < 0;
        }

        private static bool IsSupportedByDaldevelGateway(ConnectionType connectionType)
        {
            return Array.IndexOf(DaldevelGatewayTypes, connectionType) >= 0;
        }

        /// <summary>
        /// A copy of a multi-group entry is made for a group unless the group is blank, or the
        /// folders being loaded are known and none of them is that group.
        /// </summary>
        private static bool IsGroupAllowed(string group, List<Connection> loadedGroups)
        {
            if (string.IsNullOrWhiteSpace(group))
                return false;

            if (loadedGroups == null || loadedGroups.Count == 0)
                return true;

            var path = group.TrimEnd('\\');
            return loadedGroups.Any(g => string.Equals(((string)g.GroupMain ?? string.Empty).TrimEnd('\\'), path, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The password of the entry changed since it was loaded (compared with the loaded copy).</summary>
        private static bool PasswordHasChanged(Connection connection) => PasswordHasChanged(connection, EngineCurrencyManager.DataSourceEngine?.FindConnection(connection?.ID ?? Guid.Empty));

        /// <summary>The permissions of the entry changed since it was loaded (compared with the loaded copy).</summary>
        private static bool PermissionHasChanged(Connection connection) => PermissionHasChanged(connection, EngineCurrencyManager.DataSourceEngine?.FindConnection(connection?.ID ?? Guid.Empty));

        private static IEnumerable<ConnectionWatcher> RunningSessions(Connection[] connections)
        {
            if (connections == null)
                return Enumerable.Empty<ConnectionWatcher>();

            var ids = new HashSet<Guid>(connections.Where(c => c != null).Select(c => (Guid)c.ID));
            return OpenedConnectionManager.OpenedConnections.Where(w => !w.IsClosed && !w.ConnectionResult.IsClosed && ids.Contains(w.ConnectionID));
        }

        /// <summary>Replaces, in the text properties of the entry and of its setting groups, every ID that was changed.</summary>
        private static void RemapIDs(object target, Dictionary<Guid, Guid> map, int depth, HashSet<object> visited)
        {
            if (target == null || depth > 3 || !visited.Add(target))
                return;

            foreach (var property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    continue;

                var type = property.PropertyType;
                if (type == typeof(string))
                {
                    if (!property.CanWrite || property.GetSetMethod() == null)
                        continue;

                    var value = property.GetValue(target) as string;
                    if (!string.IsNullOrEmpty(value) && Guid.TryParse(value.Trim(), out Guid oldId) && map.TryGetValue(oldId, out Guid newId))
                        property.SetValue(target, newId.ToString());
                }
                else if (type.IsClass && type != typeof(Connection) && !typeof(IEnumerable).IsAssignableFrom(type)
                         && type.Namespace != null && type.Namespace.StartsWith("Daldevel.RemoteDesktopManager", StringComparison.Ordinal))
                {
                    RemapIDs(property.GetValue(target), map, depth + 1, visited);
                }
            }
        }

        #endregion
    }
}
