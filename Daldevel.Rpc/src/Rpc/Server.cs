/*
 * Server peer that starts listening as soon as it is constructed, using the listener its settings
 * create. Messages from each accepted client are routed here: Register messages add interface
 * definitions and are echoed back as responses, Call messages go to the shared call handling in
 * Peer, and any other type closes the server. Without allowMultipleClients the server stays in
 * Duplex mode and stops listening after the first connection.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Daldevel.Rpc.Enums;
using Daldevel.Rpc.Messages;
using Daldevel.Rpc.Misc;
using Daldevel.Rpc.Serialization;
using Daldevel.Rpc.Structures;
using Daldevel.Rpc.Transport;
using System.Linq;
using Daldevel.Rpc.Utils;

namespace Daldevel.Rpc.Rpc
{
    public class Server : Peer
    {
        #region Fields / Properties

        private readonly ConnectionListener listener;

        #endregion

        public event ServerConnectionEventHandler OnConnection;

        public event ServerConnectionEventHandler OnDisconnection;

        public event ServerRegisterEventHandler OnRegister;

        public delegate void ServerConnectionEventHandler(Server server);

        public delegate void ServerRegisterEventHandler(Server server, string interfaceName);

        /// <summary>
        /// allowMultipleClients switches to Simplex so the listener keeps accepting clients, but
        /// InstanciateProxy then throws; MsgPack serialization is used when no serializer is given.
        /// </summary>
        public Server(ServerSettings settings, bool allowMultipleClients = false, IArgumentSerializer argumentSerializer = null) : base(argumentSerializer ?? new MsgPackArgumentSerializer())
        {
            if (allowMultipleClients)
            {
                this.ConnectionMode = ConnectionMode.Simplex;
            }

            this.listener = settings.CreateListener();
            this.listener.OnConnection += this.Listener_OnConnection;
            this.listener.OnDisconnection += this.Listener_OnDisconnection;
            this.listener.Start();
        }

        /// <summary>
        /// Only meaningful with a TCP listener; it reads the port the listener actually bound,
        /// which matters when port 0 lets the system choose one.
        /// </summary>
        public int Port
        {
            get {
                TcpConnectionListener tcpConnectionListener =
                    this.listener.Listener as TcpConnectionListener;

                return (tcpConnectionListener?.TcpListener?.Server.LocalEndPoint as IPEndPoint).Port;
            }
        }

        private void Listener_OnDisconnection(ConnectedClient client)
        {
        	this.OnDisconnection?.Invoke(this);
        }

        private void Listener_OnConnection(ConnectedClient client)
        {
            if (this.ConnectionMode == ConnectionMode.Duplex)
            {
                // In Duplex mode the listener stops here, so no second client is accepted.
                this.listener.Stop();
            }

            // The handler is attached before the connection starts, so no early message is missed.
            client.OnMessage += this.Client_OnMessage;
            client.Connection.Start();

            if (!client.Connection.DoServerHandshake())
            {
                // A failed handshake is only reported; OnConnection still fires.
                this.HandleError("Handshake failed");
            }

            this.OnConnection?.Invoke(this);
        }

        private void Client_OnMessage(ConnectedClient client, Message message)
        {
            switch (message.Type)
            {
                case MessageType.Register:
                    this.HandleRegisterMessage(client, message as RegisterMessage);
                    break;

                case MessageType.Call:
                    this.HandleCallMessage(client.Connection, message as CallMessage);
                    break;

                default:
                    // An unexpected message type stops the listener and every connection, not just
                    // this client.
                    this.Close();
                    break;
            }
        }

        private void HandleRegisterMessage(ConnectedClient client, RegisterMessage message)
        {
            // AddRange keeps the existing definition for a known name and gives new names the next
            // free IDs; only interfaces flagged Implemented are then recorded as offered by this
            // client.
            this.interfaces.AddRange(message.Interfaces.ToArray());

            client.RegisteredInterfaces.SetRange(message.Interfaces.Where(i => i.Flags.HasFlag(InterfaceFlags.Implemented)).ToArray());

            // The same message is sent back, marked as a response.
            message.Flags |= HeaderFlags.Response;

            client.Connection.Send(message);

            foreach (Interface @interface in message.Interfaces)
            {
                this.OnRegister?.Invoke(this, @interface.Name);
            }
        }

        public override void Close()
        {
            this.listener.Stop();

            foreach (BaseConnection connection in this.listener.Connections)
            {
                connection.Stop();
            }
        }

        internal override BaseConnection[] GetConnections()
        {
            return this.listener.Connections;
        }

        /// <summary>
        /// The server defines interfaces itself from the type and assigns their IDs locally through
        /// Add.
        /// </summary>
        internal override Interface ResolveProxyInterface(Type type, bool implemented)
        {
            Interface @interface = Interface.CreateDefinition(type);
            this.interfaces.Add(@interface);

            return @interface;
        }
    }
}
