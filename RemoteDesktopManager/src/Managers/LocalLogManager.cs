/*
 * Writes a message prefixed with its log type, sending errors to LogManager's error log and
 * information and warnings to its info log; a null or empty message is dropped.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>Writes the application's own events (not entry events) to the local log.</summary>
    public static class LocalLogManager
    {
        public static void InsertLog(LocalLogType logType, string logMessage)
        {
            if (string.IsNullOrEmpty(logMessage))
                return;

            var message = $"[{logType}] {logMessage}";
            switch (logType)
            {
                case LocalLogType.Error:
                    LogManager.LogError(message);
                    break;
                default:
                    LogManager.LogInfo(message);
                    break;
            }
        }
    }
}
