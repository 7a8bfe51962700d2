using Daldevel.NativeSessions;
using Daldevel.Rpc.Rpc;
using Daldevel.Rpc.Serialization;
using RDPIPCProxies;
using System;
using System.Threading;

namespace FreeRDPSandboxed
{
    class Program
    {
        static readonly ManualResetEvent doneEvent = new ManualResetEvent(false);
        static readonly RDPSession session = new RDPSession();
        static Daldevel.Rpc.Rpc.Client client;

        public static void Main(string[] args)
        {
            // With fewer than two arguments the process returns without connecting; a non-numeric
            // port makes int.Parse throw.
            if (args.Length < 2)
            {
                return;
            }

            int clientPort = int.Parse(args[0]);
            string ipc_identifier = args[1];

            session.IPCContainer = true;
            session.IPCContainderID = ipc_identifier;

            TcpClientSettings settings = new TcpClientSettings("127.0.0.1", clientPort);
            Daldevel.Rpc.Rpc.Peer.ConnectionEventHandler onDisconnection = delegate (Daldevel.Rpc.Rpc.Peer peer)
            {
                Program.OnConnectionLost();
            };

            Daldevel.Rpc.Rpc.Peer.ErrorEventHandler onError = delegate (Daldevel.Rpc.Rpc.Peer peer, string message)
            {
                Console.WriteLine("RDPSandboxed error: " + message);
                Program.OnConnectionLost();
            };

            client = new Client(settings, (IArgumentSerializer)null);
            client.OnDisconnection += onDisconnection;
            client.OnError += onError;
            client.RegisterCallee(new ClientProxy(session, client));
            // Wakes only when OnConnectionLost sets the event, which either the disconnection
            // handler or the error handler can trigger.
            doneEvent.WaitOne();
            Environment.Exit(0);
        }

        static void OnConnectionLost()
        {
            Program.doneEvent.Set();
        }
    }
}
