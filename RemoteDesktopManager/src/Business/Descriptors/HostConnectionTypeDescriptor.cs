/*
 * Describes the Host type, which keeps credential support but turns external and open support off.
 * It is paired with a factory that returns an EntryConnector, regardless of the connection and
 * mode passed in.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class HostConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Host;

        public override string Name => "Host";

        public override bool SupportCredentials => true;

        public override bool SupportExternal => false;

        public override bool SupportOpen => false;
    }

    public class HostConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new EntryConnector(this);
        }
    }
}
