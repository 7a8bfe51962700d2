using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The kinds of folder, and what a folder entry holds: its host and credentials (inherited by
    /// the entries inside), its place in the folder tree.
    /// </summary>
    public static class GroupConnectionTypeManager
    {
        private static readonly GroupConnectionTypeDescriptor[] descriptors =
        {
            new GroupConnectionTypeDescriptor(GroupConnectionType.Universal, "Folder")
        };

        public static GroupConnectionTypeDescriptor[] Descriptors => descriptors.ToArray();

        public static GroupConnectionTypeDescriptor Find(GroupConnectionType groupType, string subType)
        {
            return descriptors.FirstOrDefault(d => d.IsOfType(groupType, subType));
        }

        public static bool IsSupported(GroupDetails groupDetails)
        {
            return groupDetails != null && Find(groupDetails.GroupType, groupDetails.ConnectionSubType) != null;
        }

        #region Host and credentials

        public static string GetHost(Connection connection) => connection.Host;

        public static void SetHost(Connection connection, string host) => connection.Host = host;

        public static string GetHostWithPort(Connection connection)
        {
            string host = connection.Host;
            int port = connection.HostPort;
            return string.IsNullOrEmpty(host) || port <= 0 ? host ?? string.Empty : $"{host}:{port}";
        }

        public static void SetHostWithPort(Connection connection, string host)
        {
            host = (host ?? string.Empty).Trim();
            int separator = host.LastIndexOf(':');
            if (separator > 0 && host.IndexOf(':') == separator && int.TryParse(host.Substring(separator + 1), out int port))
            {
                connection.HostPort = port;
                host = host.Substring(0, separator);
            }

            connection.Host = host;
        }

        public static string GetHostUserName(Connection connection) => connection.HostUserName;

        public static void SetHostUserName(Connection connection, string userName) => connection.HostUserName = userName;

        public static string GetHostDomain(Connection connection) => connection.HostDomain;

        public static void SetHostDomain(Connection connection, string domain) => connection.HostDomain = domain;

        public static string GetHostPassword(Connection connection) => connection.HostPassword;

        public static bool SetHostPassword(Connection connection, string password)
        {
            connection.HostPassword = password;
            return true;
        }

        /// <summary>
        /// A universal folder holds a connection string, kept with its credentials.
        /// </summary>
        public static DataConnectionString GetConnectionString(Connection connection)
        {
            if (connection.GroupDetails.GroupType != GroupConnectionType.Universal || string.IsNullOrEmpty((string)connection.Credentials.ClearTextConnectionString))
            {
                return null;
            }

            return new DataConnectionString(connection.Credentials.ClearTextConnectionString);
        }

        public static void SetConnectionString(Connection connection, DataConnectionString connectionString)
        {
            connection.Credentials.ClearTextConnectionString = connectionString?.ToString();
        }

        #endregion

        #region Folder tree

        /// <summary>
        /// The folders above the entry, outermost first (a folder itself included unless
        /// ancestorsOnly); folders with no entry of their own are left out.
        /// </summary>
        public static Connection[] GetInheritedGroups(Connection connection, bool ancestorsOnly)
        {
            if (connection == null || EngineCurrencyManager.DataSourceEngine == null)
            {
                return Array.Empty<Connection>();
            }

            bool isFolder = connection.ConnectionType == ConnectionType.Group && ancestorsOnly;
            Connection[] groups = GroupConnectionManager.SplitInGroupConnections((ConnectionEngine)EngineCurrencyManager.DataSourceEngine, (string)connection.GroupMain, true, isFolder);
            return groups.Where(c => c != null).ToArray();
        }

        /// <summary>
        /// Another folder entry has the same path (compared without case when ignoreCase).
        /// </summary>
        public static bool IsDuplicate(Connection connection, bool includeVirtual, bool ignoreCase)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Group || EngineCurrencyManager.DataSourceEngine == null)
            {
                return false;
            }

            Connection existing = EngineCurrencyManager.DataSourceEngine.FindConnectionGroup((string)connection.GroupMain, ignoreCase);
            return existing != null && existing.ID != connection.ID && (includeVirtual || !existing.GroupDetails.IsVirtual);
        }

        /// <summary>
        /// A folder made up on the fly (one that has entries but no folder entry) is stored as a
        /// real folder before something is attached to it.
        /// </summary>
        public static void EnsureNonVirtualGroup(Connection connection)
        {
            if (connection != null && connection.ConnectionType == ConnectionType.Group && connection.GroupDetails.IsVirtual)
            {
                connection.GroupDetails.IsVirtual = false;
            }
        }

        /// <summary>
        /// A folder's path is trimmed of blanks and empty levels, and its name is its last level.
        /// </summary>
        public static void NormalizeGroup(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Group)
            {
                return;
            }

            string[] levels = ((string)connection.Group ?? string.Empty).Split('\\').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
            if (levels.Length == 0)
            {
                levels = new[] { ((string)connection.Name ?? string.Empty).Trim() };
            }

            connection.Group = string.Join("\\", levels);
            connection.Name = levels[levels.Length - 1];
        }

        /// <summary>
        /// Copied entries keep only the part of their folder path below the top-most folder
        /// level of the selection, so a pasted tree starts where the copied one started.
        /// </summary>
        public static void TrimGroupsFromSelection(Connection[] connections, Connection[] selection)
        {
            if (connections == null || selection == null || selection.Length == 0)
            {
                return;
            }

            string root = null;
            foreach (Connection selected in selection)
            {
                string group = (string)selected.Group ?? string.Empty;
                string parent = selected.ConnectionType == ConnectionType.Group ? GroupConnectionManager.TrimLastGroup(group) : group;
                root = root == null ? parent : CommonRoot(root, parent);
            }

            if (string.IsNullOrEmpty(root))
            {
                return;
            }

            foreach (Connection connection in connections)
            {
                string group = (string)connection.Group ?? string.Empty;
                if (group.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                {
                    connection.Group = group.Substring(root.Length).TrimStart('\\');
                }
            }
        }

        private static string CommonRoot(string a, string b)
        {
            string[] left = a.Split('\\');
            string[] right = b.Split('\\');
            var common = new List<string>();
            for (int i = 0; i < left.Length && i < right.Length && string.Equals(left[i], right[i], StringComparison.OrdinalIgnoreCase); i++)
            {
                common.Add(left[i]);
            }

            return string.Join("\\", common);
        }

        #endregion
    }
}
