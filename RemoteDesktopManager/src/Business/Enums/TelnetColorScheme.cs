/*
 * Single scheme XTermKeyboard, value 0, the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TelnetColorScheme
    {
        XTermKeyboard
    }
}
