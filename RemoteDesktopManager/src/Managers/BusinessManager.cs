using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The business services the managers and the Hub layer reach by name: the profiler, host
    /// helpers, credential resolution and logging.
    /// </summary>
    public static class BusinessManager
    {
        private static readonly HelperService helperService = new HelperService();
        private static readonly BusinessConnectionService connectionService = new BusinessConnectionService();
        private static readonly BusinessLogService logService = new BusinessLogService();

        public static IProfilerService ProfilerService => ServiceRegistry.Get<IProfilerService>();

        public static HelperService HelperService => helperService;

        public static BusinessConnectionService ConnectionService => connectionService;

        public static BusinessLogService LogService => logService;
    }

    /// <summary>
    /// Host names with a port: "host:port", "[v6 address]:port".
    /// </summary>
    public class HelperService
    {
        /// <summary>
        /// The port written after the host, or 0 when there is none.
        /// </summary>
        public int ExtractPort(string host)
        {
            int index = PortSeparatorIndex(host);
            if (index < 0)
            {
                return 0;
            }

            return int.TryParse(host.Substring(index + 1), out int port) && port > 0 && port <= 65535 ? port : 0;
        }

        /// <summary>
        /// The host without the port written after it (and without the brackets of a v6 address).
        /// </summary>
        public string TrimPort(string host)
        {
            if (string.IsNullOrEmpty(host))
            {
                return host;
            }

            int index = PortSeparatorIndex(host);
            string name = index < 0 ? host : host.Substring(0, index);
            if (name.StartsWith("[") && name.EndsWith("]"))
            {
                name = name.Substring(1, name.Length - 2);
            }

            return name;
        }

        private static int PortSeparatorIndex(string host)
        {
            if (string.IsNullOrEmpty(host))
            {
                return -1;
            }

            int index = host.LastIndexOf(':');
            if (index <= 0)
            {
                return -1;
            }

            // A bare v6 address has several colons and no brackets: it has no port.
            if (host.IndexOf(':') != index && !host.StartsWith("["))
            {
                return -1;
            }

            if (host.StartsWith("[") && host.LastIndexOf(']') > index)
            {
                return -1;
            }

            return index;
        }
    }

    /// <summary>
    /// Resolves the credentials an entry names by the ID of a credential entry.
    /// </summary>
    public class BusinessConnectionService
    {
        public global::RemoteDesktopManager.AddOn.CredentialInfo GetCredentialResolved(Connection entry, string credentialConnectionID)
        {
            if (string.IsNullOrEmpty(credentialConnectionID))
            {
                return null;
            }

            Connection credential = EngineCurrencyManager.DataSourceEngine?.FindConnection(credentialConnectionID);
            if (credential == null)
            {
                LogManager.LogDebug($"{entry?.Name}: the credential entry {credentialConnectionID} was not found.");
                return null;
            }

            return ConnectionManager.ExtractCredentials(credential, true, CredentialResolveMode.Execute);
        }
    }

    /// <summary>
    /// Logging for the layers above the managers.
    /// </summary>
    public class BusinessLogService
    {
        public void LogDebug(string message)
        {
            LogManager.LogDebug(message);
        }

        public void LogDebug(Exception exception)
        {
            LogManager.LogDebug(exception);
        }

        public void HandleException(Exception exception)
        {
            LogManager.HandleException(exception);
        }
    }
}
