/*
 * Describes one multi-factor authentication step: id, authenticator type, mandatory flag, display
 * name and required fields. The constructor and every setter except the one for RequiredFields are
 * internal, so only this assembly creates and fills these values.
 */
using PsrApi.Data.Enums;
using System;
using System.Collections.Generic;

namespace PsrApi.Data
{
    public class PsrMultiFactorAuthenticationRequest
    {
        public Guid Id
        {
            get;
            internal set;
        }

        public PsrMultiFactorAuthType AuthenticatorType
        {
            get;
            internal set;
        }

        public bool Mandatory
        {
            get;
            internal set;
        }

        public string DisplayName
        {
            get;
            internal set;
        }

        /// <summary>
        /// Publicly settable, unlike the other properties here.
        /// </summary>
        public IReadOnlyCollection<PsrMultiFactorAuthenticationField> RequiredFields { get; set; }

        internal PsrMultiFactorAuthenticationRequest() { }
    }
}
