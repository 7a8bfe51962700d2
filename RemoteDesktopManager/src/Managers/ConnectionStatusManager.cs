using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Entry statuses. An entry's status is empty (the default) or the ID of a status; the status
    /// the application sets itself is Expired (an entry past its expiration date).
    /// </summary>
    public static class ConnectionStatusManager
    {
        public const string ExpiredStatus = "{7B926104-9C7E-4c91-BDAC-DFCCC36B8D70}";

        public static bool IsDefault(string status)
        {
            return string.IsNullOrEmpty(status) || string.Equals(status, Guid.Empty.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsDefault(Connection connection)
        {
            return connection == null || IsDefault((string)connection.Status);
        }

        public static string GetConnectionStatusText(string status)
        {
            if (IsDefault(status))
                return string.Empty;

            if (IsExpired(status))
                return MsgResources.ThisEntryIsExpired;

            return status;
        }

        /// <summary>What the entry's status does when it is opened: an expired entry is refused, another status is shown as a warning.</summary>
        public static ConnectionStatusBehavior GetConnectionStatusBehavior(Connection connection)
        {
            if (connection == null)
                return ConnectionStatusBehavior.Default;

            if (IsDefault(connection))
                return (bool)connection.IsExpired ? ConnectionStatusBehavior.Expired : ConnectionStatusBehavior.Default;

            return IsExpired((string)connection.Status) ? ConnectionStatusBehavior.Expired : ConnectionStatusBehavior.Warning;
        }

        private static bool IsExpired(string status)
        {
            return string.Equals(status, ExpiredStatus, StringComparison.OrdinalIgnoreCase);
        }
    }
}
