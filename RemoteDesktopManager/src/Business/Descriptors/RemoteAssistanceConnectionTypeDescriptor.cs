/*
 * Describes the Remote Assistance kind: its type, its display name and a default port of 3389, the
 * same port the RDP kind uses.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RemoteAssistanceConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.RemoteAssistance;

        public override string Name => "Remote Assistance";

        public override int DefaultPort => 3389;
    }
}
