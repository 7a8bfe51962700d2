/*
 * Two filtering modes; Wildcards is 0 and so the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum KeePassNameFilteringMode
    {
        Wildcards,
        PublicAndPrivate
    }
}
