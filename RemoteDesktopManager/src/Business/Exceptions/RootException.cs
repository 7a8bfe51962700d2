using System;

namespace Daldevel.RemoteDesktopManager.Business.Exceptions
{
    /// <summary>The data source's root entry could not be read or written as expected.</summary>
    public class RootException : Exception
    {
        public RootException(string message)
            : base(message)
        {
        }

        public RootException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
