/*
 * Describes the Google Drive Explorer type, which turns host support off and overrides no default
 * port. The paired factory returns a NotAvailableConnector for any connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class GoogleDriveConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.GoogleDrive;

        public override string Name => "Google Drive Explorer";

        public override bool SupportHost => false;
    }

    public class GoogleDriveConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}
