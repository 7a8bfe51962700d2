/*
 * Two locations; OpenTheLastDataSource is 0 and thus the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DataSourceLocation
    {
        OpenTheLastDataSource,
        JsonFolder
    }
}
