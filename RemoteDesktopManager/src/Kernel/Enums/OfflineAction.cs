/*
 * The type of OfflineChange.Action: DoNotPreload is zero, then Insert and Update.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum OfflineAction
    {
        DoNotPreload,
        Insert,
        Update
    }
}
