using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class SessionRecordingManager
    {
        /// <summary>
        /// This console program draws no session, so it has nothing to record.
        /// </summary>
        public static bool SupportSessionRecording => false;

        /// <summary>
        /// The entry's recording mode; an entry without recording settings is not recorded.
        /// </summary>
        public static SessionRecordingMode ResolveSessionRecordingMode(Connection connection)
        {
            return connection?.Recording == null ? SessionRecordingMode.Disabled : (SessionRecordingMode)connection.Recording.Mode;
        }
    }
}
