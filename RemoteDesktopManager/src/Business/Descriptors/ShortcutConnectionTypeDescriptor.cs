/*
 * Describes Shortcut entries, which have no host or credentials. They are opened by passing the
 * connection's Url to xdg-open through an ExternalApplicationConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ShortcutConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Shortcut;

        public override string Name => "Shortcut";

        public override bool SupportHost => false;

        public override bool SupportCredentials => false;

        public override string ProgramName => "xdg-open";

        /// <summary>
        /// The argument is the raw Url with an empty prefix, so no host, port or user name enters
        /// the argument line.
        /// </summary>
        public override string GetArguments(Connection connection) => Quote("", connection.Url);
    }

    public class ShortcutConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new ExternalApplicationConnector(this);
        }
    }
}
