using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using IdentityModel.Client;

namespace Daldevel.Hub.Core.Authentication
{
    /// <summary>
    /// The cloud sign-ins of this session, one per user (matched by CurrentUserEmail), and the
    /// token endpoint of each user's authority.
    /// </summary>
    public static class LucidAuthenticationManager
    {
        private static readonly List<LucidAuthenticationInformation> lucidAuthenticationInformations = new List<LucidAuthenticationInformation>();

        public static IEnumerable<LucidAuthenticationInformation> LucidAuthenticationInformations
        {
            get
            {
                lock (lucidAuthenticationInformations)
                {
                    return lucidAuthenticationInformations.ToArray();
                }
            }
        }

        /// <summary>
        /// Stores a sign-in, replacing the one held for the same email.
        /// </summary>
        public static void AddLucidAuthenticationInformation(LucidAuthenticationInformation information)
        {
            lock (lucidAuthenticationInformations)
            {
                lucidAuthenticationInformations.RemoveAll(a => a.CurrentUserEmail == information.CurrentUserEmail);
                lucidAuthenticationInformations.Add(information);
            }
        }

        /// <summary>
        /// The token endpoint of the user's sign-in: the one stored with it, else the one the
        /// authority's discovery document names (then stored). Empty when there is no sign-in or
        /// the discovery fails.
        /// </summary>
        public static async Task<string> GetTokenEndpoint(string username)
        {
            LucidAuthenticationInformation information = LucidAuthenticationInformations.FirstOrDefault(a => a.CurrentUserEmail == username);

            if (information == null)
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(information.TokenEndpoint))
            {
                return information.TokenEndpoint;
            }

            if (string.IsNullOrEmpty(information.Authority))
            {
                return string.Empty;
            }

            HttpClient client = information.HttpClient ?? new HttpClient();

            try
            {
                DiscoveryDocumentResponse discovery = await client.GetDiscoveryDocumentAsync(information.Authority);

                if (discovery.IsError || string.IsNullOrEmpty(discovery.TokenEndpoint))
                {
                    return string.Empty;
                }

                information.TokenEndpoint = discovery.TokenEndpoint;
                return discovery.TokenEndpoint;
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                if (information.HttpClient == null)
                {
                    client.Dispose();
                }
            }
        }
    }
}
