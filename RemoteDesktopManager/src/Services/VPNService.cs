/*
 * Opens, closes and inspects VPN connections and exposes VPN type descriptors by forwarding each
 * call to the static VPNManager. The class holds no state. The manager supplies the descriptors,
 * the list of opened connections and the group names gathered from the given connections.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class VPNService : IVPNService
    {
        public VPNTypeDescriptor[] Descriptors => VPNManager.Descriptors;

        public string ServiceName => nameof(VPNService);

        /// <summary>
        /// Returns the same descriptor array typed as IConnectionTypeDescriptor[] through array
        /// covariance, so the base interface sees the VPN descriptors without a conversion step.
        /// </summary>
        IConnectionTypeDescriptor[] IBaseConnectionTypeService.Descriptors => Descriptors;

        public bool CloseVPN(Connection connection, bool forceClose = false)
        {
            return VPNManager.CloseVPN(connection, forceClose);
        }

        public VPNTypeDescriptor Find(VPNApplication connectionType, string connectionSubType)
        {
            return VPNManager.Find(connectionType, connectionSubType);
        }

        public string[] GetAllVPNGroupName(Connection[] connections)
        {
            return VPNManager.GetAllVPNGroupName(connections);
        }

        public OpenedConnection[] GetOpenedConnections()
        {
            return VPNManager.GetOpenedConnections();
        }

        public bool IsExcludedType(VPNTypeDescriptor vpnTypeDescriptor)
        {
            return VPNManager.IsExcludedType(vpnTypeDescriptor);
        }

        public bool IsLinkableVPN(Connection connection)
        {
            return VPNManager.IsLinkableVPN(connection);
        }

        public VpnResult OpenVPN(Connection connection, OpenConnectionParameter parameter = null)
        {
            return VPNManager.OpenVPN(connection, parameter);
        }

        /// <summary>
        /// Always passes null as the manager's second argument, so callers can only choose the wait
        /// time.
        /// </summary>
        public void ShowWaitVPN(int waitTime)
        {
            VPNManager.ShowWaitVPN(waitTime, null);
        }
    }
}
