namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A port-knock sequence: the ports, comma separated (each may end in ":udp" or ":tcp"),
    /// knocked on Host one after the other, Interval milliseconds apart.
    /// </summary>
    public class PortKnockInfo
    {
        public string Host { get; set; }

        public string Knocks { get; set; }

        public int VerboseLevel { get; set; }

        public int Interval { get; set; }

        public string Protocol { get; set; }
    }
}
