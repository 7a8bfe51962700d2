using System;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>The data source ended the user's session (disconnected by the server or an administrator).</summary>
    public class DisconnectConnectionException : Exception
    {
        public DisconnectConnectionException()
            : base("The connection to the data source was closed.")
        {
        }

        public DisconnectConnectionException(string message)
            : base(message)
        {
        }

        public DisconnectConnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
