/*
 * Describes the SCP type on port 22, whose URL BuildUrl builds with the sftp scheme, the same
 * scheme the SFTP descriptor uses. Its factory returns a WebConnector for every connection and
 * open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class NativeScpConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Scp;

        public override string Name => "SCP";

        public override int DefaultPort => 22;

        public override string GetUrl(Connection connection) => BuildUrl("sftp", connection);
    }

    public class NativeScpConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new WebConnector(this);
        }
    }
}
