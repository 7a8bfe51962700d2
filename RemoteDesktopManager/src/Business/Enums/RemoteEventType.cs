/*
 * Single type All with value 0, the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum RemoteEventType
    {
        All
    }
}
