/*
 * Lists the destinations a data source value can name, None first.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public enum ConnectionDataSourceDestination
    {
        None,
        Connection,
        DefaultSource,
        Private,
        Xml
    }
}
