/*
 * Describes the Smart Folder entry with the same settings Repository uses: the folder palette and
 * no host, credential or external support. Its connector descriptor returns an EntryConnector
 * built from itself for any connection and mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SmartFolderConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.SmartFolder;

        public override string Name => "Smart Folder";

        public override bool SupportHost => false;

        public override bool SupportCredentials => false;

        public override bool SupportExternal => false;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Folder;
    }

    public class SmartFolderConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new EntryConnector(this);
        }
    }
}
