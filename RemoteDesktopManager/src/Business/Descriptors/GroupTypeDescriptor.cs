/*
 * Describes the generic Folder connection type, which explicitly enables credentials and host,
 * disables external support and uses the Folder image palette. Its factory returns an
 * EntryConnector for every connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class GroupTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Group;

        public override string Name => "Folder";

        public override bool SupportCredentials => true;

        public override bool SupportHost => true;

        public override bool SupportExternal => false;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Folder;
    }

    public class GroupConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new EntryConnector(this);
        }
    }
}
