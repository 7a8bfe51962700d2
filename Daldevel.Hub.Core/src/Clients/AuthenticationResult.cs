using System;

namespace Daldevel.Hub.Clients
{
    /// <summary>
    /// Answer to the pre-login: the user as the Hub knows them and the hub key wrapped for the
    /// user's public key (Base64).
    /// </summary>
    public class AuthenticationResult
    {
        public AuthenticatedUser AuthenticatedUser { get; set; }

        public string EncryptedHubKey { get; set; }
    }

    public class AuthenticatedUser
    {
        public bool IsEnabled { get; set; }

        /// <summary>
        /// The user's personal vault.
        /// </summary>
        public Guid VaultId { get; set; }
    }

    public class HttpLoginResult
    {
        public int StatusCode { get; set; }
    }

    public class HealthzResult
    {
        public string Version { get; set; }
    }

    /// <summary>
    /// A Hub request answered with a status other than success.
    /// </summary>
    public class HubClientException : Exception
    {
        public HubClientException(int statusCode, string response)
            : base("The Hub answered " + statusCode + (string.IsNullOrEmpty(response) ? string.Empty : ": " + response))
        {
            StatusCode = statusCode;
            Response = response;
        }

        public int StatusCode { get; }

        public string Response { get; }
    }
}
