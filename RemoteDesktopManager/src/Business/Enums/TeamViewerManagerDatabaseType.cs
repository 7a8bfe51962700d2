/*
 * Single type SqlServer with value 0, the enum's default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TeamViewerManagerDatabaseType
    {
        SqlServer
    }
}
