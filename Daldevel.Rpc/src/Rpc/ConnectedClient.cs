/*
 * Wraps one accepted connection together with the interfaces registered for it. Each message from
 * that connection is raised again with the wrapper as sender, so handlers can reach the client's
 * state directly.
 */
using Daldevel.Rpc.Messages;
using Daldevel.Rpc.Misc;
using Daldevel.Rpc.Transport;

namespace Daldevel.Rpc.Rpc
{
    internal class ConnectedClient
    {
        public event MessageEventHandler OnMessage;

        public delegate void MessageEventHandler(ConnectedClient client, Message message);

        public ConnectedClient(BaseConnection connection)
        {
            Connection = connection;
            RegisteredInterfaces = new InterfaceCollection();

            connection.OnMessage += Connection_OnMessage;
        }

        public BaseConnection Connection { get; }

        public InterfaceCollection RegisteredInterfaces { get; }

        private void Connection_OnMessage(BaseConnection connection, Message message)
        {
            OnMessage?.Invoke(this, message);
        }
    }
}
