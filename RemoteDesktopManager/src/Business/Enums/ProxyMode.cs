/*
 * Three proxy modes; ConfigureProxySettings is 0, so it is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ProxyMode
    {
        ConfigureProxySettings,
        UseAnotherConnectionProxy,
        UseGlobalProxy
    }
}
