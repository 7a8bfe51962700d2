/*
 * Carries BaseConnection traffic over a pipe stream, which is either handed in by a listener or a
 * client connection to a named pipe on the local machine. Send writes whole frames under a lock.
 * Start launches ReceiveTaskAsync, which reassembles length-prefixed packets and passes each one
 * to HandleDataReceived. Any read failure or end of stream ends the loop through
 * HandleConnectionLost.
 */
using Daldevel.Rpc.Utils;
using System;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace Daldevel.Rpc.Transport
{
    internal class PipeConnection : BaseConnection
    {
        PipeStream client;
        CancellationTokenSource cancellationTokenSource;

        readonly object writeLock = new object();

        private PipeConnection(PipeStream pipeClient)
        {
            client = pipeClient;
            SetupClient();
        }
        
        private PipeConnection(string name)
        {
            // Blocks with no timeout until the server end accepts.
            var pipeClient = new NamedPipeClientStream(".", name, PipeDirection.InOut, PipeOptions.Asynchronous);
            pipeClient.ConnectAsync().Wait();
            client = pipeClient;
            SetupClient();
        }

        public override bool Connected { get { return client != null && client.IsConnected; } }

        private void SetupClient()
        {
            cancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Frames are dropped silently when not connected. The lock keeps writes from different
        /// threads from interleaving inside the pipe.
        /// </summary>
        protected override void Send(byte[] data, int offset, int length)
        {
            if (Connected)
            {
                lock (writeLock)
                {
                    client.Write(data, offset, length);
                    client.Flush();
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
                client?.Dispose();
            }
            catch { }
            finally
            {
                cancellationTokenSource = null;
                client = null;
            }
        }

        async Task ReceiveTaskAsync()
        {
            var dataBuffer = new byte[32767]; // pipe chuck size limit: https://docs.microsoft.com/en-us/windows/win32/ipc/pipe-manipulation
            int dataOffset = 0;
            // Connected is tested first because StopConnection nulls both the client and the token
            // source; a false Connected short-circuits before the null source is read.
            while (Connected && !cancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    while (dataOffset < 4) // 4 == length of the 1st field (int packet size) of our header
                    {                            
                        // ReadAsync may return fewer bytes than asked for, so the prefix is read
                        // in a loop until all four bytes are in.
                        int bytesReceived = await client.ReadAsync(dataBuffer, dataOffset, 4 - dataOffset);
                        dataOffset += bytesReceived;

                        // Zero bytes means the other end closed the pipe, and the exception routes
                        // that through the catch below.
                        if (bytesReceived == 0)
                        {
                            throw new Exception("Graceful shutdown in progress");
                        }
                    }

                    // The prefix counts the whole packet, itself included. For a size of 100,
                    // dataOffset is already 4, so 96 more bytes are read.
                    uint packetSize = BitConverter.ToUInt32(dataBuffer, 0);
                    if (packetSize > dataBuffer.Length)
                    {
                        // The buffer only grows, and later, smaller packets reuse the enlarged
                        // array.
                        Array.Resize(ref dataBuffer, (int)packetSize);
                    }

                    while (dataOffset < packetSize)
                    {
                        int bytesReceived = await client.ReadAsync(dataBuffer, dataOffset, (int)packetSize - dataOffset);
                        dataOffset += bytesReceived;

                        if (bytesReceived == 0)
                        {
                            throw new Exception("Graceful shutdown in progress");
                        }
                    }

                    HandleDataReceived(dataBuffer);
                    // Reset so that the next packet is read from the start of the buffer.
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

        public static PipeConnection Connect(PipeStream client)
        {
            return new PipeConnection(client);
        }

        public static PipeConnection Connect(String pipeName)
        {
            return new PipeConnection(pipeName);
        }
    }
}
