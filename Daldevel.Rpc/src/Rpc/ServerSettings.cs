/*
 * Base for transport settings; each subclass supplies the listener that a Server starts.
 */
using Daldevel.Rpc.Transport;

namespace Daldevel.Rpc.Rpc
{
    public abstract class ServerSettings
    {
        internal abstract ConnectionListener CreateListener();
    }
}
