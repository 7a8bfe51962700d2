/*
 * Defines error handling plus tests that classify an Exception by type, message text or SQL error
 * code.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered ErrorService.
    /// </summary>
    public interface IErrorService : IService
    {
        /// <summary>
        /// T occurs only in the return type and the constraint, so the compiler cannot infer it.
        /// Callers name it, as in AsException&lt;InvalidOperationException&gt;(ex), and the same
        /// holds for IsException&lt;T&gt;.
        /// </summary>
        T AsException<T>(Exception exception, params string[] messages) where T : Exception;
        bool HandleError(Exception exception);
        bool IsException<T>(Exception exception, params string[] messages) where T : Exception;
        bool IsSqlConnectionTypeException(Exception exception);
        /// <summary>
        /// A call that passes only the exception matches this overload and the int[] overload below
        /// equally, so it does not compile; callers pass at least one message or code.
        /// </summary>
        bool IsSQLException(Exception exception, params string[] messages);
        bool IsSQLException(Exception exception, params int[] errorCodes);
    }
}

