/*
 * Connects the shared database data source code to SQL Server or Azure SQL. The serialized
 * settings feed CreateDbConnection, which builds a Microsoft.Data.SqlClient connection string, and
 * TableExists gives the SQL Server form of the table check. IsAzure changes only the name shown
 * and forces encryption; the rest of the code is the same for both.
 */
using System;
using System.Data.Common;
using System.Xml.Serialization;
using Microsoft.Data.SqlClient;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// A data source in a SQL Server database, through Microsoft.Data.SqlClient. Registered a
    /// second time with isAzure set: the same database code for an Azure SQL database, which
    /// always encrypts the connection.
    /// </summary>
    [Serializable]
    public class SQLServerConnectionDataSource : BaseDatabaseConnectionDataSource
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; it leaves IsAzure false.
        /// </summary>
        public SQLServerConnectionDataSource()
        {
        }

        /// <summary>
        /// IsAzure is a public property without XmlIgnore, so the Azure choice is saved and read
        /// back with the settings.
        /// </summary>
        public SQLServerConnectionDataSource(bool isAzure)
        {
            IsAzure = isAzure;
        }

        public bool IsAzure { get; set; }

        public string Server { get; set; }

        public string Database { get; set; }

        /// <summary>
        /// When set, the process's Windows account signs in, and UserName and Password are not put
        /// into the connection string.
        /// </summary>
        public bool IntegratedSecurity { get; set; }

        public string UserName { get; set; }

        /// <summary>Kept with the (encrypted) sensitive options.</summary>
        public string Password { get; set; }

        public bool TrustServerCertificate { get; set; }

        /// <summary>
        /// In seconds, passed as ConnectTimeout.
        /// </summary>
        public int ConnectionTimeout { get; set; } = 15;

        [XmlIgnore]
        public override DataSourceType DataSourceType => DataSourceType.SQLServer;

        [XmlIgnore]
        public override string TypeName => IsAzure ? "Azure SQL" : "Microsoft SQL Server";

        [XmlIgnore]
        public override bool IsAdvancedDataSource => true;

        /// <summary>A database a team shares.</summary>
        [XmlIgnore]
        public override bool IsEnterpriseDataSource => true;

        [XmlIgnore]
        protected override string SchemaDialect => "SQLServer";

        [XmlIgnore]
        public override string DatabaseDescription => string.Format("{0}/{1}", Server, Database);

        protected override DbConnection CreateDbConnection()
        {
            // Encrypt is IsAzure || !TrustServerCertificate. On premises with
            // TrustServerCertificate false, the connection encrypts and checks the certificate;
            // with it true, Encrypt is false. For Azure with TrustServerCertificate true, Encrypt
            // stays true and the certificate is trusted.
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = Server,
                InitialCatalog = Database,
                IntegratedSecurity = IntegratedSecurity,
                Encrypt = IsAzure || !TrustServerCertificate,
                TrustServerCertificate = TrustServerCertificate,
                ConnectTimeout = ConnectionTimeout
            };
            // A user name and password are added only for a SQL login.
            if (!IntegratedSecurity)
            {
                builder.UserID = UserName;
                builder.Password = Password;
            }

            return new SqlConnection(builder.ConnectionString);
        }

        protected override bool TableExists(DbConnection connection, string tableName)
        {
            using (var command = connection.CreateCommand())
            {
                // No schema filter is used, so a table with this name in any schema of the
                // database counts.
                command.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @Name";
                AddParameter(command, "@Name", tableName);
                return Convert.ToInt64(command.ExecuteScalar()) > 0;
            }
        }
    }
}
