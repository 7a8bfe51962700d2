using System;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Links that open an entry of a data source through the program's URL scheme.
    /// </summary>
    public static class ProtocolHandlerManager
    {
        public const string Scheme = "rdm";

        public static string GenerateUri(Connection connection, ProtocolHandlerAction action)
        {
            if (connection == null)
            {
                return string.Empty;
            }

            string dataSourceID = connection.DataSourceID?.ToString() ?? string.Empty;
            return $"{Scheme}://{action.ToString().ToLowerInvariant()}?DataSource={Uri.EscapeDataString(dataSourceID)}&Session={Uri.EscapeDataString(connection.ID.ToString())}";
        }
    }
}
