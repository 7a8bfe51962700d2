/*
 * Three modes; Auto is 0, Application is 1, Normal is 2.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TerminalCursorKeyMode
    {
        Auto,
        Application,
        Normal
    }
}
