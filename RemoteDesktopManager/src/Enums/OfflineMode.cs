/*
 * Offline mode settings; None is value 0, the enum's default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum OfflineMode
    {
        None,
        AutoEnabled,
        CachedSession,
        On,
        PreLoadSession,
        Preload
    }
}
