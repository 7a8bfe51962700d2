/*
 * Finds local TCP ports that can be bound on the loopback address, testing each one by briefly
 * starting and stopping a listener.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class PortManager
    {
        public static bool IsPortFree(int port)
        {
            try
            {
                var listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                listener.Stop();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// A random local TCP port in [minimum, maximum] that nothing listens on; the system's
        /// choice when 50 tries find none.
        /// </summary>
        public static int RandomPort(int minimum, int maximum)
        {
            for (int i = 0; i < 50; i++)
            {
                // The upper bound of Next is exclusive, so maximum + 1 makes maximum itself a
                // possible pick.
                int port = Random.Shared.Next(minimum, maximum + 1);
                if (IsPortFree(port))
                {
                    return port;
                }
            }

            // Port 0 lets the system pick a free port. The listener is stopped at once, so the
            // number is known to be free only at that moment.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int free = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return free;
        }
    }
}
