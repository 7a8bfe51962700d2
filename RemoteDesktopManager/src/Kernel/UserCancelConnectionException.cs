using System;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>The user cancelled a prompt the data-source connection needed (login, master key, two-factor code).</summary>
    public class UserCancelConnectionException : Exception
    {
        public UserCancelConnectionException()
            : base("The user cancelled the connection.")
        {
        }

        public UserCancelConnectionException(string message)
            : base(message)
        {
        }

        public UserCancelConnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
