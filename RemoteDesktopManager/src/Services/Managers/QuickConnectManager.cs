/*
 * Builds and opens a temporary connection from a quick connect request and keeps a
 * most-recent-first history of typed hosts in the options. QuickConnect picks a connection by type
 * code or template, fills host, name, credentials, gateway, port and tab title from the parameter,
 * and opens it. It then calls Add, which moves the host to the front of the history and saves the
 * options.
 */
using System;
using System.Security;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Services.Managers
{
    public static class QuickConnectManager
    {

        /// <summary>
        /// Add a new host to the history
        /// </summary>
        public static void Add(string host)
        {
            // Null, empty or whitespace-only hosts are not recorded.
            if (string.IsNullOrEmpty(StringUtils.NullToEmpty(host).Trim()))
            {
                return;
            }

            // A maximum below 1 turns the history off entirely.
            if (OptionManager.Options.QuickConnectMaxItem < 1)
            {
                return;
            }

            // Removing before inserting moves an existing entry to the front instead of adding a
            // second copy.
            OptionManager.Options.QuickConnect.Remove(host);
            OptionManager.Options.QuickConnect.Insert(0, host);

            // The list is trimmed from the end to twice the configured maximum: with a maximum of
            // 10, up to 20 entries are kept.
            while (OptionManager.Options.QuickConnect.Count > OptionManager.Options.QuickConnectMaxItem * 2)
            {
                OptionManager.Options.QuickConnect.RemoveAt(OptionManager.Options.QuickConnect.Count - 1);
            }

            OptionManager.SaveOptions();
        }


        /// <summary>
        /// Main entry point for the quick connect
        /// </summary>
        public static bool QuickConnect(QuickConnectParameter parameter)
        {
            if (parameter == null)
            {
                return false;
            }

            Connection connection;
            // Copied so the template branch can override it without changing the parameter.
            var connectionMode = parameter.ConnectionMode;

            switch (parameter.QuickConnectType)
            {
                case "RDP":
                    connection = ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.RDP, true);
                    break;
                case "ARD":
                    connection = ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.AppleRemoteDesktop, true);
                    break;
                case "VNC":
                    connection = ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.VNC, true);
                    break;
                case "WEB":
                    connection = ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.WebBrowser, true);
                    if (!parameter.HostName.ToUpper().StartsWith("HTTP"))
                    {
                        parameter.HostName = "http://" + parameter.HostName;
                    }

                    break;
                case "SSH":
                    connection = ConnectionManager.CreateConnectionDynamicInstance(ConnectionType.SSHShell, true);
                    break;
                default:
                    // Any other type code is a template name, unless the parameter already carries
                    // a connection; these always open in Normal mode.
                    connection = parameter.Connection ?? TemplateManager.CreateFromTemplate(parameter.QuickConnectType);
                    connectionMode = OpenConnectionMode.Normal;
                    break;
            }

            if (connection == null)
            {
                UIService.ShowErrorMessage(MsgResources.UnableToFindTheSelectedTemplate);
                return false;
            }

            // When the host, or for a web connection its URL, contains the $QUICK_CONNECT$ token,
            // the host is kept as is; the typed value still goes into QuickConnectValue below.
            if (!StringUtils.NullToEmpty(connection.HostWithPort).Contains("$QUICK_CONNECT$"))
            {
                if (!(connection.ConnectionType == ConnectionType.WebBrowser && StringUtils.NullToEmpty(connection.WebBrowserUrl).Contains("$QUICK_CONNECT$")))
                {
                    connection.HostWithPort = parameter.HostName;
                }
            }

            connection.QuickConnectValue = parameter.HostName;

            if (!string.IsNullOrEmpty(OptionManager.Options.QuickConnectPrefix))
            {
                // Example: prefix "QC " and host srv01 give the name "QC srv01".
                connection.Name = OptionManager.Options.QuickConnectPrefix + parameter.HostName;
            }
            else
            {
                connection.Name = parameter.HostName;
            }

            // A credential ID takes precedence: the domain, user name and password in the
            // parameter are then ignored.
            if (!string.IsNullOrEmpty(parameter.CredentialID))
            {
                // sets the targeted credential
                connection.CredentialConnectionID = parameter.CredentialID;

                if (!string.IsNullOrEmpty(parameter.DynamicCredentialID))
                {
                    // sets the targeted dynamic credential
                    connection.CredentialDynamicValue = parameter.DynamicCredentialID;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(parameter.Domain))
                {
                    connection.HostDomain = parameter.Domain;
                }

                if (!string.IsNullOrEmpty(parameter.UserName))
                {
                    connection.HostUserName = parameter.UserName;
                }

                if (!StringUtils.IsNullOrEmpty(parameter.Password))
                {
                    connection.HostPassword = parameter.Password.FromSecureString();
                }
            }

            // A gateway name enables a specific RD gateway on the connection's RDP settings,
            // whatever the connection type.
            if (!string.IsNullOrEmpty(parameter.RDGateway))
            {
                connection.RDP.GatewayHostname = parameter.RDGateway;
                connection.RDP.GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.Specific;
                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.Enable;
            }

            // Zero or negative ports keep the connection's own port.
            if (parameter.Port > 0)
            {
                connection.HostPort = parameter.Port;
            }

            if (!string.IsNullOrEmpty(parameter.TabTitle))
            {
                connection.TabTitle = parameter.TabTitle;
            }

            ConnectionManager.OpenConnection(connection, connectionMode);

            // Add the host to the quick connect history
            Add(parameter.HostName);
            return true;
        }
    }
}
