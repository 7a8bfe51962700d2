namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The proxy a terminal connects through.</summary>
    public enum ProxyType
    {
        None,
        HTTP,
        SOCKS,
        Telnet
    }
}
