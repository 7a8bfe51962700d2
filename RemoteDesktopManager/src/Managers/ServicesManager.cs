using System;
using System.Collections.Generic;
using Daldevel.Protocols;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The services the terminal layer reaches by name.
    /// </summary>
    public static class ServicesManager
    {
        private static readonly TerminalScriptService terminalScriptService = new TerminalScriptService();

        public static TerminalScriptService TerminalScriptService => terminalScriptService;
    }

    /// <summary>
    /// The terminals of the opened sessions, by entry: a terminal session registers its terminal
    /// when it connects and removes it when it closes, so that macros can be sent to it.
    /// </summary>
    public class TerminalScriptService
    {
        private readonly object syncRoot = new object();
        private readonly Dictionary<string, Xterm> terminals = new Dictionary<string, Xterm>(StringComparer.OrdinalIgnoreCase);

        public void RegisterOpenedTerminal(Connection connection, Xterm terminal)
        {
            lock (syncRoot)
            {
                terminals[Key(connection)] = terminal;
            }
        }

        public void UnregisterOpenedTerminal(Connection connection)
        {
            lock (syncRoot)
            {
                terminals.Remove(Key(connection));
            }
        }

        public Xterm GetOpenedEmbeddedTerminal(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            lock (syncRoot)
            {
                return terminals.TryGetValue(Key(connection), out Xterm terminal) ? terminal : null;
            }
        }

        public Xterm GetOpenedEmbeddedTerminal(IBaseEmbeddedView embeddedView)
        {
            return embeddedView is IEmbeddedView view ? GetOpenedEmbeddedTerminal(view.Connection) : null;
        }

        private static string Key(Connection connection)
        {
            return connection.ID.ToString();
        }
    }
}
