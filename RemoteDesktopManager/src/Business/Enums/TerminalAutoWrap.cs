/*
 * Three settings; Off is 0, On is 1, ServerPreference is 2.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TerminalAutoWrap
    {
        Off,
        On,
        ServerPreference
    }
}
