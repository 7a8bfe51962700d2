/*
 * Describes the SFTP type on port 22, which builds its URL through BuildUrl with the sftp scheme.
 * Its factory returns a WebConnector for every connection and open mode, built from this
 * descriptor.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class NativeSftpConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Sftp;

        public override string Name => "SFTP";

        public override int DefaultPort => 22;

        public override string GetUrl(Connection connection) => BuildUrl("sftp", connection);
    }

    public class NativeSftpConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}
