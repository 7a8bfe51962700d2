/*
 * Single platform Rdm with value 0, also the enum's default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum HubPlatform
    {
        Rdm
    }
}
