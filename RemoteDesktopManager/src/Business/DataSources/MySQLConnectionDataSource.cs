/*
 * Connects the shared database data source code to a MySQL server. The settings below are
 * serialized with the data source, CreateDbConnection turns them into a MySqlConnector connection
 * string, and TableExists and PackStatements give the MySQL forms of the table check and the pack
 * statements. MariaDBConnectionDataSource reuses all of it and changes only the type value and the
 * name shown.
 */
using System;
using System.Data.Common;
using System.Xml.Serialization;
using MySqlConnector;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>A data source in a MySQL database on a server, through MySqlConnector.</summary>
    [Serializable]
    public class MySQLConnectionDataSource : BaseDatabaseConnectionDataSource
    {
        /// <summary>
        /// The defaults point at a server on this machine on MySQL's usual port.
        /// </summary>
        public string Server { get; set; } = "127.0.0.1";

        public int Port { get; set; } = 3306;

        public string Database { get; set; }

        public string UserName { get; set; }

        /// <summary>Kept with the (encrypted) sensitive options.</summary>
        public string Password { get; set; }

        public bool UseSsl { get; set; }

        /// <summary>
        /// In seconds; it is cast to an unsigned value for the connection string.
        /// </summary>
        public int ConnectionTimeout { get; set; } = 15;

        [XmlIgnore]
        public override DataSourceType DataSourceType => DataSourceType.MySQL;

        [XmlIgnore]
        public override string TypeName => "MySQL";

        [XmlIgnore]
        public override bool IsAdvancedDataSource => true;

        /// <summary>A database a team shares.</summary>
        [XmlIgnore]
        public override bool IsEnterpriseDataSource => true;

        [XmlIgnore]
        protected override string SchemaDialect => "MySQL";

        /// <summary>
        /// Example: user app, server db1, port 3306 and database rdm give "app@db1:3306/rdm".
        /// </summary>
        [XmlIgnore]
        public override string DatabaseDescription => string.Format("{0}@{1}:{2}/{3}", UserName, Server, Port, Database);

        protected override DbConnection CreateDbConnection()
        {
            // SslMode Required makes opening fail when the server offers no TLS, while None never
            // asks for it.
            var builder = new MySqlConnectionStringBuilder
            {
                Server = Server,
                Port = (uint)Port,
                Database = Database,
                UserID = UserName,
                Password = Password,
                SslMode = UseSsl ? MySqlSslMode.Required : MySqlSslMode.None,
                ConnectionTimeout = (uint)ConnectionTimeout,
                // IDs are kept as text, as in the other databases, and read back as text.
                GuidFormat = MySqlGuidFormat.None
            };
            return new MySqlConnection(builder.ConnectionString);
        }

        /// <summary>
        /// OPTIMIZE TABLE rebuilds each of the five tables to give back unused space.
        /// </summary>
        protected override string[] PackStatements => new[] { "OPTIMIZE TABLE Connections, Attachments, ConnectionLog, DataSourceSettings, UserSettings" };

        protected override bool TableExists(DbConnection connection, string tableName)
        {
            using (var command = connection.CreateCommand())
            {
                // DATABASE() limits the match to the schema this connection opened, so a table of
                // the same name in another database on the server does not count.
                command.CommandText = "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = DATABASE() AND table_name = @Name";
                AddParameter(command, "@Name", tableName);
                // ExecuteScalar returns the count as an object, and Convert.ToInt64 reads it as a
                // number.
                return Convert.ToInt64(command.ExecuteScalar()) > 0;
            }
        }
    }

    /// <summary>A data source in a MariaDB database: the MySQL data source, named for MariaDB.</summary>
    [Serializable]
    public class MariaDBConnectionDataSource : MySQLConnectionDataSource
    {
        /// <summary>
        /// Only the type and its name change here: the connection, the SQL and the schema dialect
        /// come from the MySQL class, so a change there affects both.
        /// </summary>
        [XmlIgnore]
        public override DataSourceType DataSourceType => DataSourceType.MariaDB;

        [XmlIgnore]
        public override string TypeName => "MariaDB";
    }
}
