using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The database connection string of a data entry, with the kind of database and client it is for.</summary>
    [Serializable]
    public class DataConnectionString
    {
        public DataConnectionString()
        {
        }

        public DataConnectionString(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionStringDataSourceType DataSourceType { get; set; }

        public ConnectionStringDataProviderType DataProviderType { get; set; }

        public override string ToString()
        {
            return ConnectionString;
        }
    }
}
