/*
 * Four proxy types numbered 0 to 3; None is the default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TelnetProxyType
    {
        None,
        HTTP,
        SOCKS5,
        Telnet
    }
}
