/*
 * Keeps the entries in a local SQLite file through the shared database data source code.
 * ResolvedFileName picks the file, and CreateDbConnection makes sure its folder exists and opens
 * it for reading, writing and creation. VACUUM and a sqlite_master lookup give the SQLite forms of
 * the pack statement and the table check. Only the file name is serialized; every other member is
 * computed.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Microsoft.Data.Sqlite;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>A data source in a SQLite database file (DatabaseFileName), through Microsoft.Data.Sqlite.</summary>
    [Serializable]
    public class SQLiteConnectionDataSource : BaseDatabaseConnectionDataSource
    {
        /// <summary>
        /// An empty or whitespace value falls back to Connections.db, and environment variables in
        /// a set value are expanded.
        /// </summary>
        public string DatabaseFileName { get; set; }

        [XmlIgnore]
        public override DataSourceType DataSourceType => DataSourceType.SQLite;

        [XmlIgnore]
        public override string TypeName => "SQLite";

        [XmlIgnore]
        protected override string SchemaDialect => "SQLite";

        /// <summary>The file used: the one set, or Connections.db in the application folder.</summary>
        [XmlIgnore]
        public string ResolvedFileName => string.IsNullOrWhiteSpace(DatabaseFileName)
            ? Path.Combine(FileManager.ApplicationHomeDirectory, "Connections.db")
            : Environment.ExpandEnvironmentVariables(DatabaseFileName);

        /// <summary>
        /// This shows the resolved path, so the default case shows the full default file.
        /// </summary>
        [XmlIgnore]
        public override string DatabaseDescription => ResolvedFileName;

        protected override DbConnection CreateDbConnection()
        {
            // GetFullPath resolves a relative name against the current directory first, so a bare
            // file name still yields a folder; CreateDirectory does nothing if the folder exists.
            var directory = Path.GetDirectoryName(Path.GetFullPath(ResolvedFileName));
            Directory.CreateDirectory(directory);
            // ReadWriteCreate creates the file when it is absent, and Pooling false lets the file
            // go when the connection closes.
            var builder = new SqliteConnectionStringBuilder { DataSource = ResolvedFileName, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false };
            return new SqliteConnection(builder.ToString());
        }

        /// <summary>VACUUM rebuilds the file without its free pages.</summary>
        protected override string[] PackStatements => new[] { "VACUUM" };

        protected override bool TableExists(DbConnection connection, string tableName)
        {
            using (var command = connection.CreateCommand())
            {
                // type = 'table' keeps views and indexes of the same name from matching.
                command.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @Name";
                AddParameter(command, "@Name", tableName);
                return Convert.ToInt64(command.ExecuteScalar()) > 0;
            }
        }
    }
}
