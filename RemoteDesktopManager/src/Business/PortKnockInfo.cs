namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A port-knock sequence: the ports knocked on Host one after the other over Protocol
    /// ("udp" or "tcp"), Interval milliseconds apart.
    /// </summary>
    public class PortKnockInfo
    {
        public string Host { get; set; }

        public int[] Knocks { get; set; }

        public int VerboseLevel { get; set; }

        public int Interval { get; set; }

        public string Protocol { get; set; }
    }
}
