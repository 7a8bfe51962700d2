/*
 * Gives the root entry of the selected data source's engine, or null without an engine.
 */
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>The root entry (the vault's own settings) of the selected data source.</summary>
    public static class RootConnectionManager
    {
        public static Connection RootConnection
        {
            get
            {
                var engine = EngineCurrencyManager.DataSourceEngine;
                if (engine == null)
                    return null;

                // The getter may create the root here before reading it.
                engine.EnsureRootConnectionExists();
                return engine.RootConnection;
            }
        }

        /// <summary>
        /// Only asks, never creates a root.
        /// </summary>
        public static bool HasRootConnection => EngineCurrencyManager.DataSourceEngine?.HasRootConnection ?? false;
    }
}
