using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Entries whose host is not typed in but comes from elsewhere (HostSourceMode other than None).
    /// </summary>
    public static class HostTypeManager
    {
        /// <summary>
        /// The host with its variables expanded; with resolve, the name DNS gives for it.
        /// </summary>
        public static string GetHost(Connection connection, bool resolve)
        {
            string host = VariableManager.ExpandVariables((string)connection.Host);
            return resolve && !string.IsNullOrEmpty(host) ? PingManager.GetHostName(host) : host;
        }

        /// <summary>
        /// Before opening, an entry whose host comes from elsewhere gets it written in.
        /// </summary>
        public static void PrepareHost(Connection connection)
        {
            if (connection == null || connection.HostSourceMode == HostSourceMode.None)
            {
                return;
            }

            connection.Host = GetHost(connection, false);
        }
    }
}
