/*
 * Two methods; SendRemoteDesktopConnectionsMessage is 0 and the default, while None is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum RDPLogOffMethod
    {
        SendRemoteDesktopConnectionsMessage,
        None
    }
}
