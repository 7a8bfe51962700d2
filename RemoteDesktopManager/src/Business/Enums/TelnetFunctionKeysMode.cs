/*
 * Five function key modes numbered 0 to 4; ESCN is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TelnetFunctionKeysMode
    {
        ESCN,
        Linux,
        VT220,
        VT50,
        Xterm
    }
}
