using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What one data source has loaded in memory: its entries, its root entry, its shared templates,
    /// its settings and the user it works for. Each data source owns one engine.
    /// </summary>
    public class ConnectionEngine
    {
        public ConnectionEngine(BaseConnectionDataSource dataSource)
        {
            DataSource = dataSource;
            InternalConnectionList = new InternalConnectionList();
            Templates = new List<Connection>();
            Stats = new ConnectionEngineStats(this);
            OfflineEngine = new OfflineEngine(this);
            SecurityProvider = new ConnectionEngineSecurityProvider(this);
            DataSourceDestination = ConnectionDataSourceDestination.DefaultSource;
        }

        #region Properties

        public BaseConnectionDataSource DataSource { get; }

        public InternalConnectionList InternalConnectionList { get; }

        /// <summary>The loaded entries (the root entry is held apart).</summary>
        public Connection[] Connections => InternalConnectionList.ToArray();

        /// <summary>The loaded entries as the views read them, sorted first when the list changed.</summary>
        public Connection[] ConnectionsCache
        {
            get
            {
                if (InternalConnectionList.IsDirty)
                    InternalConnectionList.Sort();

                return InternalConnectionList.ToArray();
            }
        }

        public DataSourceSettings DataSourceSettings
        {
            get => dataSourceSettings;
            set => dataSourceSettings = value;
        }

        public bool IsDataSourceSettingsLoaded => dataSourceSettings != null;

        /// <summary>The data source's root entry (the entry of type AppConfig that holds the vault's own settings).</summary>
        public Connection RootConnection { get; set; }

        public bool HasRootConnection => RootConnection != null;

        public List<Connection> Templates { get; }

        public ConnectionEngineStats Stats { get; }

        public OfflineEngine OfflineEngine { get; }

        public ConnectionEngineSecurityProvider SecurityProvider { get; }

        public UserInfo User { get; set; }

        /// <summary>How this engine's data source works offline: never here.</summary>
        public OfflineMode OfflineMode => OfflineManager.IsOffline ? OfflineMode.On : OfflineMode.None;

        /// <summary>The repository the loaded entries belong to.</summary>
        public string RepositoryID
        {
            get
            {
                if (!string.IsNullOrEmpty(repositoryID))
                    return repositoryID;

                string dataSourceRepository = DataSource?.RepositoryID?.ToString();
                return string.IsNullOrEmpty(dataSourceRepository) ? RepositoryManager.GlobalRepositoryID.ToString() : dataSourceRepository;
            }
            set => repositoryID = value;
        }

        public ConnectionDataSourceDestination DataSourceDestination { get; set; }

        /// <summary>The version-management prompt was already shown for this engine.</summary>
        public bool PromptedVersionManagement { get; set; }

        #endregion

        #region Methods

        public void ClearDataSourceSettings()
        {
            dataSourceSettings = null;
        }

        /// <summary>Empties the entry list; resetRoot also forgets the root entry, resetUser the user, resetTemplates the shared templates.</summary>
        public void Reset(bool resetRoot = true, bool resetUser = true, bool resetTemplates = true)
        {
            InternalConnectionList.Clear();

            if (resetRoot)
                RootConnection = null;

            if (resetUser)
                User = null;

            if (resetTemplates)
                Templates.Clear();
        }

        public void ResetUser()
        {
            User = null;
        }

        /// <summary>The user's rights must be read again: the user is set up anew on the next security initialization.</summary>
        public void ResetSecurity()
        {
            User = null;
            PromptedVersionManagement = false;
        }

        /// <summary>Names are shown differently (format option changed): the list is sorted again on next read.</summary>
        public void ResetNameFormatted()
        {
            InternalConnectionList.MarkAsDirty();
        }

        public Connection FindConnection(Guid id, string group = null)
        {
            return id == Guid.Empty ? null : FindConnection(id.ToString(), group);
        }

        /// <summary>
        /// The entry with that ID (the root entry included). For an entry shown in several groups,
        /// the copy shown in group is returned, else the first copy.
        /// </summary>
        public Connection FindConnection(string id, string group = null)
        {
            if (string.IsNullOrEmpty(id) || !Guid.TryParse(id, out Guid guid))
                return null;

            var matches = InternalConnectionList.ToArray().Where(c => c != null && c.ID == guid).ToArray();
            if (matches.Length == 0)
                return RootConnection != null && RootConnection.ID == guid ? RootConnection : null;

            if (group != null)
            {
                var inGroup = matches.FirstOrDefault(c => string.Equals(c.GroupMain, group, StringComparison.OrdinalIgnoreCase));
                if (inGroup != null)
                    return inGroup;
            }

            return matches[0];
        }

        /// <summary>The folder entry whose path is group.</summary>
        public Connection FindConnectionGroup(string group, bool ignoreCase)
        {
            if (string.IsNullOrEmpty(group))
                return null;

            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            var path = group.TrimEnd(GroupPathSeparator);

            return InternalConnectionList.ToArray().FirstOrDefault(c => c != null && c.ConnectionType == ConnectionType.Group
                && string.Equals(((string)c.GroupMain).TrimEnd(GroupPathSeparator), path, comparison));
        }

        /// <summary>
        /// The entries under group, at any depth (every entry when group is empty); excludeGroup
        /// leaves the folder entries out; filter keeps the entries whose name holds it.
        /// </summary>
        public Connection[] FindConnectionsInGroup(string group, bool excludeGroup, string filter)
        {
            var path = (group ?? string.Empty).TrimEnd(GroupPathSeparator);
            var result = new List<Connection>();

            foreach (var connection in ConnectionsCache)
            {
                if (connection == null)
                    continue;

                if (excludeGroup && connection.ConnectionType == ConnectionType.Group)
                    continue;

                if (!string.IsNullOrEmpty(filter) && ((string)connection.Name ?? string.Empty).IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0)
                    continue;

                string container = connection.ConnectionType == ConnectionType.Group ? connection.ParentGroupName : connection.GroupMain;
                if (IsInGroup(container, path))
                    result.Add(connection);
            }

            return result.ToArray();
        }

        /// <summary>The entries under a folder entry (at any depth); an entry that is not a folder has none.</summary>
        public Connection[] FindSubConnections(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Group)
                return new Connection[0];

            return FindConnectionsInGroup(connection.GroupMain, false, null);
        }

        /// <summary>The folders that carry a security group.</summary>
        public Connection[] GetSecureConnectionGroups()
        {
            return InternalConnectionList.ToArray()
                .Where(c => c != null && c.ConnectionType == ConnectionType.Group && (c.SecurityGroupInherited || c.SecurityGroup != Guid.Empty))
                .ToArray();
        }

        /// <summary>A data source that is a private vault marks every entry it loaded as private.</summary>
        public void SetConnectionsPrivateVaultModeIfRequired()
        {
            if (DataSource == null || !DataSource.PrivateVaultMode)
                return;

            foreach (var connection in InternalConnectionList.ToArray())
                connection.IsPrivate = true;

            if (RootConnection != null)
                RootConnection.IsPrivate = true;
        }

        /// <summary>The root entry exists in memory: a new one is made for the repository when none was loaded.</summary>
        public void EnsureRootConnectionExists()
        {
            if (RootConnection != null)
                return;

            RootConnection = Connection.CreateRoot(ToGuid(RepositoryID));
            RootConnection.RepositoryID = RepositoryID;
        }

        /// <summary>Keeps the root entry and writes it to the data source.</summary>
        public void SaveRoot(Connection root)
        {
            if (root == null)
                return;

            RootConnection = root;
            DataSource?.SaveConnection(root);
        }

        public override string ToString()
        {
            return DataSource == null ? base.ToString() : "Engine: " + DataSource.Name;
        }

        #endregion

        #region Private

        private static bool IsInGroup(string container, string path)
        {
            container = (container ?? string.Empty).TrimEnd(GroupPathSeparator);
            if (path.Length == 0)
                return true;

            return string.Equals(container, path, StringComparison.OrdinalIgnoreCase)
                || container.StartsWith(path + GroupPathSeparator, StringComparison.OrdinalIgnoreCase);
        }

        private static Guid ToGuid(string value)
        {
            return Guid.TryParse(value, out Guid guid) ? guid : Guid.Empty;
        }

        private const char GroupPathSeparator = '\\';

        private DataSourceSettings dataSourceSettings;
        private string repositoryID;

        #endregion
    }
}
