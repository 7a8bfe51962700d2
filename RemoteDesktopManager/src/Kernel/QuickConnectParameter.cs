using System.Security;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>What a quick connect is asked to open: a type (RDP, ARD, VNC, WEB, SSH) or a template name, a host and optional credentials.</summary>
    public class QuickConnectParameter
    {
        public QuickConnectParameter()
        {
            QuickConnectType = "RDP";
            ConnectionMode = OpenConnectionMode.Normal;
        }

        public string QuickConnectType { get; set; }

        public string HostName { get; set; }

        public int Port { get; set; }

        public string Domain { get; set; }

        public string UserName { get; set; }

        public SecureString Password { get; set; }

        public string CredentialID { get; set; }

        public string DynamicCredentialID { get; set; }

        public string RDGateway { get; set; }

        public string TabTitle { get; set; }

        public OpenConnectionMode ConnectionMode { get; set; }

        /// <summary>An entry to use instead of the template named by QuickConnectType.</summary>
        public Connection Connection { get; set; }
    }
}
