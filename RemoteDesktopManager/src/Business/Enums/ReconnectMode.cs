/*
 * Single mode Default, value 0, matching the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ReconnectMode
    {
        Default
    }
}
