/*
 * Describes the Dameware Mini Remote Control type with default port 6129. The paired connector
 * factory returns a NotAvailableConnector for any connection and open mode, passing itself as that
 * connector's descriptor.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DamewareConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Dameware;

        public override string Name => "Dameware Mini Remote Control";

        public override int DefaultPort => 6129;
    }

    public class DamewareConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}
