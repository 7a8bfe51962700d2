/*
 * Choices of display monitor; KeepSpanning is value 0, the enum's default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DisplayMonitor
    {
        KeepSpanning,
        Automatic,
        FirstMonitor,
        LastMonitor,
        PersistantConnectionLocation,
        Primary,
        Select
    }
}
