/*
 * Two resolve hints; Local is 0 and the default, Remote is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ProxyResolveHint
    {
        Local,
        Remote
    }
}
