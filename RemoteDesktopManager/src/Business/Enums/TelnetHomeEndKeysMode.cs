/*
 * Two modes; Normal is 0 and the default, RXVTHomeEnd is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TelnetHomeEndKeysMode
    {
        Normal,
        RXVTHomeEnd
    }
}
