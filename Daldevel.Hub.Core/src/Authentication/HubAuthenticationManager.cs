/*
 * Signs a user in to a hub and hands back a ready client with the decrypted hub key. It finds the
 * cached authentication information for the username and builds a HubClient whose requests pass
 * through HubClientDelegate. It then checks the server version, pre-logs in, unwraps the hub key
 * with the user's private key and completes the login. Each failed step returns a response with
 * isSuccess false and a message instead of throwing. InitHubClient also stores the error callback
 * in a static property that the delegate reads, so the most recent call decides which callback
 * every client reports to.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Daldevel.Hub.Clients;
using Daldevel.Hub.Core.Delegate;
using Daldevel.Hub.Core.Entities;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.Hub.Core.Authentication
{
    public static class HubAuthenticationManager
    {
        public static EventHandler<Exception> OnHandleException { get; private set; }

        public static async Task<HubAuthenticationResponse> ConnectToHub(string host, string username, EventHandler<Exception> onHandleException = null)
        {
            // Matched by exact email; without this entry there is no private key to unwrap the hub
            // key, and the delegate has no token to send.
            var lucidAuthInformation = LucidAuthenticationManager.LucidAuthenticationInformations.FirstOrDefault(a => a.CurrentUserEmail == username);

            if (lucidAuthInformation == null)
            {
                return new HubAuthenticationResponse { ErrorMessage = "Could not find lucid authentication", isSuccess = false };
            }

            HubClient hubClient = InitHubClient(host, username, onHandleException);

            // For example, a reported version of 2019.3.1.0 has Major 2019 and is rejected below,
            // while 2020.1.0.0 passes.
            Version hubVaultVersion = new Version(hubClient.GetHealthz().Version);

            if (hubVaultVersion.Major < 2020)
            {
                return new HubAuthenticationResponse { ErrorMessage = RemoteDesktopManager.Properties.MsgResources.YourDaldevelPasswordHubVersionIsOutdatedPleaseUseMigratorToUpgrade, isSuccess = false };
            }

            AuthenticationResult hubConnectionResult;

            try
            {
                // Pre-login yields the user and the hub key encrypted for that user; any exception
                // here becomes an "Unknown error" response.
                hubConnectionResult = await hubClient.PreLoginAsync();
            }
            catch (Exception ex)
            {
                return new HubAuthenticationResponse { ErrorMessage = "Unknown error: " + ex.Message, isSuccess = false };
            }

            // A missing user, a missing encrypted key and a disabled account all give the same
            // denial.
            if (hubConnectionResult?.AuthenticatedUser == null || hubConnectionResult.EncryptedHubKey == null || !hubConnectionResult.AuthenticatedUser.IsEnabled)
            {
                return new HubAuthenticationResponse { ErrorMessage = "Access denied", isSuccess = false };
            }

            byte[] hubKey;

            try
            {
                // Two steps: the stored private key (Base64Url) is decrypted with the key pair's
                // private key, and that result decrypts the hub key (plain Base64). A failure in
                // either step is logged and reported as a missing invitation.
                byte[] privateKey = Cryptography.Managed.DecryptAsymmetric(Cryptography.Utils.DecodeFromBase64Url(lucidAuthInformation.EncryptedUserPrivateKey), lucidAuthInformation.KeyPair.PrivateKey);
                byte[] encryptedHubKey = Cryptography.Utils.DecodeFromBase64(hubConnectionResult.EncryptedHubKey);
                hubKey = Cryptography.Managed.DecryptAsymmetric(encryptedHubKey, privateKey);
            }
            catch (Exception e)
            {
                BusinessManager.LogService.LogDebug(e);
                return new HubAuthenticationResponse
                {
                    ErrorMessage = "Please contact your administrator to request an invitation.",
                    isSuccess = false
                };
            }

            if (hubKey == null)
            {
                return new HubAuthenticationResponse { ErrorMessage = "Unknown error", isSuccess = false };
            }

            // Only HTTP 200 counts as success, yet the client and hub key are put in the response
            // either way.
            HttpLoginResult hubLoginResult = await hubClient.LoginAsync();

            bool successfulLogin = hubLoginResult.StatusCode == (int)System.Net.HttpStatusCode.OK;

            return new HubAuthenticationResponse
            {
                HubClient = hubClient,
                HubKey = hubKey,
                isSuccess = successfulLogin,
                ErrorMessage = successfulLogin == false ? "Unknown error" : string.Empty
            };
        }

        /// <summary>
        /// Requests go through HubClientDelegate, which sets the bearer token and refreshes it on
        /// 401, before they reach the real handler. The 30-minute timeout applies to every request
        /// of this client.
        /// </summary>
        public static HubClient InitHubClient(string host, string username, EventHandler<Exception> onHandleException = null)
        {
            System.Net.Http.HttpClient client = new System.Net.Http.HttpClient(new HubClientDelegate(username));
            client.Timeout = TimeSpan.FromMinutes(30);
            HubClient hubClient = new HubClient(host, client);

            // Overwrites any earlier callback, with null as well when none is given.
            OnHandleException = onHandleException;

            return hubClient;
        }
    }
}
