/*
 * Five cursor types numbered 0 to 4; IBeam, not Default, is 0.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TerminalCursorType
    {
        IBeam,
        Bar,
        Block,
        Default,
        Underline
    }
}
