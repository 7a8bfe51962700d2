using System;
using System.Net;
using System.Threading.Tasks;

namespace Daldevel.IdentityModel
{
    /// <summary>
    /// The OpenID sign-in settings of the online account service.
    /// </summary>
    public class DaldevelLoginAuthenticationParameters
    {
        public string Authority { get; set; }

        public string ClientID { get; set; }

        public string RedirectUri { get; set; }

        public string[] Scope { get; set; }
    }

    /// <summary>
    /// An OpenID sign-in to the online account service, in a login window or without one. The
    /// account service is not reachable from this build: every sign-in is refused.
    /// </summary>
    public class DaldevelAuthenticationContext
    {
        public DaldevelAuthenticationContext(object browser, string authority, string redirectUri, string clientID, string[] scope)
        {
            Browser = browser;
            Authority = authority;
            RedirectUri = redirectUri;
            ClientID = clientID;
            Scope = scope ?? new string[0];
        }

        /// <summary>The login window; null signs in without one.</summary>
        public object Browser { get; }

        public string Authority { get; }

        public string RedirectUri { get; }

        public string ClientID { get; }

        public string[] Scope { get; }

        public IWebProxy WebProxy { get; set; }

        /// <summary>Signs in and gives the access token: refused, the service is not available here.</summary>
        public Task<string> SignInAsync()
        {
            return Task.FromException<string>(new InvalidOperationException($"Sign-in to {Authority} is not available here."));
        }
    }
}
