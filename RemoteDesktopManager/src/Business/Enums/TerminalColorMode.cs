/*
 * Single mode Custom, value 0, so unset fields read Custom.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TerminalColorMode
    {
        Custom
    }
}
