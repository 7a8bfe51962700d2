using System;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>The data source refused the user (wrong user name or password, no access).</summary>
    public class UserSecurityConnectionException : Exception
    {
        public UserSecurityConnectionException(string message)
            : base(message)
        {
        }

        public UserSecurityConnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
