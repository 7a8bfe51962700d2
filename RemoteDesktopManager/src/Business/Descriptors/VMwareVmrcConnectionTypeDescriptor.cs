/*
 * Describes VMware Remote Console connections on default port 443, started with the vmrc program
 * through an ExternalApplicationConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VMwareVmrcConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.VMwareVmrc;

        public override string Name => "VMware Remote Console";

        public override int DefaultPort => 443;

        public override string ProgramName => "vmrc";

        public override string GetArguments(Connection connection) => Quote("", "vmrc://" + (string.IsNullOrEmpty(GetHostUserName(connection)) ? string.Empty : GetHostUserName(connection) + "@") + GetHostWithPort(connection));
    }

    public class VMwareVmrcConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new ExternalApplicationConnector(this);
        }
    }
}
