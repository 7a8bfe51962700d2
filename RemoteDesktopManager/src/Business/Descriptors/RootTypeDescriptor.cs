/*
 * Describes the Root entry, drawn with the folder image palette, with no credential, host or
 * external support. Unlike Repository and Smart Folder, it also sets SupportOpen to false. Its
 * connector descriptor still returns an EntryConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RootTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Root;

        public override string Name => "Root";

        public override bool SupportCredentials => false;

        public override bool SupportHost => false;

        public override bool SupportExternal => false;

        public override bool SupportOpen => false;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Folder;
    }

    public class RootConnectorDescriptor : ConnectionConnectorDescriptor
    {
        /// <summary>
        /// Returns an EntryConnector whatever SupportOpen says; nothing in this method reads that
        /// flag.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new EntryConnector(this);
        }
    }
}
