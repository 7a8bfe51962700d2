/*
 * Client settings for TCP: a non-null SecureHostname selects a secure connection, and otherwise a
 * plain connection is opened to Hostname and Port.
 */
using Daldevel.Rpc.Transport;

namespace Daldevel.Rpc.Rpc
{
    public class TcpClientSettings : ClientSettings
    {
        /// <summary>
        /// Passing null as SecureHostname makes this a plain connection.
        /// </summary>
        public TcpClientSettings(string hostname, int port) : this(null, hostname, port) { }

        public TcpClientSettings(string secureHostname, string hostname, int port)
        {
            this.SecureHostname = secureHostname;
            this.Hostname = hostname;
            this.Port = port;
        }

        public string SecureHostname { get; }

        public string Hostname { get; }

        public int Port { get; }

        public bool IsSecure => this.SecureHostname != null;

        internal override BaseConnection Connect()
        {
            if (this.IsSecure)
            {
                return TcpConnection.ConnectSecure(this.SecureHostname, this.Hostname, this.Port);
            }
            else
            {
                return TcpConnection.Connect(this.Hostname, this.Port);
            }
        }
    }
}
