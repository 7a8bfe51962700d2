/*
 * Two copy modes; CopyOnMouseRelease is 0 and thus the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TerminalCopyMode
    {
        CopyOnMouseRelease,
        Text
    }
}
