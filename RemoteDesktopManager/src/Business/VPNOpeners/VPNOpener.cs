/*
 * Base for VPN openers. Subclasses supply Connect and Disconnect, and this class keeps the tunnels
 * it opened and decides when those hooks run. Open reports a tunnel it finds already recorded as
 * opened and ready without connecting again; otherwise it calls Connect and records the tunnel
 * only on success. Close calls Disconnect only for a recorded tunnel and forgets it only if that
 * succeeds. Every access to the list locks the list itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business.VPNOpeners
{
    /// <summary>
    /// Opens and closes the VPNs of one kind and keeps the ones it opened, by name. A kind's
    /// opener answers Connect with whether its tunnel came up and Disconnect with whether it went
    /// down.
    /// </summary>
    public abstract class VPNOpener
    {
        private readonly List<OpenedConnection> opened = new List<OpenedConnection>();

        protected VPNOpener(VPNApplication application, string applicationSubType = null)
        {
            Application = application;
            // Null becomes empty, so results and recorded tunnels never carry a null sub type.
            ApplicationSubType = applicationSubType ?? string.Empty;
        }

        public VPNApplication Application { get; private set; }

        public string ApplicationSubType { get; private set; }

        public OpenedConnection[] OpenedConnections
        {
            get
            {
                lock (opened)
                {
                    // A copy taken under the lock, so callers get a snapshot.
                    return opened.ToArray();
                }
            }
        }

        public bool Close(string vpnName, Connection connection)
        {
            OpenedConnection openedConnection = Find(vpnName, connection);
            if (openedConnection == null)
            {
                // Nothing recorded counts as already closed, so a second Close also returns true.
                return true;
            }

            // A failed Disconnect keeps the record, so the tunnel still reads as open and Close
            // can be retried.
            if (!Disconnect(openedConnection))
            {
                return false;
            }

            lock (opened)
            {
                opened.Remove(openedConnection);
            }

            return true;
        }

        public bool IsOpened(Connection connection)
        {
            // Passes the stored VPN name without Open's fallback to the entry name; Find still
            // matches the same entry by ID.
            return connection != null && Find(connection.VPN.VPNName, connection) != null;
        }

        public VpnResult Open(Connection connection, OpenConnectionParameter parameter)
        {
            if (connection == null)
            {
                // A null entry yields a null result rather than a failed one.
                return null;
            }

            // For example, an entry named Web with no VPN name records its tunnel as Web; with VPN
            // name Office, it records Office.
            string name = string.IsNullOrEmpty(connection.VPN.VPNName) ? connection.Name : connection.VPN.VPNName;
            var result = new VpnResult
            {
                Application = Application,
                ApplicationSubType = ApplicationSubType,
                Name = name,
                Owner = connection,
                VPNConnection = connection
            };

            // Already up: handed back as ready, so the caller neither waits nor counts it again.
            if (Find(name, connection) != null)
            {
                result.Opened = true;
                result.Ready = true;
                return result;
            }

            var openedConnection = new OpenedConnection(name, Application, ApplicationSubType, connection);
            // A failed Connect records nothing, so the next Open tries again.
            result.Opened = Connect(openedConnection, parameter);

            if (result.Opened)
            {
                lock (opened)
                {
                    opened.Add(openedConnection);
                }
            }

            return result;
        }

        protected abstract bool Connect(OpenedConnection openedConnection, OpenConnectionParameter parameter);

        protected abstract bool Disconnect(OpenedConnection openedConnection);

        protected static bool NotAvailable(string what)
        {
            // Returns false, so a Connect override can return this call directly as its failure.
            UIService.ShowErrorMessage(string.Format("{0} is not available here.", what));
            return false;
        }

        private OpenedConnection Find(string vpnName, Connection connection)
        {
            lock (opened)
            {
                // Either test matches, and the first hit wins. Two entries whose VPN names differ
                // only in case, such as office and Office, share one recorded tunnel.
                return opened.FirstOrDefault(o => (connection != null && o.Connection != null && o.Connection.ID == connection.ID) ||
                    (!string.IsNullOrEmpty(vpnName) && string.Equals(o.Name, vpnName, StringComparison.OrdinalIgnoreCase)));
            }
        }
    }
}
