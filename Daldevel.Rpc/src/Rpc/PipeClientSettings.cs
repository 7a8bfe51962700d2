/*
 * Client settings that open a named-pipe connection to PipeName when the client connects.
 */
using Daldevel.Rpc.Transport;

namespace Daldevel.Rpc.Rpc
{
    using Daldevel.Rpc.Transport;

    public class PipeClientSettings : ClientSettings
    {
        public PipeClientSettings(string pipeName)
        {
            this.PipeName = pipeName;
        }

        public string PipeName { get; }

        internal override BaseConnection Connect()
        {
            return PipeConnection.Connect(this.PipeName);
        }
    }
}
