/*
 * Exposes connection-string helpers through IConnectionStringService by forwarding each property
 * and method to static members of ConnectionStringManager. Display-name lists and type conversions
 * therefore come from that manager, and no state is kept here.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class ConnectionStringService : IConnectionStringService
    {
        /// <summary>
        /// An empty constructor; with no fields to set up, every instance behaves the same.
        /// </summary>
        public ConnectionStringService()
        {
        }

        /// <summary>
        /// Each array property reads the manager's array on every access, so callers see whatever
        /// the manager holds at that moment.
        /// </summary>
        public string[] DataProviderDisplayNames => ConnectionStringManager.DataProviderDisplayNames;

        public string[] DataSourceDisplayNames => ConnectionStringManager.DataSourceDisplayNames;

        public string[] PasswordParamNames => ConnectionStringManager.PasswordParamNames;

        public string[] UserIdParamNames => ConnectionStringManager.UserIdParamNames;

        public string ServiceName => "ConnectionStringService";

        /// <summary>
        /// Display names and enum values are converted through the manager in both directions. This
        /// class adds no mapping or fallback of its own.
        /// </summary>
        public string GetDataProviderDisplayNameFromType(ConnectionStringDataProviderType providerType)
        {
            return ConnectionStringManager.GetDataProviderDisplayNameFromType(providerType);
        }

        public ConnectionStringDataProviderType GetDataProviderTypeFromDisplayName(string displayName)
        {
            return ConnectionStringManager.GetDataProviderTypeFromDisplayName(displayName);
        }

        public string[] GetDataProvidersDisplayNamesFromDataSource(ConnectionStringDataSourceType dataSourceType)
        {
            return ConnectionStringManager.GetDataProvidersDisplayNamesFromDataSource(dataSourceType);
        }

        public string GetDataSourceDisplayNameFromType(ConnectionStringDataSourceType sourceType)
        {
            return ConnectionStringManager.GetDataSourceDisplayNameFromType(sourceType);
        }

        public ConnectionStringDataSourceType GetDataSourceTypeFromDisplayName(string displayName)
        {
            return ConnectionStringManager.GetDataSourceTypeFromDisplayName(displayName);
        }

        /// <summary>
        /// paramNames is an array, so a caller can pass the PasswordParamNames or UserIdParamNames
        /// list from this service. All four arguments reach the manager in the same order.
        /// </summary>
        public string UpdateConnectionStringToNewValue(string connectionString, string[] paramNames, string newValue, ConnectionStringDataProviderType providerType)
        {
            return ConnectionStringManager.UpdateConnectionStringToNewValue(connectionString, paramNames, newValue, providerType);
        }

    }
}
