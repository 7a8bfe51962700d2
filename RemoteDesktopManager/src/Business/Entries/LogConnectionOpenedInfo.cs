using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The log line of a session opened: the entry, who opened it, how, and through which gateway.</summary>
    public class LogConnectionOpenedInfo : LogConnectionInformationInfo
    {
        public LogConnectionOpenedInfo(Connection connection, string dataSourceID, string repositoryID, string message, string userName, Guid connectionLogID, string credentialConnectionID)
            : base(connection, dataSourceID, repositoryID, message)
        {
            UserName = userName;
            ConnectionLogID = connectionLogID;
            CredentialConnectionID = credentialConnectionID;
        }

        public string UserName { get; }

        /// <summary>The ID of the opened session (the close is logged against it).</summary>
        public Guid ConnectionLogID { get; }

        public string CredentialConnectionID { get; }

        public string Prompt { get; set; }

        public string TicketNumber { get; set; }

        public OpenConnectionMode OpenConnectionMode { get; set; }

        public bool SupportClose { get; set; }

        public bool IsEmbedded { get; set; }

        public Guid? DaldevelGatewayId { get; set; }

        public Guid? DaldevelGatewaySessionId { get; set; }
    }
}
