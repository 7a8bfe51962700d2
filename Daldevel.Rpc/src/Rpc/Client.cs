/*
 * Opens a single outgoing connection from the given settings, runs the client handshake, and then
 * serves incoming call messages over that connection. The constructor moves State through
 * Connecting, Handshake and Connected in that order, and Close moves it through Disconnecting to
 * Disconnected. Handlers for messages and disconnection are attached only after the handshake
 * succeeds. Proxy interfaces are resolved by sending a register message and waiting for the
 * matching reply on the same connection.
 */
using System;
using Daldevel.Rpc.Enums;
using Daldevel.Rpc.Misc;
using Daldevel.Rpc.Serialization;
using Daldevel.Rpc.Structures;
using Daldevel.Rpc.Transport;
using Daldevel.Rpc.Messages;

namespace Daldevel.Rpc.Rpc
{
    /// <summary>
    /// Represents a RPC client.
    /// </summary>
    public sealed class Client : Peer
    {
        public event ConnectionEventHandler OnDisconnection;

        /// <summary>
        /// When no serializer is passed, call arguments are encoded with MsgPackArgumentSerializer.
        /// </summary>
        public Client(ClientSettings settings, IArgumentSerializer argumentSerializer = null)
            : base(argumentSerializer ?? new MsgPackArgumentSerializer())
        {
            State = ClientState.Connecting;

            // We can only have one outgoing connection
            Connection = settings.Connect();
            // GetConnections returns this one-element array, so code that works over an array of
            // connections sees only this connection.
            Connections = new[] { Connection };

            Connection.Start();

            State = ClientState.Handshake;

            // If the handshake fails, Close stops the connection and leaves State at Disconnected.
            // The error is then reported and the constructor returns without attaching any
            // handlers.
            if (!Connection.DoClientHandshake())
            {
                Close();
                HandleError("Handshake failure");
                return;
            }

            State = ClientState.Connected;

            // Because these handlers are attached only here, a client whose handshake failed never
            // dispatches calls or raises OnDisconnection.
            Connection.OnDisconnection += Connection_OnDisconnection;
            Connection.OnMessage += Connection_OnMessage;
        }

        internal BaseConnection Connection { get; }

        internal BaseConnection[] Connections { get; }

        public ClientState State { get; private set; }

        public override void Close()
        {
            State = ClientState.Disconnecting;
            Connection.Stop();
            State = ClientState.Disconnected;
        }

        private void Connection_OnMessage(BaseConnection connection, Messages.Message message)
        {
            // This is the only valid message a client should receive.
            if (message.Type == MessageType.Call)
            {
                HandleCallMessage(connection, message as CallMessage);
            }
            else
            {
                Close();
            }
        }

        private void Connection_OnDisconnection(BaseConnection connection)
        {
            OnDisconnection?.Invoke(this);
        }

        internal override Interface ResolveProxyInterface(Type type, bool implemented)
        {
            var @interface = Interface.CreateDefinition(type);

            // The Implemented flag is set only when the caller asks for it, and it travels with
            // the definition in the register message.
            if (implemented)
            {
                @interface.Flags |= InterfaceFlags.Implemented;
            }

            // The interception is set up before sending, so a reply that arrives quickly still has
            // a receiver.
            var message = Connection.InterceptRegisterMessage(@interface.Name);

            Connection.Send(new RegisterMessage(new[] { @interface }));

            // If no reply arrives within the wait, null is returned. Otherwise the first interface
            // in the reply is used, which pairs with the single interface that was sent.
            if (message.Wait(1000000))
            {
                return message.Result.Interfaces[0];
            }

            return null;
        }

        internal override BaseConnection[] GetConnections()
        {
            return Connections;
        }
    }
}
