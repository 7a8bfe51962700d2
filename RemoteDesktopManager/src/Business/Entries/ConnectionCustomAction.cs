using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>An action a data entry type offers, such as copying one of its fields to the clipboard.</summary>
    public class ConnectionCustomAction
    {
        public ConnectionCustomAction(string name, Func<Connection, string> getValue, Func<Connection, bool> isEnabled = null)
        {
            Name = name;
            GetValue = getValue;
            Enabled = isEnabled;
        }

        public string Name { get; }

        /// <summary>The value the action works on, read from the entry.</summary>
        public Func<Connection, string> GetValue { get; }

        /// <summary>When the action is offered; without it, when the entry has a value.</summary>
        public Func<Connection, bool> Enabled { get; }

        public bool IsEnabled(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            if (Enabled != null)
            {
                return Enabled(connection);
            }

            return GetValue != null && !string.IsNullOrEmpty(GetValue(connection));
        }
    }
}
