/*
 * Four tunnel types numbered 0 to 3; Command, not HTTP, is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ProxyTunnelType
    {
        Command,
        HTTP,
        SOCKS4,
        SOCKS5
    }
}
