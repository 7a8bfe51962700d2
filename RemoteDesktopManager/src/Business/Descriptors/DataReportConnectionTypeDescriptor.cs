/*
 * Describes the Data Report type, which turns host, credential and external support off and draws
 * from the Report image palette. Its factory returns an EntryConnector rather than a
 * protocol-specific connector, whatever connection or open mode it is given.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DataReportConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.DataReport;

        public override string Name => "Data Report";

        public override bool SupportHost => false;

        public override bool SupportCredentials => false;

        public override bool SupportExternal => false;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Report;
    }

    public class DataReportConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new EntryConnector(this);
        }
    }
}
