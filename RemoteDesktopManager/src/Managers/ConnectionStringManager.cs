/*
 * Maps kinds of database and client library to the names shown for them, in both directions, and
 * lists which libraries can reach each kind. The display-name arrays are built once from the same
 * tables, so table order is shown order. UpdateConnectionStringToNewValue parses a string with
 * DbConnectionStringBuilder, sets or removes one setting under whichever synonym key is present,
 * and writes the string back. A string that cannot be parsed comes back untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Database connection strings of data entries: the kinds of database and client library a
    /// string can be for, with the names shown for them, and the rewriting of one setting.
    /// </summary>
    public static class ConnectionStringManager
    {
        /// <summary>
        /// Each kind appears once, and this order is the order of DataSourceDisplayNames. Lookups
        /// scan the array in order.
        /// </summary>
        private static readonly (ConnectionStringDataSourceType Type, string Name)[] DataSources =
        {
            (ConnectionStringDataSourceType.SQLServer, "Microsoft SQL Server"),
            (ConnectionStringDataSourceType.MySQL, "MySQL"),
            (ConnectionStringDataSourceType.MariaDB, "MariaDB"),
            (ConnectionStringDataSourceType.SQLite, "SQLite"),
            (ConnectionStringDataSourceType.PostgreSQL, "PostgreSQL"),
            (ConnectionStringDataSourceType.Oracle, "Oracle"),
            (ConnectionStringDataSourceType.Odbc, "ODBC"),
            (ConnectionStringDataSourceType.OleDb, "OLE DB")
        };

        /// <summary>
        /// Seven libraries. MySQL and MariaDB both use MySqlConnector in ProvidersBySource.
        /// </summary>
        private static readonly (ConnectionStringDataProviderType Type, string Name)[] DataProviders =
        {
            (ConnectionStringDataProviderType.SqlClient, ".NET Data Provider for SQL Server"),
            (ConnectionStringDataProviderType.MySqlConnector, ".NET Data Provider for MySQL"),
            (ConnectionStringDataProviderType.Sqlite, ".NET Data Provider for SQLite"),
            (ConnectionStringDataProviderType.Npgsql, ".NET Data Provider for PostgreSQL"),
            (ConnectionStringDataProviderType.OracleClient, ".NET Data Provider for Oracle"),
            (ConnectionStringDataProviderType.Odbc, ".NET Data Provider for ODBC"),
            (ConnectionStringDataProviderType.OleDb, ".NET Data Provider for OLE DB")
        };

        /// <summary>The client libraries that can reach each kind of database.</summary>
        private static readonly Dictionary<ConnectionStringDataSourceType, ConnectionStringDataProviderType[]> ProvidersBySource = new Dictionary<ConnectionStringDataSourceType, ConnectionStringDataProviderType[]>
        {
            { ConnectionStringDataSourceType.SQLServer, new[] { ConnectionStringDataProviderType.SqlClient, ConnectionStringDataProviderType.Odbc, ConnectionStringDataProviderType.OleDb } },
            { ConnectionStringDataSourceType.MySQL, new[] { ConnectionStringDataProviderType.MySqlConnector, ConnectionStringDataProviderType.Odbc } },
            { ConnectionStringDataSourceType.MariaDB, new[] { ConnectionStringDataProviderType.MySqlConnector, ConnectionStringDataProviderType.Odbc } },
            { ConnectionStringDataSourceType.SQLite, new[] { ConnectionStringDataProviderType.Sqlite, ConnectionStringDataProviderType.Odbc } },
            { ConnectionStringDataSourceType.PostgreSQL, new[] { ConnectionStringDataProviderType.Npgsql, ConnectionStringDataProviderType.Odbc } },
            { ConnectionStringDataSourceType.Oracle, new[] { ConnectionStringDataProviderType.OracleClient, ConnectionStringDataProviderType.Odbc, ConnectionStringDataProviderType.OleDb } },
            { ConnectionStringDataSourceType.Odbc, new[] { ConnectionStringDataProviderType.Odbc } },
            { ConnectionStringDataSourceType.OleDb, new[] { ConnectionStringDataProviderType.OleDb } }
        };

        /// <summary>The keys a connection string may give the password under.</summary>
        public static string[] PasswordParamNames { get; } = { "Password", "Pwd", "PWD" };

        /// <summary>The keys a connection string may give the user under.</summary>
        public static string[] UserIdParamNames { get; } = { "User ID", "UserID", "User Id", "Uid", "UID", "User", "Username", "User Name" };

        /// <summary>
        /// Static initializers run in textual order, so DataSources must stay above this line or
        /// Select would meet null when the type loads.
        /// </summary>
        public static string[] DataSourceDisplayNames { get; } = DataSources.Select(d => d.Name).ToArray();

        public static string[] DataProviderDisplayNames { get; } = DataProviders.Select(d => d.Name).ToArray();

        public static string GetDataSourceDisplayNameFromType(ConnectionStringDataSourceType type)
        {
            // A type missing from the table gives an empty string, not null.
            return DataSources.Where(d => d.Type == type).Select(d => d.Name).FirstOrDefault() ?? string.Empty;
        }

        public static ConnectionStringDataSourceType GetDataSourceTypeFromDisplayName(string displayName)
        {
            // Case-insensitive. An unknown or null name gives the enum's default value rather than
            // failing.
            return DataSources.Where(d => string.Equals(d.Name, displayName, StringComparison.OrdinalIgnoreCase)).Select(d => d.Type).FirstOrDefault();
        }

        public static string GetDataProviderDisplayNameFromType(ConnectionStringDataProviderType type)
        {
            return DataProviders.Where(d => d.Type == type).Select(d => d.Name).FirstOrDefault() ?? string.Empty;
        }

        public static ConnectionStringDataProviderType GetDataProviderTypeFromDisplayName(string displayName)
        {
            // Same rule as the data-source lookup: an unknown name gives the default library
            // value.
            return DataProviders.Where(d => string.Equals(d.Name, displayName, StringComparison.OrdinalIgnoreCase)).Select(d => d.Type).FirstOrDefault();
        }

        public static string[] GetDataProvidersDisplayNamesFromDataSource(ConnectionStringDataSourceType dataSourceType)
        {
            // A kind missing from ProvidersBySource falls back to every library name.
            if (!ProvidersBySource.TryGetValue(dataSourceType, out var providers))
                return DataProviderDisplayNames;

            // Keeps ProvidersBySource order. For example, PostgreSQL gives the Npgsql name, then
            // the ODBC name.
            return providers.Select(GetDataProviderDisplayNameFromType).ToArray();
        }

        /// <summary>
        /// Sets the setting named by any of paramNames to newValue: the key already in the string
        /// is kept, or the first name is added. The other settings stay as they are.
        /// </summary>
        public static string UpdateConnectionStringToNewValue(string connectionString, string[] paramNames, string newValue, ConnectionStringDataProviderType providerType)
        {
            // With no key names there is nothing to set, so the input is returned as given, even
            // null.
            if (paramNames == null || paramNames.Length == 0)
                return connectionString;

            // The flag turns on ODBC parsing and quoting rules only for the Odbc library, and the
            // other libraries use the general rules.
            var builder = new System.Data.Common.DbConnectionStringBuilder(providerType == ConnectionStringDataProviderType.Odbc);
            try
            {
                // Null is parsed as empty. A malformed string throws ArgumentException, which is
                // logged at debug level, and the caller gets its original string back.
                builder.ConnectionString = connectionString ?? string.Empty;
            }
            catch (ArgumentException ex)
            {
                LogManager.LogDebug(ex);
                return connectionString;
            }

            // Matches present keys against every synonym ignoring case, so a string that holds Pwd
            // has that setting replaced rather than gaining a second Password one. With no synonym
            // present, the first name in paramNames is added.
            var key = builder.Keys.Cast<string>().FirstOrDefault(k => paramNames.Any(p => string.Equals(p, k, StringComparison.OrdinalIgnoreCase))) ?? paramNames[0];
            // A null newValue removes the setting instead of writing an empty one. Removing a key
            // that isn't there changes nothing.
            if (newValue == null)
                builder.Remove(key);
            else
                builder[key] = newValue;

            // The builder rebuilds the whole string, so key spelling, quoting and spacing can
            // differ from the input even for settings left alone.
            return builder.ConnectionString;
        }
    }
}
