/*
 * Describes the Amazon S3 Explorer kind with default port 443 and host support turned off. Its
 * connector descriptor returns a NotAvailableConnector for any connection and mode it is given.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class S3ConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.S3;

        public override string Name => "Amazon S3 Explorer";

        public override int DefaultPort => 443;

        public override bool SupportHost => false;
    }

    public class S3ConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}
