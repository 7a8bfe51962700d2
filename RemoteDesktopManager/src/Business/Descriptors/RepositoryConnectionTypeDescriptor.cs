/*
 * Describes the Repository entry, drawn with the folder image palette, with host, credential and
 * external support turned off. Its connector descriptor gives every open request an
 * EntryConnector, the same connector that the Root and Smart Folder kinds return.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RepositoryConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Repository;

        public override string Name => "Repository";

        public override bool SupportHost => false;

        public override bool SupportCredentials => false;

        public override bool SupportExternal => false;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Folder;
    }

    public class RepositoryConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new EntryConnector(this);
        }
    }
}
