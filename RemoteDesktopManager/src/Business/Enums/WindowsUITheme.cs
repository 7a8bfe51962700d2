/*
 * Two themes; Windows is 0 and the default, Dark is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum WindowsUITheme
    {
        Windows,
        Dark
    }
}
