/*
 * Describes the Azure Blob Storage type on port 443 with no host field; its connector descriptor
 * returns a NotAvailableConnector for every entry and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class AzureBlobStorageConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.AzureBlobStorage;

        public override string Name => "Azure Blob Storage";

        public override int DefaultPort => 443;

        public override bool SupportHost => false;
    }

    public class AzureBlobStorageConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}
