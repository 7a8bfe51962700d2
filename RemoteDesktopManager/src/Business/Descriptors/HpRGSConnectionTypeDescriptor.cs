/*
 * Describes the HP Remote Graphics type with default port 42966. Its connector factory returns a
 * NotAvailableConnector for every connection and open mode, built from this descriptor.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class HpRGSConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.HpRGS;

        public override string Name => "HP Remote Graphics";

        public override int DefaultPort => 42966;
    }

    public class HpRGSConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}
