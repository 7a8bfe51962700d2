/*
 * Describes the SNMP Report kind: default port 161, the report image palette, and no external or
 * credential support. Opening returns an EntryConnector, the same connector the folder and play
 * list kinds use.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SNMPReportConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.SNMPReport;

        public override string Name => "SNMP Report";

        public override int DefaultPort => 161;

        public override bool SupportExternal => false;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Report;

        public override bool SupportCredentials => false;
    }

    public class SNMPReportConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new EntryConnector(this);
        }
    }
}
