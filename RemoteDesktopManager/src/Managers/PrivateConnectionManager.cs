using System;
using System.Linq;
using System.Text.RegularExpressions;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The private vault of the selected data source: the data source itself when it is a private
    /// vault, else the configured data source in private-vault mode whose parent it is.
    /// </summary>
    public static class PrivateConnectionManager
    {
        /// <summary>The private vault is what the views show.</summary>
        public static bool IsCurrent => ConnectionManager.DataSource != null && ConnectionManager.DataSource.PrivateVaultMode;

        public static BaseConnectionDataSource PrivateDataSource
        {
            get
            {
                var current = ConnectionManager.DataSource;
                if (current == null)
                    return null;

                if (current.PrivateVaultMode)
                    return current;

                lock (syncRoot)
                {
                    if (privateDataSource == null || privateDataSourceParent != current.ID)
                    {
                        privateDataSourceParent = current.ID;
                        privateDataSource = DataSourceManager.DataSources.FirstOrDefault(d => d != null && d.PrivateVaultMode && d.PrivateVaultParentDataSource != null
                            && d.PrivateVaultParentDataSource.ID == current.ID);
                    }

                    return privateDataSource;
                }
            }
        }

        /// <summary>The private vault's engine; an empty engine when there is no private vault, so that lookups find nothing.</summary>
        public static ConnectionEngine Engine => PrivateDataSource?.Engine ?? emptyEngine;

        public static Connection[] Connections => Engine.Connections;

        public static bool Exists(Guid id)
        {
            return Engine.FindConnection(id) != null;
        }

        /// <summary>
        /// The private-vault entries whose name matches the search string ('*' and '?' as
        /// wildcards, case ignored), of the type asked for (any entry for
        /// MetaPrivateVaultConnection and PrivateVault) and, for credentials, of the credential
        /// kind asked for when one is.
        /// </summary>
        public static PrivateSearchStringResult FindConnectionIDByName(string searchString, ConnectionType connectionType, CredentialResolverConnectionType? credentialType = null)
        {
            if (string.IsNullOrEmpty(searchString))
                return null;

            var pattern = new Regex("^" + Regex.Escape(searchString.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);

            var matches = Connections.Where(c => c != null && pattern.IsMatch((string)c.Name ?? string.Empty)).Where(c =>
            {
                if (connectionType == ConnectionType.MetaPrivateVaultConnection || connectionType == ConnectionType.PrivateVault)
                    return c.ConnectionType != ConnectionType.Group;

                if (c.ConnectionType != connectionType)
                    return false;

                if (connectionType == ConnectionType.Credential && c.Credentials != null && credentialType.HasValue && credentialType != CredentialResolverConnectionType.Personal)
                    return c.Credentials.CredentialType == credentialType.Value;

                return true;
            }).GroupBy(c => c.ID).Select(g => g.First()).ToArray();

            return new PrivateSearchStringResult(searchString, matches);
        }

        /// <summary>The list of data sources changed: the private vault is looked up again.</summary>
        public static void ClearDataSources()
        {
            lock (syncRoot)
            {
                privateDataSource = null;
                privateDataSourceParent = Guid.Empty;
            }
        }

        private static readonly ConnectionEngine emptyEngine = new ConnectionEngine(null);
        private static BaseConnectionDataSource privateDataSource;
        private static Guid privateDataSourceParent;
        private static readonly object syncRoot = new object();
    }
}
