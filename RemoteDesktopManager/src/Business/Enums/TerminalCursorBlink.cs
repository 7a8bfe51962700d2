/*
 * Four settings numbered 0 to 3; BlinkingOn, not Default, is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TerminalCursorBlink
    {
        BlinkingOn,
        Default,
        Disable,
        Enable
    }
}
