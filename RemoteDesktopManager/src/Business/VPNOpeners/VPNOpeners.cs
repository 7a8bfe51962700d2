using System;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business.VPNOpeners
{
    /// <summary>
    /// A tunnel that is another entry of the data source (an open session, SSH tunnel, gateway,
    /// proxy tunnel or jump host): opening it opens that entry the way any entry opens.
    /// </summary>
    public class LinkedEntryVPNOpener : VPNOpener
    {
        private readonly Func<Connection, string> linkedID;

        public LinkedEntryVPNOpener(VPNApplication application, Func<Connection, string> linkedID) : base(application)
        {
            this.linkedID = linkedID;
        }

        protected override bool Connect(OpenedConnection openedConnection, OpenConnectionParameter parameter)
        {
            Connection linked = FindLinked(openedConnection.Connection, linkedID);
            if (linked == null)
            {
                return false;
            }

            openedConnection.LinkedConnection = linked;
            return ConnectionManager.OpenConnection(linked, OpenConnectionMode.Default) != null;
        }

        /// <summary>
        /// A linked VPN entry is closed with it; a linked session stays with its user.
        /// </summary>
        protected override bool Disconnect(OpenedConnection openedConnection)
        {
            Connection linked = openedConnection.LinkedConnection;
            if (linked != null && linked.ConnectionType == ConnectionType.VPN)
            {
                return VPNManager.CloseVPN(linked, true);
            }

            return true;
        }

        internal static Connection FindLinked(Connection connection, Func<Connection, string> linkedID)
        {
            string id = linkedID(connection);
            Connection linked = string.IsNullOrEmpty(id) ? null : EngineCurrencyManager.CurrentUIEngine.FindConnection(id);

            if (linked == null)
            {
                UIService.ShowErrorMessage(string.Format("The entry the VPN of {0} is linked to cannot be found.", connection.Name));
            }

            return linked;
        }
    }

    /// <summary>
    /// A VPN that is the VPN of another entry: that entry's VPN is opened and closed.
    /// </summary>
    public class VPNLinkOpener : VPNOpener
    {
        public VPNLinkOpener(VPNApplication application) : base(application) { }

        protected override bool Connect(OpenedConnection openedConnection, OpenConnectionParameter parameter)
        {
            Connection linked = LinkedEntryVPNOpener.FindLinked(openedConnection.Connection, c => c.VPN.VPNLinkLinuxID);
            if (linked == null)
            {
                return false;
            }

            openedConnection.LinkedConnection = linked;
            VpnResult result = VPNManager.OpenVPN(linked, parameter);
            return result != null && result.Opened;
        }

        protected override bool Disconnect(OpenedConnection openedConnection)
        {
            return openedConnection.LinkedConnection == null || VPNManager.CloseVPN(openedConnection.LinkedConnection, true);
        }
    }

    /// <summary>
    /// A VPN whose client or server exists nowhere here (a Windows, macOS or vendor client, the
    /// gateway service): it says so and opens nothing.
    /// </summary>
    public class UnavailableVPNOpener : VPNOpener
    {
        private readonly string what;

        public UnavailableVPNOpener(VPNApplication application, string applicationSubType, string what) : base(application, applicationSubType)
        {
            this.what = what;
        }

        protected override bool Connect(OpenedConnection openedConnection, OpenConnectionParameter parameter)
        {
            return NotAvailable(what);
        }

        protected override bool Disconnect(OpenedConnection openedConnection)
        {
            return true;
        }
    }
}
