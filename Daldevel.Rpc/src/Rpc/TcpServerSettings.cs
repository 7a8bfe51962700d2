/*
 * Server settings for TCP: supplying a certificate makes IsSecure true and creates a secure
 * listener on LocalAddress and Port, while leaving it null gives a plain listener.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Daldevel.Rpc.Transport;

namespace Daldevel.Rpc.Rpc
{
    public class TcpServerSettings : ServerSettings
    {
        public TcpServerSettings(IPAddress localAddress, int port, X509Certificate certificate = null)
        {
            this.LocalAddress = localAddress;
            this.Port = port;
            this.Certificate = certificate;
        }

        public X509Certificate Certificate { get; }

        public IPAddress LocalAddress { get; }

        public bool IsSecure => this.Certificate != null;

        public int Port { get; }

        /// <summary>
        /// Both branches wrap the TCP listener in the same ConnectionListener, so Server handles
        /// secure and plain transports alike.
        /// </summary>
        internal override ConnectionListener CreateListener()
        {
            if (this.IsSecure)
            {
                return new ConnectionListener(new TcpConnectionListener(this.LocalAddress, this.Port, this.Certificate));
            }
            else
            {
                return new ConnectionListener(new TcpConnectionListener(this.LocalAddress, this.Port));
            }
        }
    }
}
