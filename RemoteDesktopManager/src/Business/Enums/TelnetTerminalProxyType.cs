/*
 * Five proxy types numbered 0 to 4; None is 0, SOCKS is 2.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TelnetTerminalProxyType
    {
        None,
        HTTP,
        SOCKS,
        System,
        Telnet
    }
}
