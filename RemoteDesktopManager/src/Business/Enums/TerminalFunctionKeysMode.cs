/*
 * Seven modes numbered 0 to 6; Auto is 0, Xterm is 6.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TerminalFunctionKeysMode
    {
        Auto,
        ESCN,
        ESC_1,
        Linux,
        VT220,
        VT50,
        Xterm
    }
}
