using System;

namespace PsrApi.Internals.ServiceClients
{
    /// <summary>
    /// Sent whole, as Base64 JSON, in the Token header of every request.
    /// </summary>
    internal class AuthenticationToken
    {
        public string SessionKey { get; set; }
        public Guid UserId { get; set; }
        /// <summary>
        /// The login hash, encrypted with the server's public key (Base64).
        /// </summary>
        public string PasswordHash { get; set; }
    }
}
