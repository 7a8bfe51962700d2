/*
 * Describes the Data Source type, which turns host, external and credential support off and draws
 * from the DataSource image palette. Its factory returns an EntryConnector rather than a
 * protocol-specific connector, whatever connection or open mode it is given.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DataSourceConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.DataSource;

        public override string Name => "Data Source";

        public override bool SupportHost => false;

        public override bool SupportExternal => false;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.DataSource;

        public override bool SupportCredentials => false;
    }

    public class DataSourceConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new EntryConnector(this);
        }
    }
}
