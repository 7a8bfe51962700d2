using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>Exception helpers for the business layer.</summary>
    public static class ExceptionUtils
    {
        /// <summary>The innermost exception of a chain (the exception itself when it has none).</summary>
        public static Exception GetInnermost(Exception exception)
        {
            while (exception?.InnerException != null)
                exception = exception.InnerException;

            return exception;
        }
    }
}
