/*
 * Two path types; Absolute is 0, PathVariable is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TerminalLogPathType
    {
        Absolute,
        PathVariable
    }
}
