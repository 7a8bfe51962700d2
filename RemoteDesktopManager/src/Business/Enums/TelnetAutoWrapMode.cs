/*
 * Two wrap modes; Off is 0 and the default, On is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TelnetAutoWrapMode
    {
        Off,
        On
    }
}
