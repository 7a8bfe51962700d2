/*
 * Message handler in front of every hub request. It looks up the user's cached tokens by username
 * and sets the bearer token and platform header. When the server answers 401 it refreshes the
 * tokens at the token endpoint, writes the new pair back into the cached information and sends the
 * request once more. Errors during the refresh or the retry go to
 * HubAuthenticationManager.OnHandleException.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Daldevel.Hub.Core.Authentication;
using Daldevel.RemoteDesktopManager.Business;
using IdentityModel.Client;

namespace Daldevel.Hub.Core.Delegate
{
    public class HubClientDelegate : DelegatingHandler
    {
        /// <summary>
        /// Used as the key into the cached authentication list on every request rather than
        /// capturing an entry, so the tokens current at send time are used.
        /// </summary>
        private readonly string username;

        public HubClientDelegate(string username)
        {
            // Innermost handler; gzip and deflate responses are decompressed here.
            this.InnerHandler = new HttpClientHandler
            {
                AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
            };
            this.username = username;
        }

        /// <summary>
        /// Returns (refreshToken, accessToken) in that order; every failure path returns two empty
        /// strings instead of throwing.
        /// </summary>
        public async Task<(string refreshToken, string accessToken)> RefreshTokenWithoutAuthenticationContext(string refreshToken)
        {
            var client = new HttpClient();

            try
            {
                var tokenEndpoint = await LucidAuthenticationManager.GetTokenEndpoint(username);

                // An empty endpoint is reported to the callback, while a missing cached entry
                // below returns empty without a report.
                if (tokenEndpoint == string.Empty)
                {
                    HubAuthenticationManager.OnHandleException?.Invoke(this,
                        new Exception("Unable to connect to Daldevel account."));
                    return (string.Empty, string.Empty);
                }

                var lucidAuthInformation = LucidAuthenticationManager.LucidAuthenticationInformations.FirstOrDefault(a => a.CurrentUserEmail == username);

                if(lucidAuthInformation == null)
                {
                    return (string.Empty, string.Empty);
                }

                // The client ID travels in the POST body and no client secret is set; the refresh
                // token passed in is the one sent.
                var request = new RefreshTokenRequest
                {
                    Address = tokenEndpoint,
                    ClientId = lucidAuthInformation.ClientID,
                    ClientCredentialStyle = ClientCredentialStyle.PostBody,
                    RefreshToken = refreshToken,
                    Parameters = new System.Collections.Generic.Dictionary<string, string>()
                };
                var response = await client.RequestRefreshTokenAsync(request);

                return response.IsError
                    ? (string.Empty, string.Empty)
                    : (response.RefreshToken, response.AccessToken);
            }
            catch (Exception ex)
            {
                HubAuthenticationManager.OnHandleException?.Invoke(this, ex);
                return (string.Empty, string.Empty);
            }
        }


        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            LucidAuthenticationInformation lucidAuthInformation = LucidAuthenticationManager.LucidAuthenticationInformations.FirstOrDefault(a => a.CurrentUserEmail == username);

            if (lucidAuthInformation == null)
            {
                // Without cached information the request is never sent; the caller gets a 401
                // built locally.
                return new HttpResponseMessage(HttpStatusCode.Unauthorized);
            }
            SetCustomHeaders(request, lucidAuthInformation);

            var response = await base.SendAsync(request, cancellationToken);
            // Only a 401 leads to a refresh; any other status, success or error, is passed
            // straight through.
            if (response.StatusCode != HttpStatusCode.Unauthorized)
            {
                return response;
            }

            var newToken = await RefreshTokenWithoutAuthenticationContext(lucidAuthInformation.RefreshToken);
            // Written back even when the refresh failed, in which case both tokens become empty
            // strings.
            lucidAuthInformation.AccessToken = newToken.accessToken;
            lucidAuthInformation.RefreshToken = newToken.refreshToken;

            // The same request object gets the new access token before the single retry; a second
            // 401 is returned as it is.
            SetCustomHeaders(request, lucidAuthInformation);
            try
            {
                // Exceptions from the retry are reported to the callback and then rethrown to the
                // caller.
                return await base.SendAsync(request, cancellationToken);
            }
            catch (Exception e)
            {
                HubAuthenticationManager.OnHandleException?.Invoke(this, e);
                throw;
            }
        }

        private void SetCustomHeaders(HttpRequestMessage request, LucidAuthenticationInformation lucidAuthInformation)
        {
            if (lucidAuthInformation == null)
            {
                return;
            }

            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", lucidAuthInformation.AccessToken);
            // Remove before Add because Add appends: on the retry the header would otherwise carry
            // two values. The Authorization header above is a single value and is simply replaced.
            request.Headers.Remove("hub-platform");
            request.Headers.Add("hub-platform", ((int)HubPlatform.Rdm).ToString());
        }
    }
}
