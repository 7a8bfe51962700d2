/*
 * Routes exception helpers to ErrorManager, keeps no state and returns the manager's answers
 * unchanged.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System;

namespace Daldevel.RemoteDesktopManager.Services
{

    public class ErrorService : IErrorService
    {
        public string ServiceName => nameof(ErrorService);

        /// <summary>
        /// The constraint limits T to Exception types at compile time; the T and the message list
        /// the caller chooses are handed on as given.
        /// </summary>
        public T AsException<T>(Exception exception, params string[] messages)
            where T : Exception
        {
            return ErrorManager.AsException<T>(exception, messages);
        }

        public bool HandleError(Exception exception)
        {
            return ErrorManager.HandleError(exception);
        }

        public bool IsException<T>(Exception exception, params string[] messages)
            where T : Exception
        {
            return ErrorManager.IsException<T>(exception, messages);
        }

        public bool IsSqlConnectionTypeException(Exception exception)
        {
            return ErrorManager.IsSqlConnectionTypeException(exception);
        }

        /// <summary>
        /// The two IsSQLException overloads differ only in their params element type, so the
        /// argument types pick one at compile time: string arguments select this version and int
        /// error codes select the next.
        /// </summary>
        public bool IsSQLException(Exception exception, params string[] messages)
        {
            return ErrorManager.IsSQLException(exception, messages);
        }

        public bool IsSQLException(Exception exception, params int[] errorCodes)
        {
            return ErrorManager.IsSQLException(exception, errorCodes);
        }
    }
}
