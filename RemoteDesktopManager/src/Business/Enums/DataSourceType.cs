/*
 * Nine data source kinds numbered 0 to 8; DVLS is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DataSourceType
    {
        DVLS,
        Local,
        MariaDB,
        Multiple,
        MySQL,
        Online,
        SQLServer,
        SQLite,
        Xml
    }
}
