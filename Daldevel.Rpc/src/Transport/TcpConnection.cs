/*
 * Carries BaseConnection traffic over TCP, optionally wrapped in TLS. A connection starts on a
 * plain network stream, and the ConnectSecure factories then replace the stream field with an
 * authenticated SslStream. Send and the receive loop both use that field, so authentication must
 * finish before Start. The receive loop reads a four-byte length prefix and then the rest of each
 * packet, and it ends through HandleConnectionLost on any failure or closed socket.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace Daldevel.Rpc.Transport
{
    internal class TcpConnection : BaseConnection
    {
        TcpClient tcpClient;
        Stream stream;
        CancellationTokenSource cancellationTokenSource;

        readonly object writeLock = new object();
        readonly object readLock = new object();

        private TcpConnection(TcpClient tcpClient)
        {
            this.tcpClient = tcpClient;
            SetupTcpClient();
        }

        private TcpConnection(string host, int port)
        {
            tcpClient = new TcpClient();
            // Blocks until the connection is made; a failed connect surfaces as an
            // AggregateException from Wait.
            tcpClient.ConnectAsync(host, port).Wait();
            SetupTcpClient();
        }

        public IPEndPoint RemoteEndPoint { get { return (IPEndPoint)tcpClient?.Client?.RemoteEndPoint ?? new IPEndPoint(0, 0); } }

        public override bool Connected { get { return tcpClient != null && tcpClient.Connected; } }

        private void SetupTcpClient()
        {
            cancellationTokenSource = new CancellationTokenSource();
            // Turns off Nagle batching so that each small frame goes out at once instead of
            // waiting to be merged.
            tcpClient.NoDelay = true;
            stream = tcpClient.GetStream();
        }

        protected override void Send(byte[] data, int offset, int length)
        {
            if (Connected)
            {
                lock (writeLock)
                {
                    stream.Write(data, offset, length);
                    stream.Flush();
                }
            }
        }

        protected override void StartConnection()
        {
            Task.Run(ReceiveTaskAsync, cancellationTokenSource.Token);
        }

        protected override void StopConnection()
        {
            cancellationTokenSource?.Cancel();
            try
            {
                tcpClient?.Close();
            }
            catch { }
            finally
            {
                cancellationTokenSource = null;
                tcpClient = null;
            }
        }

        async Task ReceiveTaskAsync()
        {
            var dataBuffer = new byte[32767];
            int dataOffset = 0;
            // Connected is checked first, so the token source, which StopConnection nulls, is not
            // read after a stop.
            while (Connected && !cancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    while (dataOffset < 4) // 4 == length of the 1st field (int packet size) of our header
                    {                            
                        int bytesReceived = await stream.ReadAsync(dataBuffer, dataOffset, 4 - dataOffset);
                        dataOffset += bytesReceived;

                        // A zero-byte read means the peer closed the socket. The exception is
                        // caught below and ends the connection.
                        if (bytesReceived == 0)
                        {
                            throw new SocketException(10101); // WSAEDISCON
                        }
                    }

                    // The size includes the four prefix bytes already read, so the inner loop
                    // stops when dataOffset reaches it. An oversized packet grows the buffer for
                    // good.
                    uint packetSize = BitConverter.ToUInt32(dataBuffer, 0);
                    if (packetSize > dataBuffer.Length)
                    {
                        Array.Resize(ref dataBuffer, (int)packetSize);
                    }

                    while (dataOffset < packetSize)
                    {
                        int bytesReceived = await stream.ReadAsync(dataBuffer, dataOffset, (int)packetSize - dataOffset);
                        dataOffset += bytesReceived;

                        if (bytesReceived == 0)
                        {
                            throw new SocketException(10101); // WSAEDISCON
                        }
                    }

                    HandleDataReceived(dataBuffer);
                    dataOffset = 0;
                }
                catch(Exception ex)
                {
                    HandleConnectionLost(ex);
                    return;
                }
            }

            HandleConnectionLost();
        }

        public override String ToString()
        {
            return RemoteEndPoint.ToString();
        }

        /// <summary>
        /// Client-side TLS. The hostname is the name the server certificate is checked against.
        /// Because of the blocking wait, a failed handshake throws out of ConnectSecure.
        /// </summary>
        private void SslAuthenticate(String secureHostname)
        {
            var sslStream = new SslStream(stream, false, ValidateServerCertificate);
            Task.Run(() => sslStream.AuthenticateAsClientAsync(secureHostname)).Wait();
            stream = sslStream;
        }

        /// <summary>
        /// Accepts the server certificate only when the platform reported no policy errors.
        /// </summary>
        private static bool ValidateServerCertificate(
            object sender,
            X509Certificate cert,
            X509Chain chain,
            SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Server-side TLS: presents the given certificate, asks for no client certificate, allows
        /// only TLS 1.2 and checks revocation.
        /// </summary>
        private void SslAuthenticate(X509Certificate certificate)
        {
            var sslStream = new SslStream(stream);
            Task.Run(() => sslStream.AuthenticateAsServerAsync(certificate, false, SslProtocols.Tls12, true)).Wait();
            stream = sslStream;
        }

        public static TcpConnection Connect(TcpClient client)
        {
            return new TcpConnection(client);
        }

        public static TcpConnection Connect(String host, int port)
        {
            return new TcpConnection(host, port);
        }

        public static TcpConnection ConnectSecure(TcpClient client, X509Certificate certificate)
        {
            var connection = new TcpConnection(client);
            connection.SslAuthenticate(certificate);
            return connection;
        }

        /// <summary>
        /// The host to connect to and the name the certificate must match are passed separately, so
        /// a connection by IP address can still verify a named certificate.
        /// </summary>
        public static TcpConnection ConnectSecure(String secureHostname, String hostname, int port)
        {
            var connection = new TcpConnection(hostname, port);
            connection.SslAuthenticate(secureHostname);
            return connection;
        }
    }
}
