/*
 * Describes the Inventory Report type, which turns host, credential and external support off and
 * draws from the Report image palette. Its factory returns an EntryConnector rather than a
 * protocol-specific connector, ignoring the connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class InventoryReportConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.InventoryReport;

        public override string Name => "Inventory Report";

        public override bool SupportHost => false;

        public override bool SupportCredentials => false;

        public override bool SupportExternal => false;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Report;
    }

    public class InventoryReportConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new EntryConnector(this);
        }
    }
}
