using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class LocalizationManager
    {
        /// <summary>
        /// The texts the localization service hands to other parts; they live in MsgResources.
        /// </summary>
        public static class Resources
        {
            public static string UnableToConnectSonicWallVPN => MsgResources.UnableToConnectSonicWallVPN;

            public static string UnableToDisconnectSonicWallVPN => MsgResources.UnableToDisconnectSonicWallVPN;

            public static string UnableToOpenCommunicationSessionContinue => MsgResources.UnableToOpenCommunicationSessionContinue;

            public static string UnableToOpenVPNContinue => MsgResources.UnableToOpenVPNContinue;
        }
    }
}
