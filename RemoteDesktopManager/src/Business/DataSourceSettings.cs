using System;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Settings of a data source shared by all its users (policies set by its administrator),
    /// stored in the data source itself as XML.
    /// </summary>
    [Serializable]
    public class DataSourceSettings
    {
        public string DBID { get; set; }

        public string SecurityProviderName { get; set; }

        public string SystemMessage { get; set; }

        public string[] InstalledAddOns { get; set; }

        /// <summary>Type ids of the entry types that may not be used with this data source.</summary>
        public string[] ExcludedTypes { get; set; } = new string[0];

        public bool DisableDataSourcePassword { get; set; }

        public bool ForceApplicationPasswordWindows { get; set; }

        public bool ForceApplicationGoogleAuthentification { get; set; }

        public bool HideRegistration { get; set; }

        public bool DisableAutoUpdate { get; set; }

        public bool DisableStackTrace { get; set; }

        public bool DisableRdmAgentAndJump { get; set; }

        public DefaultBoolean AutoLockOnClose { get; set; }

        public DefaultBoolean AutoLockGoOfflineIfAvailable { get; set; }

        public bool EnableSynchronizationByNonAdministrators { get; set; }

        public bool LoadCredentialsInSessions { get; set; } = true;

        public bool LoadSessionToolInSessions { get; set; } = true;

        public RiskyEvents RiskyEvents { get; set; } = RiskyEvents.Inherit;

        /// <summary>Whether and how the users may keep an offline copy of the data source.</summary>
        public OfflineMode OfflineMode { get; set; } = OfflineMode.None;

        /// <summary>Largest document, in MB, copied into the offline cache (0: no limit).</summary>
        public int OfflineModeDocumentSyncMaximumFileSize { get; set; }

        public bool AllowAccessLauncher { get; set; } = true;

        public bool AllowAccessLinuxRDM { get; set; } = true;

        public bool CheckMinimalVersionLinux { get; set; }

        public bool CheckMaximalVersionLinux { get; set; }

        public string RDMMinimalVersionLinux { get; set; }

        public string RDMMaximalVersionLinux { get; set; }

        public string RDMInstallerPathLinux { get; set; }

        public string MinimalLinuxVersionMessage { get; set; }

        public string MaximalLinuxVersionMessage { get; set; }

        public bool IsExludedType(string typeId)
        {
            return ExcludedTypes != null && typeId != null && ExcludedTypes.Contains(typeId, StringComparer.OrdinalIgnoreCase);
        }

        public bool IsExludedType(Guid typeId)
        {
            return IsExludedType(typeId.ToString());
        }
    }

    /// <summary>Kind of database a data entry's connection string is for.</summary>
    public enum ConnectionStringDataSourceType
    {
        None,
        SQLServer,
        MySQL,
        MariaDB,
        SQLite,
        PostgreSQL,
        Oracle,
        Odbc,
        OleDb
    }

    /// <summary>Client library a data entry's connection string is written for.</summary>
    public enum ConnectionStringDataProviderType
    {
        None,
        SqlClient,
        MySqlConnector,
        Sqlite,
        Npgsql,
        OracleClient,
        Odbc,
        OleDb
    }
}
