using System;
using System.IO;
using System.Reflection;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using MySqlConnector;

namespace Tests.App.Entries
{
    /// <summary>
    /// The data sources the entry tests use, on their own files (XML, SQLite) or on the MariaDB
    /// server that .ci/run starts (RDM_MARIADB_*), and the program's services registered once, in
    /// this process, as its start does.
    /// </summary>
    internal static class EntryStore
    {
        private static bool registered;

        public static void RegisterProgramServices()
        {
            if (registered)
            {
                return;
            }

            // The program's folders (options, MRU, …) go to a folder of the tests, not the user's.
            string home = Path.Combine(Path.GetTempPath(), "rdm-entries-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, ".local", "share"));
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                if (Directory.Exists(home))
                {
                    Directory.Delete(home, true);
                }
            };
            typeof(Program).GetMethod("RegisterServices", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            registered = true;
        }

        public static BaseConnectionDataSource Create(string kind, string folder)
        {
            switch (kind)
            {
                case "Xml":
                    return new XmlConnectionDataSource { Name = "Entries XML", FileName = Path.Combine(folder, "Connections.xml") };
                case "SQLite":
                    return new SQLiteConnectionDataSource { Name = "Entries SQLite", DatabaseFileName = Path.Combine(folder, "Connections.db") };
                default:
                    return MariaDB();
            }
        }

        /// <summary>The MariaDB data source on an emptied database; null outside CI when no server answers (in CI it fails).</summary>
        public static MariaDBConnectionDataSource MariaDB()
        {
            var dataSource = new MariaDBConnectionDataSource
            {
                Name = "Entries MariaDB",
                Server = Variable("RDM_MARIADB_HOST", "127.0.0.1"),
                Port = int.Parse(Variable("RDM_MARIADB_PORT", "3306")),
                Database = Variable("RDM_MARIADB_DATABASE", "rdm_test"),
                UserName = Variable("RDM_MARIADB_USER", "rdm_test"),
                Password = Variable("RDM_MARIADB_PASSWORD", "rdm_test_password")
            };
            try
            {
                using (var connection = (MySqlConnection)dataSource.OpenConnection())
                {
                    foreach (var table in new[] { "DatabaseInfo", "Connections", "Attachments", "ConnectionLog", "DataSourceSettings", "UserSettings" })
                    {
                        using (var command = connection.CreateCommand())
                        {
                            command.CommandText = "DROP TABLE IF EXISTS " + table;
                            command.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (MySqlException) when (Environment.GetEnvironmentVariable("CI") != "true")
            {
                return null;
            }

            return dataSource;
        }

        public static string Variable(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
