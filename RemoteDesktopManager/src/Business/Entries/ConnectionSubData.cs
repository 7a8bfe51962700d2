namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The scripts of an entry that must reach the session as written (their variables are
    /// replaced when they run): kept before the entry's variables are applied, put back after.
    /// </summary>
    public class ConnectionSubData
    {
        private readonly string typingMacro;
        private readonly string terminalMacros;
        private readonly string terminalMacrosMore;
        private readonly string puttyScripting;
        private readonly string puttyScriptingMore;

        public ConnectionSubData(Connection connection)
        {
            typingMacro = connection.Events.AfterConnectionTypingMacro;
            terminalMacros = connection.Terminal.AfterConnectMacros;
            terminalMacrosMore = connection.Terminal.AfterConnectMacrosMore;
            puttyScripting = connection.Putty.Scripting;
            puttyScriptingMore = connection.Putty.ScriptingMore;
        }

        public void Restore(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            connection.Events.AfterConnectionTypingMacro = typingMacro;
            connection.Terminal.AfterConnectMacros = terminalMacros;
            connection.Terminal.AfterConnectMacrosMore = terminalMacrosMore;
            connection.Putty.Scripting = puttyScripting;
            connection.Putty.ScriptingMore = puttyScriptingMore;
        }
    }
}
