/*
 * Server settings that listen on the named pipe PipeName by wrapping a pipe listener in the
 * generic ConnectionListener.
 */
using Daldevel.Rpc.Transport;

namespace Daldevel.Rpc.Rpc
{
    public class PipeServerSettings : ServerSettings
    {
        public PipeServerSettings(string pipeName)
        {
            this.PipeName = pipeName;
        }

        public string PipeName { get; }

        internal override ConnectionListener CreateListener()
        {
            return new ConnectionListener(new PipeConnectionListener(this.PipeName));
        }
    }
}
