/*
 * Two event logs; Application is 0 and the default, System is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum RemoteEventLog
    {
        Application,
        System
    }
}
