/*
 * Forwards each log entry, a LocalLogType plus a message, to LocalLogManager.InsertLog through
 * ILocalLogService; the service keeps no state.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class LocalLogService : ILocalLogService
    {
        public string ServiceName
        {
            get
            {
                return nameof(LocalLogService);
            }
        }

        public void InsertLog(LocalLogType logType, string logMessage)
        {
            LocalLogManager.InsertLog(logType, logMessage);
        }
    }
}
