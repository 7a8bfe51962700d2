/*
 * Describes the external FTP type on port 21, which builds its URL from the connection with the
 * ftp scheme. Its factory returns a WebConnector for every connection and mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class FtpConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.FTP;

        public override string Name => "FTP";

        /// <summary>
        /// Shares ConnectionType.FTP with NativeFtpConnectionTypeDescriptor; among the members set
        /// here, the two differ only in Name and in this SubType.
        /// </summary>
        public override string SubType => "External";

        public override int DefaultPort => 21;

        public override string GetUrl(Connection connection) => BuildUrl("ftp", connection);
    }

    public class FtpConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}
