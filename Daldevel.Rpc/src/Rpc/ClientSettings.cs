using Daldevel.Rpc.Transport;

namespace Daldevel.Rpc.Rpc
{
    /// <summary>
    /// Derive from this to create a transport specific ClientSettings class.
    /// </summary>
    public abstract class ClientSettings
    {
        /// <summary>
        /// Each transport subclass opens its own connection here, using its own settings.
        /// </summary>
        internal abstract BaseConnection Connect();
    }
}
