/*
 * Exposes the manager's array of data source types, read afresh on every access, under the name
 * DataSourceTypeService.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class DataSourceTypeService : IDataSourceTypeService
    {
        public BaseConnectionDataSource[] DataSourceTypes => DataSourceTypeManager.DataSourceTypes;

        public string ServiceName => nameof(DataSourceTypeService);
    }
}
