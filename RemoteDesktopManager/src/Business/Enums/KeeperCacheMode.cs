/*
 * Single mode UseCache, value 0, so unset fields hold UseCache.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum KeeperCacheMode
    {
        UseCache
    }
}
