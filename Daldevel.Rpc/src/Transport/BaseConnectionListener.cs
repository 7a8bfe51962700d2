/*
 * Base for listeners: a subclass runs its accept loop between Start and Stop and passes each new
 * connection to HandleConnection, which raises OnConnection.
 */
namespace Daldevel.Rpc.Transport
{
    internal abstract class BaseConnectionListener
    {
        public delegate void BaseConnectionEventHandler(object sender, BaseConnection connection);

        public event BaseConnectionEventHandler OnConnection;

        public abstract void Start();

        public abstract void Stop();

        protected void HandleConnection(BaseConnection connection)
        {
            OnConnection?.Invoke(this, connection);
        }
    }
}
