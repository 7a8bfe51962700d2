/*
 * Describes the Play List entry kind and builds its connector. The type descriptor turns off host,
 * credential and external support. The connector descriptor answers every open request with an
 * EntryConnector, whatever the connection or mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class PlayListConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.PlayList;

        public override string Name => "Play List";

        public override bool SupportHost => false;

        public override bool SupportCredentials => false;

        public override bool SupportExternal => false;
    }

    public class PlayListConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        /// <summary>
        /// Neither argument is read; the new connector receives only this descriptor.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new EntryConnector(this);
        }
    }
}
