using System;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>The account that signed in is not the one the data source asked for.</summary>
    public class AdalUserMismatchConnectionException : UserSecurityConnectionException
    {
        public AdalUserMismatchConnectionException(string requestedUser, string returnedUser)
            : base($"Signed in as '{returnedUser}' where '{requestedUser}' was requested.")
        {
            RequestedUser = requestedUser;
            ReturnedUser = returnedUser;
        }

        public string RequestedUser { get; }

        public string ReturnedUser { get; }
    }
}
