/*
 * Two PowerShell modes; InProcess is 0 and so the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum PowerShellMode
    {
        InProcess,
        Windows
    }
}
