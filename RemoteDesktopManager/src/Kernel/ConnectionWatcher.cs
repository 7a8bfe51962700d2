using System;
using System.Threading;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Follows one opened session until it ends: then the disconnect events run, the VPN opened
    /// for it is closed and the session leaves the opened list.
    /// </summary>
    public class ConnectionWatcher : IDisposable
    {
        public ConnectionWatcher(ConnectionResult connectionResult, VpnResult vpn, string ticketNumber = null)
        {
            ConnectionResult = connectionResult ?? throw new ArgumentNullException(nameof(connectionResult));
            Vpn = vpn;
            TicketNumber = ticketNumber;
            OpenedDateTime = DateTime.Now;
        }

        public ConnectionResult ConnectionResult { get; }

        public Connection Connection => ConnectionResult.Connection;

        public Guid ConnectionID => Connection?.ID ?? Guid.Empty;

        public ConnectionType ConnectionType => ConnectionResult.ConnectionType;

        public VpnResult Vpn { get; }

        public string TicketNumber { get; }

        public DateTime OpenedDateTime { get; }

        public bool IsClosed { get; private set; }

        /// <summary>Starts checking the session every second.</summary>
        public void Start()
        {
            if (timer == null)
                timer = new Timer(_ => Check(), null, CheckInterval, CheckInterval);
        }

        /// <summary>The session is checked; when it has ended, the end is processed once.</summary>
        public void Check()
        {
            if (IsClosed || !ConnectionResult.IsClosed)
                return;

            lock (syncRoot)
            {
                if (IsClosed)
                    return;
                IsClosed = true;
            }

            timer?.Dispose();
            timer = null;
            OpenedConnectionManager.RemoveOpenedConnection(this);
            LogManager.LogConnectionClosed(ConnectionResult.ID);

            // The end is processed on the main thread: its events may ask the user.
            ThreadManager.Invoke(() =>
            {
                ConnectionResult.MarkClosed();
                ConnectionTypeManager.AfterClose(ConnectionResult);

                if (Connection != null)
                    EventManager.ExecuteOnAfterDisconnect(Connection);

                if (Vpn != null)
                    VPNManager.CloseVPN(Vpn);
            });
        }

        public void Dispose()
        {
            timer?.Dispose();
            timer = null;
        }

        private static readonly TimeSpan CheckInterval = TimeSpan.FromSeconds(1);

        private Timer timer;
        private readonly object syncRoot = new object();
    }
}
