/*
 * Classifies exceptions raised anywhere in the application and decides how each one is reported:
 * shown to the user as a message, logged quietly, ignored, or turned into the offline-or-retry
 * flow for the current data source. HandleError is the entry point. It runs a fixed, ordered list
 * of type and message tests, built on IsException and IsSQLException, which walk the whole
 * inner-exception chain. Connection failures go to ProcessConnectionException, which runs its
 * dialogs through ThreadManager.Invoke and reads and sets shared state on ConnectionManager,
 * OfflineManager and the data source. BuildErrorDetails and GetErrorReportContent assemble
 * plain-text error reports separately from that dispatch.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using System.Threading;
using Daldevel.RemoteDesktopManager.Properties;
using System.Linq.Expressions;
using MySqlConnector;
using OfflineMode = Daldevel.RemoteDesktopManager.OfflineMode;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices.ComTypes;
using Itenso.Rtf.Interpreter;
using Itenso.Rtf.Parser;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ErrorManager
    {
        /// <summary>
        /// Re-entrancy guard for HandleError. It is set before any dispatching and cleared in the
        /// finally block, so an error raised while another is being handled is reported as handled
        /// and not processed.
        /// </summary>
        private static bool isHandlingError;

        #region Methods

        /// <summary>
        /// Returns exception with the given type parameter T, returns null otherwise
        /// </summary>
        /// <typeparam name="T">The exception type to look for</typeparam>
        /// <param name="exception">The exception and its inner exceptions</param>
        /// <param name="messages">Search the exception type T that contains any of these messages</param>
        /// <returns>Exception or null</returns>
        public static T AsException<T>(Exception exception, params string[] messages) where T : Exception
        {
            if (exception == null)
            {
                return null;
            }

            // With no message filter, the first exception of type T found in the chain is
            // returned. Derived types also match, so T = Exception matches the outermost
            // exception.
            if (exception as T != null && ArrayUtils.IsNullOrEmpty(messages))
            {
                return exception as T;
            }

            // With a filter, the exception's own Message must contain at least one non-empty
            // entry, compared case-sensitively. A type match with a non-matching message does not
            // stop the search; it continues into the inner exceptions.
            if (exception as T != null && messages != null && messages.Any(message => !string.IsNullOrEmpty(message) && exception.Message.Contains(message)))
            {
                return exception as T;
            }

            // For a plain exception the search follows the single InnerException link and ends
            // with null when that link is null. For example, a wrapper holding an inner exception
            // of type T is found one level down.
            if (!(exception is AggregateException aggregateExceptions))
            {
                return AsException<T>(exception.InnerException, messages);
            }

            // An AggregateException is searched through each of its InnerExceptions in order,
            // depth first. The first match wins, and its own InnerException property is not
            // followed separately.
            foreach (Exception innerException in aggregateExceptions.InnerExceptions)
            {
                T searchedException = AsException<T>(innerException, messages);
                if (searchedException != null)
                {
                    return searchedException;
                }
            }

            // Reached only when no aggregated child, or its descendants, produced a match.
            return null;
        }

        /// <summary>
        /// Builds a multi-line text dump of an exception and all its nested exceptions. Each nested
        /// exception is rendered by a recursive call under a separator line. extraMessage is
        /// appended only for the top-level exception, because the recursive calls do not pass it
        /// on.
        /// </summary>
        public static string BuildErrorDetails(Exception exception, string extraMessage = null)
        {
            string details = string.Empty;

            // For a WebException that carries a response, the requested URL is placed first so the
            // failing endpoint is visible at the top of the report.
            var webException = exception as WebException;

            if (webException != null && webException.Response != null)
            {
                details += "Url: " + webException.Response.ResponseUri + "\r\n\r\n";
            }


            // Each level contributes its type name, its message and its stack trace, separated by
            // blank lines.
            details += $"{exception.GetType().Name} - {exception.Message}\r\n\r\n{exception.StackTrace}";

            if (!string.IsNullOrEmpty(extraMessage))
            {
                details += $"\r\n\r\nExtra: {extraMessage}";
            }

            if (exception.InnerException != null)
            {
                // The recursion follows the InnerException chain to its end, so a three-deep chain
                // yields two INNER sections nested in order.
                details += "\r\n\r\n------------------- INNER -----------------------\r\n\r\n" + BuildErrorDetails(exception.InnerException);
            }

            if (exception is AggregateException aggregateException)
            {
                // Every exception held by an AggregateException gets its own AGGREGATE section,
                // rendered with its full inner chain.
                foreach (Exception innerException in aggregateException.InnerExceptions)
                {
                    details += "\r\n\r\n------------------- AGGREGATE -----------------------\r\n\r\n" + BuildErrorDetails(innerException);
                }
            }

            return details;
        }

        /// <summary>
        /// Prefixes content with a block of environment facts (data source, culture, OS, uptime and
        /// memory, DPI, install path, terminal services, proxy type, open connections). It then
        /// optionally appends a DETAILS section and a diagnostic report generated by
        /// DiagnosticService.
        /// </summary>
        public static string GetErrorReportContent(string content, bool includeDiagnostic, string details = null)
        {
            string dataSourceType = string.Empty;
            string errorInformation = string.Empty;

            // Without an active data source, the type and the data-source-specific error
            // information stay empty and the report still builds.
            if (ConnectionManager.DataSource != null)
            {
                dataSourceType = ConnectionManager.DataSource.DataSourceType.ToString();
                errorInformation = ConnectionManager.DataSource.GetErrorMessageInformation();
                // A trailing line break is added only when there is information, so the following
                // fields start on a new line without leaving an empty line otherwise.
                if (!string.IsNullOrEmpty(errorInformation))
                {
                    errorInformation += "\r\n";
                }
            }

            string enterpriseSubscription = string.Empty;
            string expiration = string.Empty;

            // The expiration label is included only for an enterprise data source that has an
            // upgrade expiration value.
            if (DataSourceManager.IsEnterpriseDataSource && RegistrationManager.UpgradeExpiration != null)
            {
                expiration = $"{RegistrationManager.GetExpirationLabel()}\r\n";
            }

            // This is a verbatim interpolated string. Its line breaks, and the leading spaces of
            // each continuation line, become part of the report text, and content follows after
            // one empty line.
            string info = $@"Data source type: {dataSourceType}
                {errorInformation}{enterpriseSubscription}{expiration}Culture: {Application.CurrentCulture.Name}
                OS: {SystemService.OSInfo}
                {ApplicationManager.RunningSinceText} / {ApplicationManager.MemoryUsageText}
                Dpi: {DpiManager.ScalePercent}%
                Installation path: {FileManager.ApplicationDirectory}
                In Terminal Services: {SystemUtils.IsRunningInTerminalServices.ToString().ToLower()}
                Proxy: {OptionManager.Options.DefaultProxy.ProxySettingType}
                Opened connection: {EmbeddedViewService.ConnectionCount}

                {content}";

            // details is usually the output of BuildErrorDetails and is placed after a DETAILS
            // header.
            if (!string.IsNullOrEmpty(details))
            {
                info += "========== DETAILS ========== \r\n\r\n" + details;
            }

            // Diagnostic output is appended last, after two line breaks.
            if (includeDiagnostic)
            {
                info += "\r\n\r\n" + DiagnosticService.CreateDiagnosticReport();
            }

            return info;
        }

        /// <summary>
        /// General error framework that dispatch the exeption to specific meesages.
        /// </summary>
        public static bool HandleError(Exception exception)
        {
            // A nested call made while this one is still running returns true without inspecting
            // the exception.
            if (isHandlingError)
            {
                return true;
            }

            // Set before dispatching so that errors raised by the logging or UI calls below are
            // not re-dispatched into this method.
            isHandlingError = true;

            try
            {
                // HandleSpecialCases runs before every other test. An ArgumentException from the
                // socket receive-timeout setter is therefore routed to the offline flow before the
                // generic ArgumentException-free tests below are reached.
                if (HandleSpecialCases(exception))
                {
                    return true;
                }

                // The checks below are ordered and the first match returns. Moving a broader test
                // above a narrower one, such as the plain SqlException test at 318 above the SQL
                // tests at 257 and 311, would change which handling applies.
                if (IsException<ThreadAbortException>(exception))
                {
                    return true;
                }

                // Disposed-object errors are only written to the debug log, with no message to the
                // user.
                if (IsException<ObjectDisposedException>(exception))
                {
                    LogManager.LogDebug(exception);
                    return true;
                }

                // Both patterns show the exception's own message to the user after debug logging.
                if (IsException<FileNotFoundException>(exception, "Proxy") || IsException<Exception>(exception, "Current license or ESXi version prohibits execution of the requested operation."))
                {
                    LogManager.LogDebug(exception);
                    UIService.ShowErrorMessage(exception.Message);
                    return true;
                }

                if (IsException<RDMSLoginException>(exception))
                {
                    LogManager.LogDebug(exception);
                    UIService.ShowErrorMessage(exception.Message);
                    return true;
                }

                // Name-resolution and unreachable-network web errors are treated as loss of
                // connectivity, not as a bug.
                if (IsException<WebException>(exception, "The remote name could not be resolved:", "Error: NameResolutionFailure", "Error: ConnectFailure (Network is unreachable)", "Unable to connect to the remote server", "Unexpected exception"))
                {
                    LogManager.LogDebug(exception);
                    // Wrapping the error in TryGoOfflineException makes ProcessConnectionException
                    // take the go-offline branch even when a UserCancelConnectionException is also
                    // in the chain.
                    exception = new TryGoOfflineException(exception.Message, exception);
                    ProcessConnectionException(DataSourceManager.DataSource, exception);
                    return true;
                }

                // Any MissingMethodException, and load failures that mention System.Core, are
                // reported as a missing framework requirement; the version passed to the message
                // is 4.7.
                if (IsException<WebException>(exception, "'System.Core") || IsException<FileNotFoundException>(exception, "'System.Core") || IsException<MissingMethodException>(exception))
                {
                    LogManager.LogDebug(exception);
                    UIService.ShowErrorMessage(string.Format(MsgResources.ApplicationRequiredDotNetFrameworkX, "4.7"), true);
                    return true;
                }

                // This exact COM message is swallowed with no logging at all.
                if (IsException<InvalidComObjectException>(exception, "COM object that has been separated from its underlying RCW cannot be used"))
                {
                    return true;
                }

                // A user cancelling an operation surfaces as a Win32Exception whose text depends
                // on the OS language. Each localized wording is matched separately, and a match is
                // ignored with no logging.
                if (IsException<Win32Exception>(exception, "The operation was canceled by the user")
                    || IsException<Win32Exception>(exception, "De bewerking is geannuleerd door de gebruiker")
                    || IsException<Win32Exception>(exception, "L’opération a été annulée par l’utilisateur")
                    || IsException<Win32Exception>(exception, "A operação foi cancelada pelo usuário")
                    || IsException<Win32Exception>(exception, "Operasjonen ble avbrutt av brukeren")
                    || IsException<Win32Exception>(exception, "El usuario ha cancelado la operación")
                    || IsException<Win32Exception>(exception, "Der Vorgang wurde durch den Benutzer abgebrochen"))
                {
                    return true;
                }

                // Access violations are recognised by English, German or French message text and
                // are logged silently, not shown.
                if (IsException<AccessViolationException>(exception, "Attempted to read or write protected memory")
                    || IsException<AccessViolationException>(exception, "Es wurde versucht, im geschützten Speicher zu lesen oder zu schreiben.")
                    || IsException<AccessViolationException>(exception, "Tentative de lecture ou d'écriture de mémoire protégée."))
                {
                    LogManager.LogSilentErrorWithoutErrorHandling(exception);
                    return true;
                }

                if (IsException<FileNotFoundException>(exception, "'System.Data.SqlServerCe"))
                {
                    return true;
                }

                if (IsException<SEHException>(exception, "External component has thrown an exception"))
                {
                    LogManager.LogSilentErrorWithoutErrorHandling(exception);
                    return true;
                }

                if (IsException<FileNotFoundException>(exception, "Microsoft.Web.Administration"))
                {
                    LogManager.LogDebug(exception);
                    UIService.ShowErrorMessage(MsgResources.IISMustBeInstalledToAccessThisFeature);
                    return true;
                }

                // Connection-level SQL Server failures are checked before the error-number test at
                // 311 and the generic SqlException test at 318. They get the VPN-related message
                // in the connection dialog.
                if (IsSqlConnectionTypeException(exception))
                {
                    LogManager.LogSilentErrorWithoutErrorHandling(exception);
                    ProcessConnectionException(DataSourceManager.DataSource, exception, MsgResources.UnableToAccessDatabaseCheckVPN);
                    return true;
                }

                // A user-cancelled connection still goes through ProcessConnectionException, which
                // decides between marking the data source cancelled and switching to offline mode.
                if (IsException<UserCancelConnectionException>(exception))
                {
                    ProcessConnectionException(DataSourceManager.DataSource, exception);
                    return true;
                }

                if (IsException<FileNotFoundException>(exception, "System.Management.Automation"))
                {
                    LogManager.LogDebug(exception);
                    UIService.ShowRequiredInstall(MsgResources.PleaseInstallPowerShell, "https://www.microsoft.com/en-us/download/confirmation.aspx?id=54616", ImageResources.SessionPowerShellLarge);
                    return true;
                }

                if (IsException<Exception>(exception, "Windows Platform FIPS"))
                {
                    LogManager.LogDebug(exception);
                    UIService.ShowErrorMessage(MsgResources.FIPSMustBeEnabled);
                    return true;
                }

                if (IsException<FileNotFoundException>(exception, "Could not load file or assembly 'VMware.Vim"))
                {
                    LogManager.LogDebug(exception);
                    UIService.ShowErrorMessage(MsgResources.PleaseInstallVMwareVSpherePowerCLI);
                    return true;
                }

                if (IsException<InvalidCastException>(exception, "cannot be cast to [B]") || IsException<InvalidCastException>(exception, "Unable to cast object of type 'RemoteDesktopManager.AddOn."))
                {
                    LogManager.LogDebug(exception);
                    UIService.ShowErrorMessage("This add-on is installed twice. Please delete the file installed in the application folder to resolve the conflict:\r\n\r\n" + exception.Message);
                    return true;
                }

                if (IsException<COMException>(exception, "Illegal operation attempted on a registry key that has been marked for deletion"))
                {
                    LogManager.LogDebug(exception);
                    UIService.ShowErrorMessage(MsgResources.UnableToCompleteOperationPendingRestart);
                    return true;
                }

                if (IsException<InvalidOperationException>(exception, "Process has exited"))
                {
                    LogManager.LogDebug(exception);
                    return true;
                }

                // Matches a SqlException in the InnerException chain whose Number is one of these
                // five values. These are shown as a schema error after silent logging.
                if (IsSQLException(exception, 208, 515, 547, 2627, 8152))
                {
                    LogManager.LogSilentErrorWithoutErrorHandling(exception);
                    ProcessSchemaException(DataSourceManager.DataSource, exception);
                    return true;
                }

                // Remaining SQL Server or MySQL errors, and timeouts reported as
                // InvalidOperationException, fall back to the generic connection flow.
                if (IsException<SqlException>(exception) || IsException<MySqlException>(exception) || IsException<InvalidOperationException>(exception, "Timeout expired"))
                {
                    ProcessConnectionException(DataSourceManager.DataSource, exception);
                    return true;
                }

                // Messages containing the AADSTS prefix open the connection dialog with largeMode
                // set to true.
                if (IsException<Exception>(exception, "AADSTS"))
                {
                    ProcessConnectionException(DataSourceManager.DataSource, exception, largeMode: true);
                    return true;
                }

                if (IsException<NoInternetException>(exception))
                {
                    LogManager.LogDebug(exception);
                    UIService.ShowErrorMessage(MsgResources.NoInternetDetected);
                    return true;
                }

                if (IsException<UserSecurityConnectionException>(exception))
                {
                    LogManager.LogDebug(exception);
                    UIService.ShowErrorMessage(exception.Message);
                    return true;
                }

                // Exceptions whose own stack trace names none of the application's namespaces are
                // logged silently and treated as handled.
                if (!StackContainsApplicationCode(exception))
                {
                    LogManager.LogSilentErrorWithoutErrorHandling(exception);
                    return true;
                }

                // false means none of the tests matched, and the caller is left to deal with the
                // exception itself.
                return false; ;
            }
            finally
            {
                // Runs on every return path and on exceptions, so the guard never stays set after
                // a call.
                isHandlingError = false;
            }
        }

        /// <summary>
        /// Boolean form of AsException&lt;T&gt; with the same matching rules. It returns true on
        /// the first match in the InnerException chain or, for an AggregateException, in any of its
        /// InnerExceptions.
        /// </summary>
        public static bool IsException<T>(Exception exception, params string[] messages) where T : Exception
        {
            if (exception == null)
            {
                return false;
            }

            // When no message filter is given, the type test alone is enough, and subclasses of T
            // also count.
            if (exception is T && ArrayUtils.IsNullOrEmpty(messages))
            {
                return true;
            }

            // With a filter, a match needs the right type and at least one non-empty filter string
            // contained in the message; otherwise the search goes deeper.
            if (exception is T && messages != null && messages.Any(message => !string.IsNullOrEmpty(message) && exception.Message.Contains(message)))
            {
                return true;
            }

            // For example, a TargetInvocationException wrapping a Win32Exception is matched by
            // IsException<Win32Exception> one level down through InnerException.
            if (!(exception is AggregateException aggregateExceptions))
            {
                return IsException<T>(exception.InnerException, messages);
            }

            // Any aggregated child, or a descendant of one, matching is enough to return true.
            foreach (Exception innerException in aggregateExceptions.InnerExceptions)
            {
                if (IsException<T>(innerException, messages))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// True when any SqlException in the chain carries one of these login, network-related or
        /// transport-level texts, in English or in the French or German wordings listed. Each
        /// alternative is searched over the whole chain separately.
        /// </summary>
        public static bool IsSqlConnectionTypeException(Exception exception)
        {
            return IsException<SqlException>(exception, "A connection was successfully established with the server, but then an error occurred during the login process.")
                || IsException<SqlException>(exception, "A network-related or instance-specific")
                || IsException<SqlException>(exception, "A transport-level error has occurred")
                || IsException<SqlException>(exception, "Une erreur liée au réseau ou spécifique à l'instance s'est produite")
                || IsException<SqlException>(exception, "Fehler auf Übertragungsebene beim Empfang von Ergebnissen vom Server.")
                || IsException<SqlException>(exception, "Netzwerkbezogener oder instanzspezifischer Fehler beim Herstellen einer Verbindung mit SQL Server.");
        }

        /// <summary>
        /// Checks for a SqlException by error Number. It follows only the InnerException link, so a
        /// SqlException held inside an AggregateException is not found.
        /// </summary>
        public static bool IsSQLException(Exception exception, params int[] errorCodes)
        {
            if (exception == null)
            {
                return false;
            }

            if (exception is SqlException && ArrayUtils.IsNullOrEmpty(errorCodes))
            {
                return true;
            }

            // Matches when the exception's Number equals any of the given codes; a non-matching
            // SqlException continues the search into its inner exception.
            if (exception is SqlException && errorCodes != null && errorCodes.Any(c => ((SqlException)exception).Number == c))
            {
                return true;
            }

            // The recursion ends at a null inner exception, which returns false.
            return IsSQLException(exception.InnerException, errorCodes);
        }

        /// <summary>
        /// Message-based variant. The outer exception itself must already be a SqlException,
        /// otherwise the result is false without looking at inner exceptions.
        /// </summary>
        public static bool IsSQLException(Exception exception, params string[] messages)
        {
            if (!(exception is SqlException sqlException))
            {
                return false;
            }

            if (ArrayUtils.IsNullOrEmpty(messages))
            {
                return true;
            }

            // Messages are matched against the individual SqlError entries in Errors, not against
            // the exception's Message property.
            SqlError[] errors = sqlException.Errors.Cast<SqlError>().ToArray();

            if (ArrayUtils.IsNullOrEmpty(errors))
            {
                return false;
            }

            // Any error whose message contains any filter string, compared case-sensitively, is a
            // match.
            if (errors.Any(e => messages.Any(m => e.Message.Contains(m))))
            {
                return true;
            }

            // The recursion continues only while the inner exceptions are themselves
            // SqlExceptions, because the type test at the top returns false for anything else.
            return IsSQLException(exception.InnerException, messages);
        }

        /// <summary>
        /// Decides what a connection failure means for the data source: a user-mismatch message, a
        /// disconnect dialog with retry, a switch to offline mode, or an unable-to-connect dialog.
        /// It updates ConnectionManager.IsReady and the UserCancelled flags as it goes. The whole
        /// body runs through ThreadManager.Invoke.
        /// </summary>
        public static void ProcessConnectionException(BaseConnectionDataSource connectionDataSource, Exception e, string message = null, bool largeMode = false)
        {
            // The finally block inside this delegate runs on every path, including the early
            // returns, so the delayed UserCancelled reset is always queued.
            ThreadManager.Invoke(() =>
            {
                try
                {
                    // The user mismatch is tested first; the exception's requested and returned
                    // users fill the message.
                    if (AsException<AdalUserMismatchConnectionException>(e) is AdalUserMismatchConnectionException prefilledUserSecurityConnectionException)
                    {
                        ConnectionManager.IsReady = false;
                        ConnectionManager.DataSource.UserCancelled = true;
                        UIService.ShowErrorMessage(string.Format(MsgResources.ConnectionFailedDueToMismatchOfUsersDuringTheAuthenticationProcess, prefilledUserSecurityConnectionException.RequestedUser, prefilledUserSecurityConnectionException.ReturnedUser));
                    }
                    else if (IsException<DisconnectConnectionException>(e))
                    {
                        // A disconnect stops the connection state and shows the schema error
                        // dialog. Only a Retry answer clears the cancel flag and refreshes the
                        // connections, after a delay argument of 100.
                        ConnectionManager.IsReady = false;
                        ConnectionManager.DataSource.UserCancelled = true;

                        if (UIService.ShowSchemaError(e) == DialogResult.Retry)
                        {
                            ThreadManager.Push(() =>
                            {
                                DataSourceManager.DataSource.UserCancelled = false;
                                ActionService.RefreshConnections();
                            }, 100);
                        }
                    }
                    else
                    {
                        // When going-offline prompts are disabled, none of the offline or error
                        // handling below runs.
                        if (UIService.DisablePromptGoOffline)
                        {
                            return;
                        }

                        // The offline security is loaded first because the custom security read
                        // next comes from the data source's offline engine.
                        OfflineManager.LoadSecurity(connectionDataSource);

                        var securityOfflineEngine = DataSourceManager.DataSource.OfflineEngine;

                        CustomSecurity customSecurity = null;
                        if (securityOfflineEngine != null)
                        {
                            // The user's CustomSecurity is stored as a serialized string and is
                            // deserialized here; a null engine, user or security leaves
                            // customSecurity null.
                            customSecurity = SerializationManager.LoadObjectFromString<CustomSecurity>(securityOfflineEngine.User?.UserSecurity?.CustomSecurity);

                        }
                        
                        // Offline handling is allowed when there is no custom security, or when
                        // its OfflineMode is neither None nor AutoEnabled. Otherwise control falls
                        // through to the plain failure handling at 545.
                        if (customSecurity == null || (customSecurity.OfflineMode != OfflineMode.None && customSecurity.OfflineMode != OfflineMode.AutoEnabled))
                        {
                            if (OfflineManager.OfflineModeAvailable(connectionDataSource))
                            {
                                // A genuine user cancel, one not wrapped as TryGoOfflineException,
                                // only switches to offline when the data source was in the middle
                                // of going online, and it always marks the source cancelled.
                                if (IsException<UserCancelConnectionException>(e) && !IsException<TryGoOfflineException>(e))
                                {
                                    if (connectionDataSource.IsGoingOnline)
                                    {
                                        OfflineManager.GoOffline(connectionDataSource.Engine, true);
                                    }
                                    ConnectionManager.DataSource.UserCancelled = true;
                                }
                                else
                                {
                                    // A GoOfflineException anywhere in the chain, AutoGoOffline on
                                    // the data source, or RepositoryManager.KeepOfflineMode makes
                                    // the switch without asking.
                                    GoOfflineException goOfflineException = AsException<GoOfflineException>(e);

                                    if (goOfflineException != null || connectionDataSource.AutoGoOffline || RepositoryManager.KeepOfflineMode)
                                    {
                                        // A GoOfflineException with DisablePrompt set skips the
                                        // GoOffline call but still marks the connection ready.
                                        if (goOfflineException == null || !goOfflineException.DisablePrompt)
                                        {
                                            OfflineManager.GoOffline(connectionDataSource.Engine, true);
                                        }
                                        ConnectionManager.IsReady = true;
                                    }
                                    else
                                    {
                                        // The main window is restored before the dialog. If the
                                        // application is already offline by then, no dialog is
                                        // shown.
                                        UIService.RestoreApplication(UIService.FrmMain, false);

                                        if (OfflineManager.IsOffline)
                                        {
                                            return;
                                        }

                                        // The dialog is opened with the offline option enabled. OK
                                        // keeps readiness equal to the login state and marks the
                                        // source cancelled. Yes goes offline. Any other result
                                        // changes nothing.
                                        switch (UIService.ShowUnableToConnectToDataSource(connectionDataSource, e, message, true, largeMode))
                                        {
                                            case DialogResult.OK:
                                                ConnectionManager.IsReady = connectionDataSource.IsLogged;
                                                ConnectionManager.DataSource.UserCancelled = true;
                                                break;

                                            case DialogResult.Yes:
                                                ConnectionManager.IsReady = true;
                                                OfflineManager.GoOffline(connectionDataSource.Engine, true);
                                                break;
                                        }
                                    }
                                }

                                // Every path inside the offline-available branch ends here, so the
                                // non-offline handling below is skipped.
                                return;
                            }
                        }

                        // This is reached when offline mode is not permitted or not available. A
                        // user cancel only sets the cancel flag on this data source.
                        if (IsException<UserCancelConnectionException>(e) && !IsException<TryGoOfflineException>(e))
                        {
                            connectionDataSource.UserCancelled = true;
                        }
                        else
                        {
                            // Any other failure shows the dialog with the offline option disabled
                            // and leaves the connection not ready.
                            UIService.ShowUnableToConnectToDataSource(connectionDataSource, e, message, false, largeMode);
                            ConnectionManager.IsReady = false;
                            connectionDataSource.UserCancelled = true;
                        }
                    }
                }
                finally
                {
                    // The cancel flag on the passed data source is cleared later, with a delay
                    // argument of 100, so flags set above stay in effect only briefly. A null data
                    // source is skipped.
                    ThreadManager.Push(() =>
                    {
                        if (connectionDataSource != null)
                        {
                            connectionDataSource.UserCancelled = false;
                        }
                    }, 100);
                }
            });
        }

        /// <summary>
        /// Shows the schema error dialog for the exception through ThreadManager.Invoke. The dialog
        /// result is not used, and connectionDataSource is not read.
        /// </summary>
        public static void ProcessSchemaException(BaseConnectionDataSource connectionDataSource, Exception e)
        {
            ThreadManager.Invoke(() =>
            {
                UIService.ShowSchemaError(e);
            });
        }

        /// <summary>
        /// Decides whether an exception originated in the application's own code, judged only by
        /// its own stack trace and not by inner exceptions.
        /// </summary>
        public static bool StackContainsApplicationCode(Exception exception)
        {
            if (exception == null)
            {
                return false;
            }

            // An exception that was never thrown has a null stack trace, which becomes an empty
            // string and yields false.
            string stack = exception.StackTrace != null ? exception.StackTrace.ToLower() : string.Empty;

            // The comparison is case-insensitive through ToLower. For example, a frame in
            // "Daldevel.RemoteDesktopManager.Forms" matches the first name.
            return stack.Contains("daldevel") || stack.Contains("remotedesktopmanager") || stack.Contains("passwordvaultmanager");
        }

        /// <summary>
        /// Catches an error raised while setting a socket receive timeout and treats it as a lost
        /// connection. It is called first by HandleError.
        /// </summary>
        private static bool HandleSpecialCases(Exception exception)
        {
            // The ArgumentException may be anywhere in the chain, but the stack-trace test reads
            // only the outer exception's trace, and a null trace fails the test.
            if (IsException<ArgumentException>(exception) && exception.StackTrace?.Contains("Socket.set_ReceiveTimeout") == true)
            {
                LogManager.LogDebug(exception);
                exception = new TryGoOfflineException(exception.Message, exception);
                ProcessConnectionException(DataSourceManager.DataSource, exception);
                return true;
            }

            return false;
        }
        #endregion
    }
}
