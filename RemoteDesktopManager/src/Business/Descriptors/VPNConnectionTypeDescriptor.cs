/*
 * Describes the VPN kind, which sets SupportHost to true explicitly and turns credential support
 * off. Its connector descriptor returns an EntryConnector for any connection and mode, as the
 * folder and play list kinds do.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VPNConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.VPN;

        public override string Name => "VPN";

        public override bool SupportHost => true;

        public override bool SupportCredentials => false;
    }

    public class VPNConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new EntryConnector(this);
        }
    }
}
