using System;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>The database connection string of a data entry, with the kind of database and client it is for.</summary>
    [Serializable]
    public class DataConnectionString
    {
        public string ConnectionString { get; set; }

        public ConnectionStringDataSourceType DataSourceType { get; set; }

        public ConnectionStringDataProviderType DataProviderType { get; set; }

        public override string ToString()
        {
            return ConnectionString;
        }
    }
}
