/*
 * Outcome of a hub sign-in: the client and the decrypted hub key, or an error message when
 * isSuccess is false.
 */
using Daldevel.Hub.Clients;

namespace Daldevel.Hub.Core.Entities
{
    public class HubAuthenticationResponse
    {
        public HubClient HubClient { get; internal set; }
        public byte[] HubKey { get; set; }
        public bool isSuccess { get; set; }
        public string ErrorMessage { get; set; }
    }
}
