/*
 * Holds one signed-in user's cached authentication state: the access and refresh tokens, the
 * client ID and token endpoint for refreshing, and the key pair and encrypted private key used to
 * unwrap the hub key. Callers find an entry by CurrentUserEmail.
 */
using Daldevel.Cryptography;
using System;
using System.Net.Http;
using IdentityModel.OidcClient;

namespace Daldevel.Hub.Core.Authentication
{
    public class LucidAuthenticationInformation
    {
        public string AccessToken { get; set; }
        public string Authority { get; set; }
        public string ClientID { get; set; }
        public string CurrentUserEmail { get; set; }
        public Guid CurrentUserId { get; set; }
        public string EncryptedUserPrivateKey { get; set; }
        public HttpClient HttpClient { get; set; }
        public KeyPair KeyPair { get; set; }
        public string RefreshToken { get; set; }
        public string TokenEndpoint { get; set; }
    }
}
