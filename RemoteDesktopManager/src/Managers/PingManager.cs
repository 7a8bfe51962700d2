/*
 * Tests whether hosts answer, by ICMP echo or a TCP connection, resolves host names and sends
 * Wake-on-LAN packets. Network failures are caught and turned into false, or into the input host
 * for a name lookup. The repeated probe and the parallel list probe both go through the
 * single-host IsOnline with the 2000 ms default timeout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Whether a host answers (ICMP echo or a TCP connection), Wake-on-LAN and host names.
    /// </summary>
    public static class PingManager
    {
        private const int DefaultTimeout = 2000;

        public static bool IsOnline(IsOnlineParameter parameter)
        {
            string host = parameter.Host;
            int port = parameter.Port;
            PingConnectionMethod method = parameter.Method;
            // At least one try even when PacketCount is 0. Tries stop at the first answer, so 3
            // tries to a silent host can take about 3 × 2000 ms.
            int count = Math.Max(1, (int)parameter.PacketCount);
            for (int i = 0; i < count; i++)
            {
                if (IsOnline(host, port, method, DefaultTimeout))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsOnline(string host, int port, PingConnectionMethod method, int timeout)
        {
            if (string.IsNullOrEmpty(host))
            {
                return false;
            }

            // Port and TCPIP both test a TCP connection to the port; any other method sends an
            // ICMP echo, which ignores the port.
            switch (method)
            {
                case PingConnectionMethod.Port:
                case PingConnectionMethod.TCPIP:
                    return ExecutePortScan(host, port, timeout);
                default:
                    // Failures thrown by the Ping class as PingException or
                    // InvalidOperationException count as no answer; other exceptions propagate.
                    try
                    {
                        using (var ping = new Ping())
                        {
                            return ping.Send(host, timeout).Status == IPStatus.Success;
                        }
                    }
                    catch (PingException)
                    {
                        return false;
                    }
                    catch (InvalidOperationException)
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// The first host of the list that answers, all probed at once; null when none does.
        /// </summary>
        public static string IsOnlineAlternateHostList(Connection connection, List<string> hosts, PingConnectionMethod method)
        {
            int port = connection.HostPort > 0 ? (int)connection.HostPort : ConnectionTypeManager.GetDefaultPort(connection);
            // Each host is probed on its own thread-pool task, which returns the host when it
            // answers and null otherwise.
            var probes = hosts.Select(h => Task.Run(() => IsOnline(h, port, method, DefaultTimeout) ? h : null)).ToList();
            while (probes.Count > 0)
            {
                // Blocks until some probe finishes, so the winner is the first host to answer, not
                // the earliest in the list. Failed probes are dropped and the wait repeats. Probes
                // still running when one answers are left to finish on their own, and an empty
                // list returns null at once.
                var done = Task.WhenAny(probes).GetAwaiter().GetResult();
                if (done.Result != null)
                {
                    return done.Result;
                }
                probes.Remove(done);
            }

            return null;
        }

        /// <summary>
        /// True when a TCP connection to host:port opens within timeout milliseconds.
        /// </summary>
        public static bool ExecutePortScan(string host, int port, int timeout)
        {
            if (string.IsNullOrEmpty(host) || port <= 0)
            {
                return false;
            }

            try
            {
                using (var client = new TcpClient())
                {
                    // Wait returns false once the timeout passes, and a refused or failed
                    // connection surfaces from Wait as an AggregateException, which also yields
                    // false.
                    return client.ConnectAsync(host, port).Wait(timeout <= 0 ? DefaultTimeout : timeout) && client.Connected;
                }
            }
            catch (AggregateException)
            {
                return false;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public static string GetHostName(string host)
        {
            try
            {
                // Returns the name DNS resolves for the host. On a lookup failure or a bad
                // argument the input comes back unchanged, so a null host returns null.
                return Dns.GetHostEntry(host).HostName;
            }
            catch (SocketException)
            {
                return host;
            }
            catch (ArgumentException)
            {
                return host;
            }
        }

        /// <summary>
        /// Sends the Wake-on-LAN magic packet for the entry's MAC address (UDP broadcast, port 9).
        /// An entry without one has nothing to wake and counts as done.
        /// </summary>
        public static bool WakeUp(Connection connection)
        {
            string mac = connection.MetaInformation.MacAddress;
            if (string.IsNullOrWhiteSpace(mac))
            {
                return true;
            }

            // Keeps only hex digits, so separators do not matter: AA-BB-CC-DD-EE-FF and
            // AA:BB:CC:DD:EE:FF both give the 12 digits of a 6-byte MAC address.
            string hex = new string(mac.Where(Uri.IsHexDigit).ToArray());
            if (hex.Length != 12)
            {
                return false;
            }

            byte[] address = Convert.FromHexString(hex);
            // Magic packet: 6 bytes of 0xFF followed by the address repeated 16 times, which is 6
            // + 96 = 102 bytes.
            byte[] packet = new byte[6 + 16 * 6];
            for (int i = 0; i < 6; i++)
            {
                packet[i] = 0xFF;
            }
            for (int i = 0; i < 16; i++)
            {
                Buffer.BlockCopy(address, 0, packet, 6 + i * 6, 6);
            }

            try
            {
                using (var client = new UdpClient())
                {
                    client.EnableBroadcast = true;
                    client.Send(packet, packet.Length, new IPEndPoint(IPAddress.Broadcast, 9));
                }
                return true;
            }
            catch (SocketException e)
            {
                LogManager.LogError(e);
                return false;
            }
        }
    }
}
