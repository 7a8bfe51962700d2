/*
 * Sends a port-knocking sequence to a host, one knock per port in order. A knock is a TCP
 * connection attempt or, when Protocol is "udp" in any letter case, a one-byte UDP datagram.
 * Knocks run on the calling thread, which sleeps Interval milliseconds between them.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class PortKnockManager
    {
        /// <summary>
        /// Knocks each port of the sequence: a TCP connection attempt, or one UDP datagram.
        /// </summary>
        public static void Knock(PortKnockInfo info)
        {
            // A missing host or an empty sequence sends nothing.
            if (info == null || string.IsNullOrEmpty(info.Host) || info.Knocks == null || info.Knocks.Length == 0)
            {
                return;
            }

            int[] knocks = info.Knocks;
            bool udp = string.Equals(info.Protocol, "udp", StringComparison.OrdinalIgnoreCase);
            for (int i = 0; i < knocks.Length; i++)
            {
                int port = knocks[i];
                try
                {
                    if (udp)
                    {
                        using (var client = new UdpClient())
                        {
                            client.Send(new byte[] { 0 }, 1, info.Host, port);
                        }
                    }
                    else
                    {
                        using (var client = new TcpClient())
                        {
                            // Waits Interval ms for the connection, but at least 100 ms, so an
                            // Interval of 0 still gives each TCP knock 100 ms. Whether the
                            // connection opened is not checked.
                            client.ConnectAsync(info.Host, port).Wait(Math.Max(100, info.Interval));
                        }
                    }
                }
                catch (Exception e) when (e is SocketException || e is AggregateException)
                {
                    // A knocked port is expected to stay closed.
                }

                if (info.VerboseLevel > 0)
                {
                    LogManager.LogDebug($"Port knock {info.Host}:{port}/{(udp ? "udp" : "tcp")}", DebugLevel.Debug);
                }

                // No pause follows the last knock, so 3 ports with an Interval of 500 wait twice,
                // 1000 ms in all.
                if (i < knocks.Length - 1 && info.Interval > 0)
                {
                    Thread.Sleep(info.Interval);
                }
            }
        }
    }
}
