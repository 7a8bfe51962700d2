/*
 * Exposes connection operations through IConnectionService by forwarding each call to static
 * members of ConnectionManager. The three status members go to ConnectionStatusManager instead.
 * The class keeps no fields, so every instance reads and writes the same manager state: setting
 * DataSource or IsReady through one instance changes what every other caller sees. Return values,
 * out values and exceptions come straight back from the managers, and nothing is cached, checked
 * or reordered in between. Every argument is passed on explicitly, so the default parameter values
 * declared in this class are the ones that apply.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using System.Collections.Generic;


namespace Daldevel.RemoteDesktopManager.Services
{

    /// <summary>
    /// The class holds no fields, so any number of instances can exist and none can drift out of
    /// step with the others or with direct users of ConnectionManager.
    /// </summary>
    public class ConnectionService : IConnectionService
    {
        /// <summary>
        /// Returns whatever array the manager exposes at the moment of the call. Nothing is stored
        /// here, so two reads can give different arrays if the manager's state changes between
        /// them.
        /// </summary>
        public Connection[] Connections => ConnectionManager.Connections;

        /// <summary>
        /// Both accessors go to the shared manager property, so a value set here is the one every
        /// other component reads back.
        /// </summary>
        public BaseConnectionDataSource DataSource
        {
            get => ConnectionManager.DataSource;
            set => ConnectionManager.DataSource = value;
        }

        public string DataSourceID => ConnectionManager.DataSourceID;

        public DataSourceSettings DataSourceSettings => ConnectionManager.DataSourceSettings;

        /// <summary>
        /// Writable, unlike IsReadyOrOffline below. Assigning it here changes the readiness flag
        /// for all users of ConnectionManager, not just for this service.
        /// </summary>
        public bool IsReady
        {
            get => ConnectionManager.IsReady;
            set => ConnectionManager.IsReady = value;
        }

        public bool IsReadyOrOffline => ConnectionManager.IsReadyOrOffline;

        /// <summary>
        /// A fixed identifier string that is the same for every instance and does not depend on any
        /// manager state.
        /// </summary>
        public string ServiceName => "ConnectionService";

        public Connection[] Sessions => ConnectionManager.Sessions;

        /// <summary>
        /// All five arguments are forwarded positionally in declaration order. When a caller omits
        /// the two trailing flags, false is passed explicitly to the manager for each.
        /// </summary>
        public void AddConnection(BaseConnectionDataSource dataSource, Connection connection, bool isSharedTemplate, bool forceSharedConnection = false, bool skipPrivateVaultDataSourceCheck = false)
        {
            ConnectionManager.AddConnection(dataSource, connection, isSharedTemplate, forceSharedConnection, skipPrivateVaultDataSourceCheck);
        }

        public bool CanCloseConnection(Connection[] currentConnections)
        {
            return ConnectionManager.CanCloseConnection(currentConnections);
        }

        public QuickScriptActionState CanExecuteQuickScript(Connection[] currentConnections)
        {
            return ConnectionManager.CanExecuteQuickScript(currentConnections);
        }

        public bool CanExecuteScript (Connection[] currentConnections)
        {
            return ConnectionManager.CanExecuteScript(currentConnections);
        }

        public bool CanExecuteTerminalScript(Connection[] currentConnections)
        {
            return ConnectionManager.CanExecuteTerminalScript(currentConnections);
        }

        public bool CanFocusConnection(Connection[] currentConnections)
        {
            return ConnectionManager.CanFocusConnection(currentConnections);
        }

        public bool CanLogOffConnections(Connection[] currentConnections)
        {
            return ConnectionManager.CanLogOffConnections(currentConnections);
        }

        /// <summary>
        /// This overload takes an optional RDMImport. The next one instead returns the old-to-new
        /// ID mapping through an out dictionary, which C# requires the manager to assign before
        /// returning.
        /// </summary>
        public Connection[] ChangeConnectionsIDs(Connection[] connections, RDMImport rdmImport = null)
        {
            return ConnectionManager.ChangeConnectionsIDs(connections, rdmImport);
        }

        public Connection[] ChangeConnectionsIDs(Connection[] connections, out Dictionary<string, string> idMapping)
        {
            return ConnectionManager.ChangeConnectionsIDs(connections, out idMapping);
        }

        public Connection CloneConnection(Connection connection, bool cloneSubConnections)
        {
            return ConnectionManager.CloneConnection(connection, cloneSubConnections);
        }

        public void CloseConnection(Connection connection)
        {
            ConnectionManager.CloseConnection(connection);
        }

        public Connection[] ConnectionsNoMultiGroup()
        {
            return ConnectionManager.ConnectionsNoMultiGroup();
        }

        public Connection CreateConnectionByTypeName(string connectionTypeName, string subType)
        {
            return ConnectionManager.CreateConnectionByTypeName(connectionTypeName, subType);
        }

        /// <summary>
        /// This and CreateConnectionInstance declare the same defaults, ConnectionType.Default and
        /// useDefaultSettings = false, which are applied here before the manager is called.
        /// </summary>
        public Connection CreateConnectionDynamicInstance(ConnectionType connectionType = ConnectionType.Default, bool useDefaultSettings = false)
        {
            return ConnectionManager.CreateConnectionDynamicInstance(connectionType, useDefaultSettings);
        }

        public Connection CreateConnectionInstance(ConnectionType connectionType = ConnectionType.Default, bool useDefaultSettings = false)
        {
            return ConnectionManager.CreateConnectionInstance(connectionType, useDefaultSettings);
        }

        public Connection CreateDataEntryConnection(IConnectionSource source)
        {
            return ConnectionManager.CreateDataEntryConnection(source);
        }

        public Connection CreateGroupConnection(string currentGroup)
        {
            return ConnectionManager.CreateGroupConnection(currentGroup);
        }

        public Connection CreateNewConnection(string currentGroup, string templateId, ConnectionType connectionType)
        {
            return ConnectionManager.CreateNewConnection(currentGroup, templateId, connectionType);
        }

        public string CreateStamp(Connection[] connectionToStamps)
        {
            return ConnectionManager.CreateStamp(connectionToStamps);
        }

        public Connection CreateVirtualGroupConnection(string currentGroup )
        {
            return ConnectionManager.CreateVirtualGroupConnection(currentGroup);
        }

        public bool DeleteConnection(BaseConnectionDataSource connectionDataSource, Connection connection)
        {
            return ConnectionManager.DeleteConnection(connectionDataSource, connection);
        }

        public string[] DistinctGroupList(Connection[] items)
        {
            return ConnectionManager.DistinctGroupList(items);
        }

        /// <summary>
        /// mergeToOffline defaults to true, so a two-argument call asks the manager to merge to
        /// offline.
        /// </summary>
        public void DoMergeConnections(ConnectionEngine engine, Connection[] connectionList, bool mergeToOffline = true)
        {
            ConnectionManager.DoMergeConnections(engine, connectionList, mergeToOffline);
        }

        public bool Exists(System.Guid id)
        {
            return ConnectionManager.Exists(id);
        }

        /// <summary>
        /// The return type is fully qualified with global:: so it binds to the top-level
        /// RemoteDesktopManager namespace. Inside Daldevel.RemoteDesktopManager, a bare
        /// RemoteDesktopManager name would resolve to the enclosing namespace first.
        /// </summary>
        public global::RemoteDesktopManager.AddOn.CredentialInfo ExtractCredentials(Connection connection, bool applyCredentials, CredentialResolveMode resolveMode, bool bypassCanCopyPassword = false)
        {
            return ConnectionManager.ExtractCredentials(connection, applyCredentials, resolveMode, bypassCanCopyPassword);
        }

        public string ExtractDomain(Connection connection, bool applyCredentials)
        {
            return ConnectionManager.ExtractDomain(connection, applyCredentials);
        }

        public string ExtractHostName(Connection connection, bool applyCredentials)
        {
            return ConnectionManager.ExtractHostName(connection, applyCredentials);
        }

        public string ExtractPassword(Connection connection, CredentialResolveMode resolving, bool bypassCanCopyPassword = false)
        {
            return ConnectionManager.ExtractPassword(connection, resolving, bypassCanCopyPassword);
        }

        public string ExtractPrivateKeyData(Connection connection)
        {
            return ConnectionManager.ExtractPrivateKeyData(connection);
        }

        public string ExtractUserName(Connection connection, bool applyCredentials)
        {
            return ConnectionManager.ExtractUserName(connection, applyCredentials);
        }

        public string FormatCopyName(string connectionName, ConnectionType connectionType, string destinationGroup, ConnectionEngine engine = null)
        {
            return ConnectionManager.FormatCopyName(connectionName, connectionType, destinationGroup, engine);
        }

        /// <summary>
        /// This member, GetConnectionStatusText and IsDefaultStatus route to
        /// ConnectionStatusManager rather than ConnectionManager.
        /// </summary>
        public ConnectionStatusBehavior GetConnectionStatusBehavior(Connection connection)
        {
            return ConnectionStatusManager.GetConnectionStatusBehavior(connection);
        }

        public string GetConnectionStatusText(string status)
        {
            return ConnectionStatusManager.GetConnectionStatusText(status);
        }

        /// <summary>
        /// cancel is an out parameter, so the manager must assign it. The caller receives it
        /// together with the returned comment.
        /// </summary>
        public OpenSessionComment GetMessageOpenSessionFormBrowserExtension(Connection connection, out bool cancel)
        {
            return ConnectionManager.GetMessageOpenSessionFormBrowserExtension(connection, out cancel);
        }

        public OpenSessionComment GetMessagePasswordViewed(Connection connection)
        {
            return ConnectionManager.GetMessagePasswordViewed(connection);
        }

        /// <summary>
        /// Named IsDefaultStatus here but maps onto ConnectionStatusManager.IsDefault.
        /// </summary>
        public bool IsDefaultStatus(string status)
        {
            return ConnectionStatusManager.IsDefault(status);
        }

        public bool IsExcludedType(IConnectionTypeDescriptor descriptor)
        {
            return ConnectionManager.IsExcludedType(descriptor);
        }   

        public bool LoadConnections(BaseConnectionDataSource dataSource)
        {
            return ConnectionManager.LoadConnections(dataSource);
        }

        public void LoadDataSourceSettingsFromOffline(ConnectionEngine engine)
        {
            ConnectionManager.LoadDataSourceSettingsFromOffline(engine);
        }

        /// <summary>
        /// Two overloads of the same operation, keyed either by a data source or by a
        /// ConnectionEngine. Each forwards to the matching manager overload.
        /// </summary>
        public void LoadDataSourceSettingsFromOfflineIfNotYetLoaded(BaseConnectionDataSource dataSource)
        {
            ConnectionManager.LoadDataSourceSettingsFromOfflineIfNotYetLoaded(dataSource);
        }

        public void LoadDataSourceSettingsFromOfflineIfNotYetLoaded(ConnectionEngine engine)
        {
            ConnectionManager.LoadDataSourceSettingsFromOfflineIfNotYetLoaded(engine);
        }

        public void LogConnectionCacheInfo(BaseConnectionDataSource dataSource)
        {
            ConnectionManager.LogConnectionCacheInfo(dataSource);
        }

        /// <summary>
        /// clearAuthContext defaults to true, so a bare Logoff() passes true.
        /// </summary>
        public void Logoff(bool clearAuthContext = true)
        {
            ConnectionManager.Logoff(clearAuthContext);
        }

        public ConnectionResult OpenConnection(Connection connection, OpenConnectionMode mode)
        {
            return ConnectionManager.OpenConnection(connection, mode);
        }

        /// <summary>
        /// The optional undockedWindow defaults to null and is forwarded as is. The other overload
        /// takes an OpenConnectionMode instead of a full OpenConnectionParameter.
        /// </summary>
        public ConnectionResult OpenConnection(Connection connection, OpenConnectionParameter parameter, RemoteDesktopManager.Forms.IForm undockedWindow = null)
        {
            return ConnectionManager.OpenConnection(connection, parameter, undockedWindow);
        }

        /// <summary>
        /// The array overload has no copy, isOverrideCredentials or credentialResolveMode
        /// parameters. Those exist only on the single-connection overload below, where copy and
        /// applyOverrideCredentials default to true and credentialResolveMode defaults to Auto.
        /// </summary>
        public Connection[] Prepare(Connection[] connectionList, bool applyCredentials, bool applyAlternate, bool applyVPN, bool applyOverrideCredentials)
        {
            return ConnectionManager.Prepare(connectionList, applyCredentials, applyAlternate, applyVPN, applyOverrideCredentials);
        }

        public Connection Prepare(Connection connection, bool applyCredentials, bool applyAlternate, bool applyVPN, bool copy = true, bool applyOverrideCredentials = true, bool isOverrideCredentials = false, CredentialResolveMode credentialResolveMode = CredentialResolveMode.Auto)
        {
            return ConnectionManager.Prepare(connection, applyCredentials, applyAlternate, applyVPN, copy, applyOverrideCredentials, isOverrideCredentials, credentialResolveMode);
        }

        /// <summary>
        /// Returns a bool, unlike the per-connection overloads, which return a
        /// RefreshConnectionResult. engine defaults to null.
        /// </summary>
        public bool RefreshConnections(ConnectionEngine engine = null)
        {
            return ConnectionManager.RefreshConnections(engine);
        }

        /// <summary>
        /// A call with only a Connection binds to the one-parameter overload below, because C#
        /// prefers a candidate that needs no default arguments. This overload is reached only when
        /// onlyFetchIfRefresh is passed explicitly, and the same holds for the Connection[] pair.
        /// </summary>
        public RefreshConnectionResult RefreshConnections(Connection connection, bool onlyFetchIfRefresh = false)
        {
            return ConnectionManager.RefreshConnections(connection, onlyFetchIfRefresh);
        }

        public RefreshConnectionResult RefreshConnections(Connection[] connectionList, bool onlyFetchIfRefresh = false)
        {
            return ConnectionManager.RefreshConnections(connectionList, onlyFetchIfRefresh);
        }
        /// <summary>
        /// Chosen for single-argument calls such as RefreshConnections(conn). It calls the
        /// manager's one-argument method rather than passing onlyFetchIfRefresh as false.
        /// </summary>
        public RefreshConnectionResult RefreshConnections(Connection connection)
        {
            return ConnectionManager.RefreshConnections(connection);
        }

        public RefreshConnectionResult RefreshConnections(Connection[] connectionList)
        {
            return ConnectionManager.RefreshConnections(connectionList);
        }

        public void RefreshDataSourceSettings()
        {
            ConnectionManager.RefreshDataSourceSettings();
        }

        public void RemoveConnectionByID(System.Guid id, ConnectionEngine engine = null)
        {
            ConnectionManager.RemoveConnectionByID(id, engine);
        }

        /// <summary>
        /// The caller's List instance is passed by reference, not copied, so any change the manager
        /// makes to result is visible to the caller afterwards. dispose defaults to false.
        /// </summary>
        public bool RemoveConnectionsInGroup(Connection connectionGroup, List<Connection> result, bool dispose = false)
        {
            return ConnectionManager.RemoveConnectionsInGroup(connectionGroup, result, dispose);
        } 
    
        public void ResetCache()
        {
            ConnectionManager.ResetCache();
        }

        public void RestoreConnections(Connection[] newConnections, ConnectionEngine engine = null)
        {
            ConnectionManager.RestoreConnections(newConnections, engine);
        }

        /// <summary>
        /// Five optional arguments follow. A call like SaveConnection(ds, conn) forwards original =
        /// null, DefaultSource, refreshTreeWhenOffline = true and skipDataSourceDestination =
        /// false.
        /// </summary>
        public void SaveConnection(BaseConnectionDataSource connectionDataSource, Connection connection, Connection original = null, ConnectionDataSourceDestination destination = ConnectionDataSourceDestination.DefaultSource, bool refreshTreeWhenOffline = true, bool skipDataSourceDestination = false)
        {
            ConnectionManager.SaveConnection(connectionDataSource, connection, original, destination, refreshTreeWhenOffline, skipDataSourceDestination);
        }

        /// <summary>
        /// Has the shape of a Comparison&lt;Connection&gt;, so it can be passed as a method group,
        /// as in list.Sort(service.SortConnection). The ordering rules themselves belong to the
        /// manager.
        /// </summary>
        public int SortConnection(Connection x, Connection y)
        {
            return ConnectionManager.SortConnection(x, y);
        }

        /// <summary>
        /// Follows the Try pattern: the bool result and both out values come from the manager, and
        /// C# guarantees that otpCredential and canceled are assigned before the method returns.
        /// </summary>
        public bool TryResolveConnectionOTP(Connection connection, out Connection otpCredential, out bool canceled)
        {
            return ConnectionManager.TryResolveConnectionOTP(connection, out otpCredential, out canceled);
        }
    }
}
