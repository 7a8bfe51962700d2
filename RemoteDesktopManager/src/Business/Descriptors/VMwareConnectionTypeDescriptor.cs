/*
 * Describes VMware connections on default port 902 that can sit under a parent hypervisor host.
 * They open in the vmware program through an ExternalApplicationConnector.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VMwareConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.VMware;

        public override string Name => "VMware";

        public override int DefaultPort => 902;

        public override string ProgramName => "vmware";

        public override bool SupportParentHypervisorHost => true;

        /// <summary>
        /// The only argument is the host, quoted with an empty prefix; the port and user name are
        /// not passed.
        /// </summary>
        public override string GetArguments(Connection connection) => Quote("", GetHost(connection));
    }

    public class VMwareConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new ExternalApplicationConnector(this);
        }
    }
}
