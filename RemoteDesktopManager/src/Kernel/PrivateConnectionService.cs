/*
 * Declares the private vault contract and a static facade that forwards Connections and
 * FindConnectionIDByName to the IPrivateConnectionService registered in ServiceRegistry, fetched
 * anew on each access.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The entries of the user's private vault.
    /// </summary>
    public interface IPrivateConnectionService
    {
        Connection[] Connections { get; }

        PrivateSearchStringResult FindConnectionIDByName(string searchString, ConnectionType connectionType);
    }

    /// <summary>
    /// Static entry to the registered IPrivateConnectionService.
    /// </summary>
    public static class PrivateConnectionService
    {
        /// <summary>
        /// Get throws InvalidOperationException when nothing is registered, so both members fail
        /// that way before registration.
        /// </summary>
        private static IPrivateConnectionService Service => ServiceRegistry.Get<IPrivateConnectionService>();

        public static Connection[] Connections => Service.Connections;

        public static PrivateSearchStringResult FindConnectionIDByName(string searchString, ConnectionType connectionType)
        {
            return Service.FindConnectionIDByName(searchString, connectionType);
        }
    }
}
