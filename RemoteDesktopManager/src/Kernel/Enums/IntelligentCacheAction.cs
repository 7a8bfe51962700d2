/*
 * Six cache actions; None comes first and is zero, the rest are alphabetical.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum IntelligentCacheAction
    {
        None,
        Delete,
        Load,
        New,
        Remove,
        Update
    }
}
