/*
 * Two execution modes; Open is 0 and the default, PwshInteractive is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum PowerShellExecutionMode
    {
        Open,
        PwshInteractive
    }
}
