/*
 * Two suffix methods; NoSuffix is 0, so it is the default, not Default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DuplicateEntrySuffixMethod
    {
        NoSuffix,
        Default
    }
}
