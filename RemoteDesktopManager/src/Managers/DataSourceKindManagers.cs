using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>The Hub business data source, when it is the current one.</summary>
    public static class DaldevelHubDataSourceManager
    {
        public static bool IsCurrentDataSource => ConnectionManager.DataSource is HubConnectionDataSource;
    }

    /// <summary>The Hub personal data source, when it is the current one.</summary>
    public static class DaldevelHubPersonalDataSourceManager
    {
        public static bool IsCurrentDataSource => ConnectionManager.DataSource is HubPersonalConnectionDataSource;
    }

    /// <summary>Checks that a vendor server is of a version this program works with.</summary>
    public static class DaldevelServerManager
    {
        /// <summary>True when there is no server to check; a server data source cannot be reached here, so it fails the check.</summary>
        public static bool CheckServerVersion(RDMSConnectionDataSource dataSource)
        {
            if (dataSource == null)
            {
                return true;
            }

            return dataSource.PingOnline(true);
        }
    }

    /// <summary>
    /// The message of the current data source (its settings' system message), refreshed after
    /// each load; MessageChanged tells who shows it that it changed.
    /// </summary>
    public static class DataSourceMessageManager
    {
        public static event EventHandler MessageChanged;

        public static string Message { get; private set; }

        public static void Refresh()
        {
            var dataSource = ConnectionManager.DataSource;
            string message = null;
            if (dataSource != null && dataSource.Engine.IsDataSourceSettingsLoaded)
            {
                DataSourceSettings settings = dataSource.Engine.DataSourceSettings;
                message = settings?.SystemMessage;
            }

            if (!string.Equals(message, Message, StringComparison.Ordinal))
            {
                Message = message;
                MessageChanged?.Invoke(null, EventArgs.Empty);
            }
        }
    }

    /// <summary>What the online service says on sign-in.</summary>
    public static class RDMOManager
    {
        /// <summary>Shows the messages the service sent with its answer.</summary>
        public static void ProcessMessages(RDMOLoginEntity entity)
        {
            if (entity?.Messages == null)
            {
                return;
            }

            foreach (var message in entity.Messages)
            {
                if (!string.IsNullOrWhiteSpace(message))
                {
                    UIService.ShowMessage(message);
                }
            }
        }
    }
}
