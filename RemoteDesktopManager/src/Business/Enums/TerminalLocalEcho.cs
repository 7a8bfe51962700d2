/*
 * Four settings numbered 0 to 3; Default is 0, Enable is 3.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TerminalLocalEcho
    {
        Default,
        AutoServerMode,
        Disable,
        Enable
    }
}
