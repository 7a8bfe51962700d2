/*
 * Defines lookups in both directions between display-name strings and
 * ConnectionStringDataProviderType or ConnectionStringDataSourceType values. It also exposes the
 * display-name lists and the user-ID and password parameter-name lists, and rewrites a parameter
 * value inside a connection string.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered ConnectionStringService.
    /// </summary>
    public interface IConnectionStringService : IService
    {
        string[] DataProviderDisplayNames { get; }
        string[] DataSourceDisplayNames { get; }
        string[] PasswordParamNames { get; }
        string[] UserIdParamNames { get; }
        string GetDataProviderDisplayNameFromType(ConnectionStringDataProviderType providerType);
        ConnectionStringDataProviderType GetDataProviderTypeFromDisplayName(string displayName);
        string[] GetDataProvidersDisplayNamesFromDataSource(ConnectionStringDataSourceType dataSourceType);
        string GetDataSourceDisplayNameFromType(ConnectionStringDataSourceType sourceType);
        ConnectionStringDataSourceType GetDataSourceTypeFromDisplayName(string displayName);
        /// <summary>
        /// PasswordParamNames and UserIdParamNames have the string[] type this method takes as
        /// paramNames, so either list can be passed in directly. Strings are immutable, so the
        /// changed connection string comes back as the return value.
        /// </summary>
        string UpdateConnectionStringToNewValue(string connectionString, string[] paramNames, string newValue, ConnectionStringDataProviderType providerType);
    }
}

