/*
 * Three modes; Default is 0, Application is 1, Numeric is 2.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TerminalKeypadMode
    {
        Default,
        Application,
        Numeric
    }
}
