/*
 * Holds the outcome of a credential check for one container: result, last check time and error.
 */
using PsrApi.Data.Enums;
using System;

namespace PsrApi.Data
{
    public class PsrCredentialCheck
    {
        public Guid ContainerId { get; set; }
        public DateTime? LastCheckUtc { get; set; }
        public PsrCredentialCheckResult Result { get; set; }
        public string LastError { get; set; }
    }
}
