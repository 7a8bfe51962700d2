/*
 * Describes the GoTo Assist type, which turns host support off and overrides no default port. Its
 * connector factory returns a NotAvailableConnector for every connection and open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class GoToAssistConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.GoToAssist;

        public override string Name => "GoTo Assist";

        public override bool SupportHost => false;
    }

    public class GoToAssistConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new NotAvailableConnector(this);
        }
    }
}
