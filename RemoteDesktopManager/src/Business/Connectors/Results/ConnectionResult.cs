using System;
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    /// <summary>
    /// What a connector hands back after Connect: the entry it opened (a prepared clone), the mode,
    /// and the process when the session runs in an outside program.
    /// </summary>
    public class ConnectionResult
    {
        public ConnectionResult(ConnectionType connectionType, Connection connection, OpenConnectionMode mode, Process process)
        {
            ID = Guid.NewGuid();
            ConnectionType = connectionType;
            Connection = connection;
            Mode = mode;
            Process = process;
            OpenedDateTime = DateTime.Now;

            if (connection != null)
                ConnectionID = connection.ID;
        }

        /// <summary>Identifies this opened session in the connection log.</summary>
        public Guid ID { get; set; }

        public ConnectionType ConnectionType { get; set; }

        public Connection Connection { get; set; }

        public Guid ConnectionID { get; set; }

        /// <summary>The entry the user opened, when the session runs through a substituted entry (none otherwise).</summary>
        public string OriginalConnectionID { get; set; }

        public OpenConnectionMode Mode { get; set; }

        public Process Process { get; set; }

        public DateTime OpenedDateTime { get; set; }

        /// <summary>The session was closed (process ended or closed by the user).</summary>
        public virtual bool IsClosed
        {
            get { return closed || HasProcessExited(); }
        }

        /// <summary>Raised once when the session is seen closed.</summary>
        public event EventHandler Closed;

        /// <summary>Runs once the session is open, before the result goes back to the caller: the entry's type is told that its session is up.</summary>
        public virtual void AfterConnect()
        {
            if (Connection != null)
                Daldevel.RemoteDesktopManager.Managers.ConnectionTypeManager.AfterConnect(Connection);
        }

        /// <summary>Ends the session: the outside program, when there is one, is stopped.</summary>
        public virtual void Close()
        {
            if (Process != null && !HasProcessExited())
            {
                try
                {
                    Process.Kill(true);
                }
                catch (InvalidOperationException)
                {
                    // It ended meanwhile.
                }
            }

            MarkClosed();
        }

        public void MarkClosed()
        {
            if (closed)
                return;

            closed = true;
            Closed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The outside program has ended (a process object that no longer holds a process counts as ended).</summary>
        private bool HasProcessExited()
        {
            if (Process == null)
                return false;

            try
            {
                return Process.HasExited;
            }
            catch (InvalidOperationException)
            {
                return true;
            }
        }

        private bool closed;
    }
}
