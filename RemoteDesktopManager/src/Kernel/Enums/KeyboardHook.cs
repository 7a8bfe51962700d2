/*
 * Six keyboard hook values; InFullScreen, declared first, is the zero default.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum KeyboardHook
    {
        InFullScreen,
        Local,
        Off,
        OnInFullScreen,
        OnInWindow,
        RemoteHost
    }
}
