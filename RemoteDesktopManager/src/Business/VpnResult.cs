namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What a VPN opener reports: whether the VPN is up, which entry opened it and which opener
    /// closes it again.
    /// </summary>
    public class VpnResult
    {
        /// <summary>The opener type, used to find the opener that closes this VPN.</summary>
        public VPNApplication Application { get; set; }

        public string ApplicationSubType { get; set; }

        /// <summary>The local port a tunnel listens on (0 when none was assigned).</summary>
        public int DynamicPort { get; set; }

        /// <summary>True when the session must connect to localhost (through the tunnel); Default follows the option.</summary>
        public DefaultBoolean ForceLocalhost { get; set; }

        /// <summary>The name the opener knows the VPN by (its profile or process).</summary>
        public string Name { get; set; }

        public bool Opened { get; set; }

        /// <summary>The entry whose opening started the VPN.</summary>
        public Connection Owner { get; set; }

        /// <summary>True when the VPN was already up, so nothing waits for it.</summary>
        public bool Ready { get; set; }

        /// <summary>The entry holding the VPN settings.</summary>
        public Connection VPNConnection { get; set; }
    }
}
