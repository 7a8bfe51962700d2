using System;
using System.Globalization;
using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Writes the application log (errors and information) and the debug log (only for the debug
    /// levels the options enable) in the log folder; connection events go to the log of the
    /// current data source.
    /// </summary>
    public static class LogManager
    {
        private static readonly object SyncRoot = new object();

        public static void HandleException(Exception exception)
        {
            if (ErrorManager.HandleError(exception))
                return;

            LogSilentErrorWithoutErrorHandling(exception);
            UIService.ShowErrorMessage(exception.Message);
        }

        /// <summary>Written only when the options enable the given debug level.</summary>
        public static void LogDebug(string message, DebugLevel level = DebugLevel.Normal, bool includeStackTrace = false)
        {
            if (IsDebugLevel(level))
                Write(FileManager.LogDebugFileName, level.ToString().ToUpperInvariant(), WithStackTrace(message, includeStackTrace));
        }

        /// <summary>
        /// Written when debugging is enabled or alwaysLog is set; a suppressed exception is logged by
        /// its message only.
        /// </summary>
        public static void LogDebug(Exception exception, bool alwaysLog = false, bool suppressException = false)
        {
            if (alwaysLog || IsDebugLevel(DebugLevel.Normal))
                Write(FileManager.LogDebugFileName, "DEBUG", suppressException ? exception.GetType().Name + ": " + exception.Message : exception.ToString());
        }

        public static void LogError(string message)
        {
            Write(FileManager.LogFileName, "ERROR", message);
        }

        public static void LogError(Exception exception)
        {
            LogError(exception.ToString());
        }

        public static void LogInfo(string message)
        {
            Write(FileManager.LogFileName, "INFO", message);
        }

        /// <summary>Logs the error without telling the user.</summary>
        public static void LogSilentError(string message, bool includeStackTrace = false)
        {
            LogError(WithStackTrace(message, includeStackTrace));
        }

        /// <summary>
        /// Logs the error without telling the user; unless withoutErrorHandling is set, it also goes
        /// through ErrorManager, which gives the known errors their own message.
        /// </summary>
        public static void LogSilentError(Exception exception, bool withoutErrorHandling = false)
        {
            LogSilentErrorWithoutErrorHandling(exception);

            if (!withoutErrorHandling)
                ErrorManager.HandleError(exception);
        }

        public static void LogSilentErrorWithoutErrorHandling(Exception exception)
        {
            LogError(exception);
        }

        public static void LogConnectionAdded(Connection connection) => LoggingDataSource?.Log.LogConnectionAdded(connection);

        public static void LogConnectionEdited(Connection connection) => LoggingDataSource?.Log.LogConnectionEdited(connection);

        public static void LogConnectionExported(Connection connection, LogConnectionExportedFormat format) => LoggingDataSource?.Log.LogConnectionExported(connection, format);

        public static void LogConnectionInformation(LogConnectionInformationInfo info, bool ignoreFilter) => LoggingDataSource?.Log.LogConnectionInformation(info, ignoreFilter);

        public static void LogConnectionOpened(LogConnectionOpenedInfo info) => LoggingDataSource?.Log.LogConnectionOpened(info);

        /// <summary>Ends the log line of the session opened under sessionId.</summary>
        public static void LogConnectionClosed(Guid sessionId) => LoggingDataSource?.Log.LogConnectionClosed(sessionId);

        public static void LogConnectionPasswordChanged(Connection connection) => LoggingDataSource?.Log.LogConnectionPasswordChanged(connection);

        public static void LogConnectionPermissionsChanged(Connection connection) => LoggingDataSource?.Log.LogConnectionPermissionsChanged(connection);

        public static void LogConnectionViewed(Connection connection, string message, OpenSessionComment prompt, ConnectionLogMessage logMessage) => LoggingDataSource?.Log.LogConnectionViewed(connection, message, prompt, logMessage);

        public static void LogDocumentUpdated(Connection connection) => LoggingDataSource?.Log.LogDocumentUpdated(connection);

        public static void LogEntryResurrectionFailed(Connection connection, string message) => LoggingDataSource?.Log.LogEntryResurrectionFailed(connection, message);

        public static void LogExportAll(bool includeCredentials, bool isProtected, LogConnectionExportedFormat format) => LoggingDataSource?.Log.LogExportAll(includeCredentials, isProtected, format);

        public static void LogVPNClosed(Connection owner, Connection connection) => LoggingDataSource?.Log.LogVPNClosed(owner, connection);

        public static void LogVPNOpened(Connection connection) => LoggingDataSource?.Log.LogVPNOpened(connection);

        /// <summary>The current data source, when it keeps a connection log.</summary>
        private static BaseConnectionDataSource LoggingDataSource
        {
            get
            {
                var dataSource = ConnectionManager.DataSource;
                return dataSource != null && dataSource.Log.IsSupported ? dataSource : null;
            }
        }

        private static bool IsDebugLevel(DebugLevel level)
        {
            // Before the options are loaded there is no debug level to go by.
            return OptionManager.OptionsLoaded && OptionManager.Options.IsDebugLevel(level);
        }

        private static string WithStackTrace(string message, bool includeStackTrace)
        {
            return includeStackTrace ? message + Environment.NewLine + Environment.StackTrace : message;
        }

        private static void Write(string fileName, string kind, string message)
        {
            string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, kind, message, Environment.NewLine);

            try
            {
                lock (SyncRoot)
                {
                    File.AppendAllText(fileName, line);
                }
            }
            catch (IOException)
            {
                // A log that cannot be written must not stop the work that logs.
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
