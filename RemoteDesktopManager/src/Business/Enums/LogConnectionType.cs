/*
 * Two log kinds; Global is 0 and the default, Connection is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum LogConnectionType
    {
        Global,
        Connection
    }
}
