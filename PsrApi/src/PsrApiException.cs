/*
 * Exceptions of the PSR API client. PsrApiException carries a PsrApiExceptionCode.
 * PsrServiceException carries the fault fields of a server error, which callers set through the
 * setters after construction.
 */
using System;

namespace PsrApi
{
    public enum PsrApiExceptionCode
    {
        Unauthorized,
        ConnectionToServerDown,
        RightInsufficientRight,
        SealCurrendOrganisationUnitCantEdit,
        RightLastObjektRight
    }

    public class PsrApiException : Exception
    {
        public PsrApiExceptionCode Code { get; }

        /// <summary>
        /// The message is the code's enum name, so PsrApiExceptionCode.Unauthorized gives the
        /// message "Unauthorized", and there is no inner exception.
        /// </summary>
        public PsrApiException(PsrApiExceptionCode code) : this(code, code.ToString(), null)
        {
        }

        public PsrApiException(PsrApiExceptionCode code, string message, Exception innerException) : base(message, innerException)
        {
            Code = code;
        }
    }

    /// <summary>
    /// An error the server reported in its error body.
    /// </summary>
    public class PsrServiceException : Exception
    {
        public int ExceptionCode { get; set; }
        public string AdditionalData { get; set; }
        public string FaultCode { get; set; }
        public string FaultNameSpace { get; set; }

        public PsrServiceException(string message) : base(message)
        {
        }
    }
}
