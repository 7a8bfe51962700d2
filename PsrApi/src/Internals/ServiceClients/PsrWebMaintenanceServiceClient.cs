/*
 * Client for the web maintenance service. Each method sends a request that the base class names
 * after the calling method. It fetches the organisation unit's user salt and server public key, or
 * posts a username to get that user's Guid.
 */
namespace PsrApi.Internals.ServiceClients
{
    using System;
    using System.Threading.Tasks;

    using global::PsrApi.Internals.InternalObjects;

    internal class PsrWebMaintenanceServiceClient : PsrWebServiceClientBase
    {
        internal PsrWebMaintenanceServiceClient(string baseUrl) : base($"{baseUrl}/WebMaintenanceService/")
        {
        }

        internal Task<string> GetOrganisationUnitUserSalt()
        {
            return this.Get<string>();
        }

        internal Task<string> GetOrganisationUnitServerPublicKey()
        {
            return this.Get<string>();
        }

        internal Task<Guid> GetOrganisationUnitUserGuid(string username)
        {
            // The username is wrapped in a maintenance request object, which the base class
            // serialises as the POST body.
            var request = new PsrMaintenanceRequest<string>(username);

            return this.PostAndReturn<Guid>(request);
        }
    }
}
