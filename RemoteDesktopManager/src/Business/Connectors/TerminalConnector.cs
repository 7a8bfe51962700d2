using System;
using System.Collections.Generic;
using Daldevel.Protocols;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// SSH and Telnet terminals: DaldevelTerminalManager sets the terminal up from the entry, the
    /// terminal connects and writes what it receives to the console; typed lines and macros are
    /// sent to it. Open terminals are kept by entry so macros can find theirs.
    /// </summary>
    public class TerminalConnector : BaseConnector
    {
        private static readonly Dictionary<string, Xterm> OpenedTerminals = new Dictionary<string, Xterm>();

        public TerminalConnector(ConnectionConnectorDescriptor connectorDescriptor) : base(connectorDescriptor)
        {
        }

        /// <summary>
        /// The terminal open for this entry, or null.
        /// </summary>
        public static Xterm GetOpenedTerminal(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            lock (OpenedTerminals)
            {
                return OpenedTerminals.TryGetValue(connection.ID.ToString(), out Xterm terminal) && terminal.Connected ? terminal : null;
            }
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode mode, IForm window)
        {
            Xterm terminal;
            if (connection.ConnectionType == ConnectionType.Telnet)
            {
                var telnet = new XtermTelnet();
                DaldevelTerminalManager.SetupTelnetTerminal(telnet, connection);
                terminal = telnet;
            }
            else
            {
                var ssh = new XtermSsh();
                DaldevelTerminalManager.SetupSshTerminal(ssh, connection);
                terminal = ssh;
            }

            string name = $"{Descriptor.Name} {terminal.Host}:{terminal.Port}";
            try
            {
                terminal.Connect();
            }
            catch (Exception e)
            {
                LogManager.LogError(e);
                DaldevelTerminalManager.LogEventToFile($"{name}: {e.Message}");
                UIService.ShowErrorMessage(MsgResources.ErrorUnableToEstablishTheConnectionPleaseMakeSureYourConnectionSettingsAreValid + Environment.NewLine + e.Message);
                return null;
            }

            string key = connection.ID.ToString();
            lock (OpenedTerminals)
            {
                OpenedTerminals[key] = terminal;
            }

            // Watched before the pump sends typed lines, so an exit typed at once still shows the end.
            ConsoleSessionPump pump = null;
            terminal.Disconnected += (sender, e) =>
            {
                lock (OpenedTerminals)
                {
                    OpenedTerminals.Remove(key);
                }
                Console.WriteLine();
                Console.WriteLine($"{name}: disconnected");
                pump?.End();
            };
            pump = ConsoleSessionPump.Start(connection, name, terminal.Send, terminal.Disconnect);
            if (!terminal.Connected)
            {
                pump.End();
            }

            return CreateResult(connection, mode);
        }
    }
}
