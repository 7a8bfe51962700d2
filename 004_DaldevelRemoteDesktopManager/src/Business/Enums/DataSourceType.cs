namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DataSourceType
    {
        DVLS,
        Local,
        Multiple,
        SQLServer,
        SQLite,
        Xml
    }
}
