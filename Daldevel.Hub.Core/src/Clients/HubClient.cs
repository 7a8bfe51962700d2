using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Daldevel.Hub.Clients
{
    /// <summary>
    /// REST client of a Hub. The HttpClient given carries the sign-in (its handler adds the bearer
    /// token); answers are JSON. A status other than success throws HubClientException, except for
    /// the login, whose status is returned.
    /// </summary>
    public class HubClient
    {
        private readonly Uri baseUri;
        private readonly HttpClient httpClient;

        /// <summary>
        /// host is the Hub's address, with or without scheme (https when none is given).
        /// </summary>
        public HubClient(string host, HttpClient httpClient)
        {
            string address = host.Contains("://") ? host : "https://" + host;
            this.baseUri = new Uri(address.EndsWith("/") ? address : address + "/");
            this.httpClient = httpClient;
        }

        public HealthzResult GetHealthz()
        {
            return Send<HealthzResult>(HttpMethod.Get, "api/healthz");
        }

        public Task<AuthenticationResult> PreLoginAsync()
        {
            return SendAsync<AuthenticationResult>(HttpMethod.Post, "api/prelogin");
        }

        public async Task<HttpLoginResult> LoginAsync()
        {
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, new Uri(baseUri, "api/login")))
            using (HttpResponseMessage response = await httpClient.SendAsync(request).ConfigureAwait(false))
            {
                return new HttpLoginResult { StatusCode = (int)response.StatusCode };
            }
        }

        public AuthenticatedUser GetCurrentUser()
        {
            return Send<AuthenticatedUser>(HttpMethod.Get, "api/users/current");
        }

        public IEnumerable<Vault> GetVaults()
        {
            return Send<List<Vault>>(HttpMethod.Get, "api/vaults");
        }

        public Vault GetVault(Guid vaultId)
        {
            return Send<Vault>(HttpMethod.Get, "api/vaults/" + vaultId);
        }

        public ICollection<Group> GetGroups()
        {
            return Send<List<Group>>(HttpMethod.Get, "api/groups");
        }

        public ICollection<Entry> GetEntries(Guid vaultId)
        {
            return Send<List<Entry>>(HttpMethod.Get, "api/vaults/" + vaultId + "/entries");
        }

        public EntryPassword GetEntryPasswordKey(Guid vaultId, Guid entryId)
        {
            return Send<EntryPassword>(HttpMethod.Get, "api/vaults/" + vaultId + "/entries/" + entryId + "/password-key");
        }

        public EntryPassword GetEntrySensitiveKey(Guid vaultId, Guid entryId)
        {
            return Send<EntryPassword>(HttpMethod.Get, "api/vaults/" + vaultId + "/entries/" + entryId + "/sensitive-key");
        }

        // The synchronous operations wait on the asynchronous send: the handler chain (the sign-in
        // delegate) is asynchronous only.
        private T Send<T>(HttpMethod method, string path)
        {
            return SendAsync<T>(method, path).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        private async Task<T> SendAsync<T>(HttpMethod method, string path)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(method, new Uri(baseUri, path)))
            using (HttpResponseMessage response = await httpClient.SendAsync(request).ConfigureAwait(false))
            {
                string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                if (!response.IsSuccessStatusCode)
                {
                    throw new HubClientException((int)response.StatusCode, content);
                }

                return JsonConvert.DeserializeObject<T>(content);
            }
        }
    }
}
