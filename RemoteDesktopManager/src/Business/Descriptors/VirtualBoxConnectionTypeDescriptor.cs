/*
 * Describes VirtualBox machines started with VBoxManage through an ExternalApplicationConnector.
 * They can sit under a parent hypervisor host, and ping support is turned off.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VirtualBoxConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.VirtualBox;

        public override string Name => "VirtualBox";

        public override string ProgramName => "VBoxManage";

        public override bool SupportParentHypervisorHost => true;

        public override bool SupportPing => false;

        /// <summary>
        /// Passes the startvm command followed by the host, so the host value is what VBoxManage
        /// receives as the machine to start.
        /// </summary>
        public override string GetArguments(Connection connection) => "startvm" + Quote(" ", GetHost(connection));
    }

    public class VirtualBoxConnectionConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode)
        {
            return new ExternalApplicationConnector(this);
        }
    }
}
