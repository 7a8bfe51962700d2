/*
 * Hands data source access, entry preparation and saving to the IConnectionService the service
 * registry holds, adding only default argument values.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Services;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Static entry to the registered ConnectionService (IConnectionService): every member hands on to it.
    /// </summary>
    public static class ConnectionService
    {
        /// <summary>
        /// Looked up again on every access, so a service registered later is used from then on.
        /// </summary>
        private static IConnectionService Service => ServiceRegistry.Get<IConnectionService>();

        public static BaseConnectionDataSource DataSource { get => Service.DataSource; set => Service.DataSource = value; }

        /// <summary>
        /// These defaults are passed on explicitly, so defaults the service itself declares never
        /// apply to calls made through here.
        /// </summary>
        public static Connection Prepare(Connection connection, bool applyCredentials, bool applyAlternate, bool applyVPN, bool copy = true, bool applyOverrideCredentials = true, bool isOverrideCredentials = false, CredentialResolveMode credentialResolveMode = CredentialResolveMode.Auto)
        {
            return Service.Prepare(connection, applyCredentials, applyAlternate, applyVPN, copy, applyOverrideCredentials, isOverrideCredentials, credentialResolveMode);
        }

        /// <summary>
        /// Callers omitting original, destination or the flags get the values in this signature,
        /// not the service's.
        /// </summary>
        public static void SaveConnection(BaseConnectionDataSource connectionDataSource, Connection connection, Connection original = null, ConnectionDataSourceDestination destination = ConnectionDataSourceDestination.DefaultSource, bool refreshTreeWhenOffline = true, bool skipDataSourceDestination = false)
        {
            Service.SaveConnection(connectionDataSource, connection, original, destination, refreshTreeWhenOffline, skipDataSourceDestination);
        }
    }
}
