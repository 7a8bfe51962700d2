/*
 * Describes the pcAnywhere type with default port 5631. Its connector factory returns a
 * NotAvailableConnector for every connection and open mode, built from this descriptor.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class PCAnywhereConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.PCAnywhere;

        public override string Name => "pcAnywhere";

        public override int DefaultPort => 5631;
    }

    public class PCAnywhereConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}
