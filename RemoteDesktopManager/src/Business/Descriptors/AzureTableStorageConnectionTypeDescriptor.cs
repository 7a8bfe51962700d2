/*
 * Describes the Azure Table Storage type on port 443 with no host field; CreateConnector returns a
 * NotAvailableConnector whatever the entry and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class AzureTableStorageConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.AzureTableStorage;

        public override string Name => "Azure Table Storage";

        public override int DefaultPort => 443;

        public override bool SupportHost => false;
    }

    public class AzureTableStorageConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}
