/*
 * Describes the File Explorer type, which has no host or credential support and is opened by
 * starting xdg-open, the freedesktop default-handler launcher, with arguments taken from the
 * connection. Its factory returns an ExternalApplicationConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class FileExplorerConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.FileExplorer;

        public override string Name => "File Explorer";

        public override bool SupportHost => false;

        public override bool SupportCredentials => false;

        public override string ProgramName => "xdg-open";

        /// <summary>
        /// Prefers Url and falls back to Host only when Url is null or empty; with Url empty and
        /// Host "/srv/share", Quote receives "/srv/share".
        /// </summary>
        public override string GetArguments(Connection connection) => Quote("", string.IsNullOrEmpty(connection.Url) ? connection.Host : connection.Url);
    }

    public class FileExplorerConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new ExternalApplicationConnector(this);
        }
    }
}
