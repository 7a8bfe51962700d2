/*
 * Declares the VPN service on top of the shared connection type service for VPNApplication. It
 * opens and closes an entry's VPN, lists open VPNs and group names, tells linkable and excluded
 * types, and shows a wait for a given time.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered VPNService.
    /// </summary>
    public interface IVPNService : IBaseConnectionTypeService<VPNApplication, VPNTypeDescriptor>
    {
        /// <summary>
        /// forceClose defaults to false.
        /// </summary>
        bool CloseVPN(Connection connection, bool forceClose = false);
        string[] GetAllVPNGroupName(Connection[] connections);
        OpenedConnection[] GetOpenedConnections();
        bool IsExcludedType(VPNTypeDescriptor vpnTypeDescriptor);
        bool IsLinkableVPN(Connection connection);
        VpnResult OpenVPN(Connection connection, OpenConnectionParameter parameter = null);
        void ShowWaitVPN(int waitTime);
    }
}

