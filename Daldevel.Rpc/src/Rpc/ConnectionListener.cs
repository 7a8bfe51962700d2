/*
 * Tracks the connections accepted by an underlying listener, creates one ConnectedClient for each,
 * and raises OnConnection and OnDisconnection with that client. A connection enters the map when
 * it is accepted and leaves it when it reports disconnection. Connections returns a snapshot array
 * of the current keys.
 */
using System.Collections.Generic;
using System.Linq;
using Daldevel.Rpc.Transport;

namespace Daldevel.Rpc.Rpc
{
    internal class ConnectionListener
    {
        public delegate void ConnectionEventHandler(ConnectedClient client);

        internal BaseConnectionListener Listener;

        public event ConnectionEventHandler OnConnection;
        public event ConnectionEventHandler OnDisconnection;

        private readonly Dictionary<BaseConnection, ConnectedClient> clients = new Dictionary<BaseConnection, ConnectedClient>();

        public ConnectionListener(BaseConnectionListener listener)
        {
            Listener = listener;

            listener.OnConnection += Listener_OnConnection;
        }

        public BaseConnection[] Connections => clients.Keys.ToArray();

        public void Start()
        {
            Listener.Start();
        }

        public void Stop()
        {
            Listener.Stop();
        }

        private void Listener_OnConnection(object sender, BaseConnection connection)
        {
            connection.OnDisconnection += Connection_OnDisconnection;

            var client = new ConnectedClient(connection);

            // Dictionary.Add throws if the same connection object is reported as accepted twice.
            clients.Add(connection, client);

            OnConnection?.Invoke(client);
        }

        private void Connection_OnDisconnection(BaseConnection connection)
        {
            // Connections that are not in the map are ignored, so a repeated disconnection for the
            // same connection does nothing after the first one.
            if (!clients.TryGetValue(connection, out ConnectedClient client))
            {
                return;
            }

            clients.Remove(connection);

            if (client != null)
            {
                OnDisconnection?.Invoke(client);
            }

            // Unsubscribing drops the connection's reference to this listener once its client has
            // been removed.
            connection.OnDisconnection -= Connection_OnDisconnection;
        }
    }
}
