/*
 * Describes one SSH port forwarding and renders it in PuTTY's colon-separated form.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>A port forwarding of an SSH session.</summary>
    public class PortForward
    {
        /// <summary>
        /// The parameterless constructor lets the XML and JSON deserializers create the object
        /// before they set its properties.
        /// </summary>
        public PortForward()
        {
        }

        public PortForward(string source, int sourcePort, string destination, int destinationPort, PortForwardMode mode, string description)
        {
            Source = source;
            SourcePort = sourcePort;
            Destination = destination;
            DestinationPort = destinationPort;
            Mode = mode;
            Description = description;
        }

        public PortForwardMode Mode { get; set; }

        public string Source { get; set; }

        public int SourcePort { get; set; }

        public string Destination { get; set; }

        public int DestinationPort { get; set; }

        public string Description { get; set; }

        /// <summary>The PuTTY form "source:port:destination:port", without the source when it is empty.</summary>
        public override string ToString()
        {
            var destination = Destination + ":" + DestinationPort;
            return string.IsNullOrEmpty(Source)
                ? SourcePort + ":" + destination
                : Source + ":" + SourcePort + ":" + destination;
        }
    }
}
