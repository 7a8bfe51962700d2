/*
 * Accepts TCP clients on a local address and port and hands each one to HandleConnection as a
 * TcpConnection, wrapped in server-side TLS when a certificate was given. Each accepted client is
 * set up on its own task, so a slow TLS handshake does not hold up the next accept. Connections
 * are passed on unstarted.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace Daldevel.Rpc.Transport
{
    internal class TcpConnectionListener : BaseConnectionListener
    {
        public TcpListener TcpListener { get; }

        public X509Certificate Certificate { get; }

        readonly CancellationTokenSource shutdownToken;

        public TcpConnectionListener(IPAddress localAddress, int port)
        {
            TcpListener = new TcpListener(localAddress, port);
            shutdownToken = new CancellationTokenSource();
        }

        public TcpConnectionListener(IPAddress localAddress, int port, X509Certificate certificate) : this(localAddress, port)
        {
            this.Certificate = certificate;
        }

        public override void Start()
        {
            TcpListener.Start();
            Task.Run(AcceptClientsAsync, shutdownToken.Token);
        }

        public override void Stop()
        {
            // Stopping the TcpListener is what wakes the pending accept, since
            // AcceptTcpClientAsync takes no token. The cancel check alone acts only between
            // clients.
            shutdownToken.Cancel();
            TcpListener.Stop();
        }

        async Task AcceptClientsAsync()
        {
            while (!shutdownToken.IsCancellationRequested)
            {
                TcpClient client = await TcpListener.AcceptTcpClientAsync();

                Task.Run(() =>
                {
                    TcpConnection connection;
                    try
                    {
                        connection = Certificate == null
                            ? TcpConnection.Connect(client)
                            : TcpConnection.ConnectSecure(client, Certificate);
                    }
                    catch (Exception)
                    {
                        // A client whose setup or TLS handshake fails is closed and never
                        // reported.
                        client.Close();
                        return;
                    }

                    HandleConnection(connection);
                });
            }
        }
    }
}
