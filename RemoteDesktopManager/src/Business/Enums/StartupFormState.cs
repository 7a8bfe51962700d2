/*
 * Two states; Maximized is 0 and the default, Minimized is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum StartupFormState
    {
        Maximized,
        Minimized
    }
}
