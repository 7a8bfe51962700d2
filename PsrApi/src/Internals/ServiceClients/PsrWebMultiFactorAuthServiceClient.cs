/*
 * Client for the multi-factor authentication service. The base class sends each call under the
 * calling method's name and converts the JSON reply. The calls fetch the current user's right key
 * and the available auth options, or check an authentication choice passed as a string.
 */
using PsrApi.Internals.InternalObjects;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PsrApi.Internals.ServiceClients
{
    internal class PsrWebMultiFactorAuthServiceClient : PsrWebServiceClientBase
    {
        internal PsrWebMultiFactorAuthServiceClient(string baseUrl) : base($"{baseUrl}/WebServiceMultiFactorAuth/")
        {
        }

        internal Task<string> GetCurrentUserRightKey()
        {
            return Get<string>();
        }

        internal Task<PsrAuthenticationResult> CheckAuthentication(string authOptions)
        {
            return PostAndReturn<PsrAuthenticationResult>(new PsrRequest<string>(authOptions));
        }

        internal Task<List<AuthOption>> GetClientAuthOptions()
        {
            return Get<List<AuthOption>>();
        }
    }
}
