/*
 * Three colors numbered 0 to 2; LightGrey, not Black, is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TelnetColors
    {
        LightGrey,
        Black,
        White
    }
}
