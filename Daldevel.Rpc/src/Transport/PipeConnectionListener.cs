/*
 * Accepts clients on a named pipe. A fresh server instance of that name is created for each client
 * and handed to HandleConnection as an unstarted PipeConnection. Stop cancels the token that the
 * accept loop waits on.
 */
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace Daldevel.Rpc.Transport
{
    internal class PipeConnectionListener : BaseConnectionListener
    {
        readonly string pipeName;
        readonly CancellationTokenSource shutdownToken;

        public PipeConnectionListener(string pipeName)
        {
            this.pipeName = pipeName;
            this.shutdownToken = new CancellationTokenSource();
        }

        public override void Start()
        {
            Task.Run(AcceptClientsAsync, shutdownToken.Token);
        }

        public override void Stop()
        {
            shutdownToken.Cancel();
        }

        async Task AcceptClientsAsync()
        {
            while (!shutdownToken.IsCancellationRequested)
            {
                // A new instance per client lets several clients hold the same pipe name at once,
                // up to the system maximum.
                NamedPipeServerStream channel = new NamedPipeServerStream(pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances,
                    PipeTransmissionMode.Byte, PipeOptions.Asynchronous);

                await channel.WaitForConnectionAsync(shutdownToken.Token);
                // Covers a stop that arrives just after a client connected. A stop during the wait
                // instead ends it with an OperationCanceledException.
                if (shutdownToken.IsCancellationRequested)
                {
                    return;
                }

                HandleConnection(PipeConnection.Connect(channel));
            }
        }
    }
}
