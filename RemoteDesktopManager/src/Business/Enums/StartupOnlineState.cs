/*
 * Single state Online with value 0, the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum StartupOnlineState
    {
        Online
    }
}
