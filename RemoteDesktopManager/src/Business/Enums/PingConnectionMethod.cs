/*
 * Five ping methods numbered 0 to 4; UDP, not ICMP, is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum PingConnectionMethod
    {
        UDP,
        ICMP,
        NetworkInterface,
        Port,
        TCPIP
    }
}
