/*
 * Five error codes numbered 0 to 4; ErrorEstablishingConnection is 0, so unset fields hold it.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum SshTerminalConnectionEventCode
    {
        ErrorEstablishingConnection,
        ErrorEstablishingTunnelConnection,
        ErrorKeyFileNotFoundOrDenied,
        ErrorOccured,
        ErrorPasswordAuthenticationDenied
    }
}
