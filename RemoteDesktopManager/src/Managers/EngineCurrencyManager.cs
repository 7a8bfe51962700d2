using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Which engine is current: the one of the selected data source (which the views show), and the
    /// one of its private vault when it has one.
    /// </summary>
    public static class EngineCurrencyManager
    {
        /// <summary>The engine of the selected data source.</summary>
        public static ConnectionEngine DataSourceEngine => ConnectionManager.DataSource?.Engine;

        /// <summary>The engine the views show: the private vault's while it is the current one, else the data source's.</summary>
        public static ConnectionEngine CurrentUIEngine
        {
            get
            {
                if (PrivateConnectionManager.IsCurrent && PrivateVaultEngine != null)
                    return PrivateVaultEngine;

                return DataSourceEngine;
            }
        }

        /// <summary>The engine of the selected data source's private vault, if any.</summary>
        public static ConnectionEngine PrivateVaultEngine => PrivateConnectionManager.Engine;
    }
}
