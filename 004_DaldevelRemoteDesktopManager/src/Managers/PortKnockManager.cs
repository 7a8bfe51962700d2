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
            if (info == null || string.IsNullOrEmpty(info.Host) || string.IsNullOrEmpty(info.Knocks))
            {
                return;
            }

            string[] knocks = info.Knocks.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < knocks.Length; i++)
            {
                string[] parts = knocks[i].Split(':');
                if (!int.TryParse(parts[0], out int port))
                {
                    continue;
                }

                string protocol = parts.Length > 1 ? parts[1] : info.Protocol;
                bool udp = string.Equals(protocol, "udp", StringComparison.OrdinalIgnoreCase);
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

                if (i < knocks.Length - 1 && info.Interval > 0)
                {
                    Thread.Sleep(info.Interval);
                }
            }
        }
    }
}
