namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Seven network connection types, alphabetical: ConnectionTypeUnknown is zero, LAN is two.
    /// </summary>
    public enum RDPNetworkConnectionType
    {
        ConnectionTypeUnknown,
        HighSpeedBroadband,
        LAN,
        LowSpeedBroadband,
        Modem,
        Satellite,
        WAN
    }
}
