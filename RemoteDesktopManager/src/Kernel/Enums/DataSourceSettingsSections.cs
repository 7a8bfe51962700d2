/*
 * One section, Usage, which EditDataSourceSettings takes when no section is passed.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum DataSourceSettingsSections
    {
        Usage
    }
}
