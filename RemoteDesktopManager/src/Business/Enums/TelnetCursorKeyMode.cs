/*
 * Two modes; Normal is 0 and the default, Applications is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TelnetCursorKeyMode
    {
        Normal,
        Applications
    }
}
