/*
 * Defines the contract for the connection service, an IService that works on Connection objects.
 * It covers creating connections from a type, template, group or data-entry source, and cloning,
 * saving, deleting and re-identifying them. It also loads and refreshes them from a
 * BaseConnectionDataSource or ConnectionEngine, opens and closes sessions, and pulls host, user,
 * domain, password and key data out of them. The six Can* members each take the current selection
 * as a Connection[]; five of them return bool and CanExecuteQuickScript returns a
 * QuickScriptActionState. Get-only members expose the loaded Connections and Sessions as arrays.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered ConnectionService.
    /// </summary>
    public interface IConnectionService : IService
    {
        Connection[] Connections { get; }
        BaseConnectionDataSource DataSource { get; set; }
        string DataSourceID { get; }
        DataSourceSettings DataSourceSettings { get; }
        /// <summary>
        /// Among these service contracts, this IsReady is the only one with a setter;
        /// IDataSourceService declares IsReady get-only.
        /// </summary>
        bool IsReady { get; set; }
        bool IsReadyOrOffline { get; }
        Connection[] Sessions { get; }
        /// <summary>
        /// The compiler takes default values from the member it binds to. A call through an
        /// IConnectionService reference gets the defaults declared here, and a call through the
        /// implementing class gets that class's own defaults. Both flags here default to false.
        /// </summary>
        void AddConnection(BaseConnectionDataSource dataSource, Connection connection, bool isSharedTemplate, bool forceSharedConnection = false, bool skipPrivateVaultDataSourceCheck = false);
        bool CanCloseConnection(Connection[] currentConnections);
        QuickScriptActionState CanExecuteQuickScript(Connection[] currentConnections);
        bool CanExecuteScript (Connection[] currentConnections);
        bool CanExecuteTerminalScript(Connection[] currentConnections);
        bool CanFocusConnection(Connection[] currentConnections);
        bool CanLogOffConnections(Connection[] currentConnections);
        /// <summary>
        /// A call that passes only the connections array binds to this overload, with rdmImport as
        /// null, because the other overload needs an out argument.
        /// </summary>
        Connection[] ChangeConnectionsIDs(Connection[] connections, RDMImport rdmImport = null);
        /// <summary>
        /// idMapping is an out parameter, so the implementation must assign it before every return.
        /// </summary>
        Connection[] ChangeConnectionsIDs(Connection[] connections, out Dictionary<string, string> idMapping);
        Connection CloneConnection(Connection connection, bool cloneSubConnections);
        void CloseConnection(Connection connection);
        Connection[] ConnectionsNoMultiGroup();
        Connection CreateConnectionByTypeName(string connectionTypeName, string subType);
        Connection CreateConnectionDynamicInstance(ConnectionType connectionType = ConnectionType.Default, bool useDefaultSettings = false);
        Connection CreateConnectionInstance(ConnectionType connectionType = ConnectionType.Default, bool useDefaultSettings = false);
        Connection CreateDataEntryConnection(IConnectionSource source);
        Connection CreateGroupConnection(string currentGroup);
        Connection CreateNewConnection(string currentGroup, string templateId, ConnectionType connectionType);
        string CreateStamp(Connection[] connectionToStamps);
        Connection CreateVirtualGroupConnection(string currentGroup );
        bool DeleteConnection(BaseConnectionDataSource connectionDataSource, Connection connection);
        string[] DistinctGroupList(Connection[] items);
        void DoMergeConnections(ConnectionEngine engine, Connection[] connectionList, bool mergeToOffline = true);
        bool Exists(System.Guid id);
        /// <summary>
        /// The global:: prefix is needed here. Inside Daldevel.RemoteDesktopManager.Services, a
        /// bare RemoteDesktopManager resolves through the enclosing Daldevel namespace to
        /// Daldevel.RemoteDesktopManager, not to the top-level RemoteDesktopManager.AddOn
        /// namespace.
        /// </summary>
        global::RemoteDesktopManager.AddOn.CredentialInfo ExtractCredentials(Connection connection, bool applyCredentials, CredentialResolveMode resolveMode, bool bypassCanCopyPassword = false);
        string ExtractDomain(Connection connection, bool applyCredentials);
        string ExtractHostName(Connection connection, bool applyCredentials);
        /// <summary>
        /// The CredentialResolveMode has no default here and must be passed, unlike Prepare, where
        /// it defaults to Auto.
        /// </summary>
        string ExtractPassword(Connection connection, CredentialResolveMode resolving, bool bypassCanCopyPassword = false);
        string ExtractPrivateKeyData(Connection connection);
        string ExtractUserName(Connection connection, bool applyCredentials);
        string FormatCopyName(string connectionName, ConnectionType connectionType, string destinationGroup, ConnectionEngine engine = null);
        ConnectionStatusBehavior GetConnectionStatusBehavior(Connection connection);
        string GetConnectionStatusText(string status);
        /// <summary>
        /// cancel is an out parameter, so every return path assigns it alongside the returned
        /// OpenSessionComment.
        /// </summary>
        OpenSessionComment GetMessageOpenSessionFormBrowserExtension(Connection connection, out bool cancel);
        OpenSessionComment GetMessagePasswordViewed(Connection connection);
        bool IsDefaultStatus(string status);
        bool IsExcludedType(IConnectionTypeDescriptor descriptor);
        bool LoadConnections(BaseConnectionDataSource dataSource);
        void LoadDataSourceSettingsFromOffline(ConnectionEngine engine);
        void LoadDataSourceSettingsFromOfflineIfNotYetLoaded(BaseConnectionDataSource dataSource);
        void LoadDataSourceSettingsFromOfflineIfNotYetLoaded(ConnectionEngine engine);
        void LogConnectionCacheInfo(BaseConnectionDataSource dataSource);
        void Logoff(bool clearAuthContext = true);
        ConnectionResult OpenConnection(Connection connection, OpenConnectionMode mode);
        /// <summary>
        /// RemoteDesktopManager.Forms has no global:: prefix, so it is looked up from the enclosing
        /// namespaces first, unlike the CredentialInfo type above.
        /// </summary>
        ConnectionResult OpenConnection(Connection connection, OpenConnectionParameter parameter, RemoteDesktopManager.Forms.IForm undockedWindow = null);
        /// <summary>
        /// The array overload has no copy or credentialResolveMode parameter, and it requires
        /// applyOverrideCredentials. For example, Prepare(connection, true, false, false) binds to
        /// the single-connection overload below, with copy = true, applyOverrideCredentials = true,
        /// isOverrideCredentials = false and CredentialResolveMode.Auto.
        /// </summary>
        Connection[] Prepare(Connection[] connectionList, bool applyCredentials, bool applyAlternate, bool applyVPN, bool applyOverrideCredentials);
        Connection Prepare(Connection connection, bool applyCredentials, bool applyAlternate, bool applyVPN, bool copy = true, bool applyOverrideCredentials = true, bool isOverrideCredentials = false, CredentialResolveMode credentialResolveMode = CredentialResolveMode.Auto);
        /// <summary>
        /// A call with no arguments binds here with engine as null. This overload returns bool,
        /// while the other four return a RefreshConnectionResult.
        /// </summary>
        bool RefreshConnections(ConnectionEngine engine = null);
        RefreshConnectionResult RefreshConnections(Connection connection, bool onlyFetchIfRefresh = false);
        RefreshConnectionResult RefreshConnections(Connection[] connectionList, bool onlyFetchIfRefresh = false);
        /// <summary>
        /// A call that passes just one Connection binds here, not to the overload with
        /// onlyFetchIfRefresh, because C# prefers the candidate that needs no default values filled
        /// in. The same holds for a single Connection[] and the overload below.
        /// </summary>
        RefreshConnectionResult RefreshConnections(Connection connection);
        RefreshConnectionResult RefreshConnections(Connection[] connectionList);
        void RefreshDataSourceSettings();
        void RemoveConnectionByID(System.Guid id, ConnectionEngine engine = null);
        /// <summary>
        /// The caller supplies result as a mutable List&lt;Connection&gt;, unlike the arrays used
        /// elsewhere in this contract; dispose defaults to false.
        /// </summary>
        bool RemoveConnectionsInGroup(Connection connectionGroup, List<Connection> result, bool dispose = false);
        void ResetCache();
        void RestoreConnections(Connection[] newConnections, ConnectionEngine engine = null);
        void SaveConnection(BaseConnectionDataSource connectionDataSource, Connection connection, Connection original = null, ConnectionDataSourceDestination destination = ConnectionDataSourceDestination.DefaultSource, bool refreshTreeWhenOffline = true, bool skipDataSourceDestination = false);
        /// <summary>
        /// Its (Connection, Connection) to int shape matches Comparison&lt;Connection&gt;, so it
        /// can be passed as a method group to List&lt;Connection&gt;.Sort or Array.Sort.
        /// </summary>
        int SortConnection(Connection x, Connection y);
        /// <summary>
        /// otpCredential and canceled are out parameters, so every return path assigns them,
        /// including those that return false.
        /// </summary>
        bool TryResolveConnectionOTP(Connection connection, out Connection otpCredential, out bool canceled);
    }
}

