using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>A line of an entry's activity log (used by, synchronized, ...).</summary>
    public class LogConnectionInformationInfo
    {
        /// <summary>
        /// A null connection is allowed: ConnectionID becomes Guid.Empty and ConnectionName null.
        /// The ID and name are read once here, and Date is set once from local time; only Message
        /// can change afterwards.
        /// </summary>
        public LogConnectionInformationInfo(Connection connection, string dataSourceID, string repositoryID, string message)
        {
            Connection = connection;
            ConnectionID = connection?.ID ?? Guid.Empty;
            ConnectionName = connection?.Name;
            DataSourceID = dataSourceID;
            RepositoryID = repositoryID;
            Message = message;
            Date = DateTime.Now;
        }

        public Connection Connection { get; }

        public Guid ConnectionID { get; }

        public string ConnectionName { get; }

        public string DataSourceID { get; }

        public string RepositoryID { get; }

        public string Message { get; set; }

        public DateTime Date { get; }
    }
}
