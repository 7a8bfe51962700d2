using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business.Entities
{
    /// <summary>The answer of the online service to a sign-in.</summary>
    public class RDMOLoginEntity
    {
        public RDMOLoginResult Result { get; set; }

        /// <summary>Messages the service sends to show to the user.</summary>
        public string[] Messages { get; set; }
    }
}
