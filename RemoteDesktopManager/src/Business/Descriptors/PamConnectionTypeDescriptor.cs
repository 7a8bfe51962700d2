/*
 * Describes the Privileged Access type, which turns host, external and credential support all off.
 * The paired factory returns an EntryConnector built from this descriptor, whatever connection or
 * open mode it receives.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class PamConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.PAM;

        public override string Name => "Privileged Access";

        public override bool SupportHost => false;

        public override bool SupportExternal => false;

        public override bool SupportCredentials => false;
    }

    public class PamConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new EntryConnector(this);
        }
    }
}
