/*
 * Single mode BelowList, value 0, which is also the default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ConnectionDetailMode
    {
        BelowList
    }
}
