/*
 * Answers every user interface request of the program on the console. Messages go to standard
 * output, while errors, warnings and prompts go to standard error, and answers are read through
 * ConsoleInput. Once input has ended, each question takes its default, and that default is almost
 * always the cautious choice: no, cancel or reject. Pickers are built on ConsoleInput.Choose, and
 * the index it returns is mapped back to the result the caller expects. Work handed over "with a
 * progress window" runs on the calling thread, with a depth counter tracking open progress.
 * Refreshing the view is passed to the ConsoleMainForm given to the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Shell
{
    /// <summary>
    /// The user interface of the console program: messages go to standard output, errors and
    /// warnings to standard error, and questions are read from standard input (ConsoleInput),
    /// taking their default answer once input has ended. Work shown "with a progress window" runs
    /// where it is called and reports its steps on standard error.
    /// </summary>
    public class ConsoleUIService : IUIService
    {
        /// <summary>
        /// The same form object is returned as FrmMain and refreshed by RefreshView.
        /// </summary>
        private readonly ConsoleMainForm mainForm;
        /// <summary>
        /// Counts ShowWaitProgress calls not yet matched by HideWaitProgress; it is changed only
        /// through Interlocked.
        /// </summary>
        private int waitProgressDepth;

        public ConsoleUIService(ConsoleMainForm mainForm)
        {
            this.mainForm = mainForm;
        }

        public bool DisablePromptGoOffline { get; set; }

        public IMainForm FrmMain => mainForm;

        public bool MainFormCreated { get; set; }

        public bool MainFormReady { get; set; }

        public bool MessageShown { get; set; }

        /// <summary>
        /// Only the list view exists on the console.
        /// </summary>
        public ViewMode ViewMode => ViewMode.List;

        /// <summary>
        /// Checks the registration and says what it found: an unregistered copy runs as a trial,
        /// then in limited mode once the trial is over.
        /// </summary>
        public void CheckRegistration()
        {
            RegistrationManager.CheckRegistration();
            // A registered copy says nothing.
            if (RegistrationManager.IsReady)
            {
                return;
            }

            Console.Error.WriteLine(RegistrationManager.IsLimitedMode
                ? "This copy of the application is not registered and its trial is over: it runs in limited mode."
                : $"This copy of the application is not registered: {RegistrationManager.TrialRemainingDays} day(s) of trial left.");
        }

        public bool ConfigureGoogleAuthenticator(TwoFactorInfo twoFactorInfo, bool isReconfiguration)
        {
            Console.Error.WriteLine("Configuring an authenticator application needs the application window; it is not available here.");
            return false;
        }

        public void ExitApplication()
        {
            Services.Application.Shutdown();
        }

        public string GetAccessDeniedMessage(object securityResult, bool includeRequiredRights)
        {
            string detail = securityResult?.ToString();
            // A result whose ToString gives only its type name carries no detail, so the message
            // is just "Access denied.".
            return string.IsNullOrEmpty(detail) || detail == securityResult?.GetType().FullName
                ? "Access denied."
                : "Access denied: " + detail;
        }

        public void HideBackgroundWaitProgress()
        {
            HideWaitProgress();
        }

        public void HideWaitProgress()
        {
            // An unmatched hide would push the depth below zero, so it is put back to zero.
            if (Interlocked.Decrement(ref waitProgressDepth) < 0)
            {
                Interlocked.Exchange(ref waitProgressDepth, 0);
            }
        }

        /// <summary>
        /// Locks the program: the application password is asked on standard input until it is
        /// given; when input ends the program stops, still locked.
        /// </summary>
        public void LockUI()
        {
            Console.Error.WriteLine("The application is locked.");
            var lockService = ServiceRegistry.Find<Services.ILockService>();
            // Asks again after each wrong password, and returns as soon as the lock service
            // accepts one or the lock is lifted elsewhere.
            while (LockManager.IsLocked)
            {
                string password = ConsoleInput.ReadPassword("Application password: ");
                // The end of input means no password can ever be given, so the program is shut
                // down rather than left running unlocked.
                if (password == null)
                {
                    Console.Error.WriteLine("The application stays locked.");
                    Services.Application.Shutdown();
                    return;
                }

                if (lockService != null && lockService.EnsureApplicationUnlocked(password))
                {
                    return;
                }

                Console.Error.WriteLine("Invalid password.");
            }
        }

        public bool PromptBeforeConnectionMessage(ConnectionEvents events)
        {
            string message = events.BeforeConnectionPromptMessage;
            if (!string.IsNullOrEmpty(message))
            {
                Console.Out.WriteLine(message);
            }

            string passCode = events.BeforeConnectionPassCode;
            if (!string.IsNullOrEmpty(passCode))
            {
                string answer = ConsoleInput.ReadPassword("Pass code: ");
                // When input has ended the answer is null, which never equals the pass code, so
                // the connection is refused.
                if (answer != passCode)
                {
                    Console.Error.WriteLine("Invalid pass code.");
                    return false;
                }

                return true;
            }

            // With no pass code the user confirms instead; the default is no, so an empty answer
            // or ended input refuses the connection.
            return ConsoleInput.Confirm("Continue?", false);
        }

        public IBeforeConnectionPromptResult PromptBeforeConnectionMessageWithVariable(ConnectionEvents events, EventMessagePromptMode promptMode)
        {
            string message = events.BeforeConnectionPromptMessage;

            if (!string.IsNullOrEmpty(message))
            {
                Console.Out.WriteLine(message);
            }

            string value = ConsoleInput.ReadLine("Value: ");
            // Only the end of input cancels; an empty line is a valid, empty value.
            return new BeforeConnectionPromptResult(value == null, value);
        }

        public void RefreshView()
        {
            mainForm.RefreshView();
        }

        public bool RestoreApplication(IMainForm form, bool forceMaximize)
        {
            // There is no window to restore; success only means a form was given.
            return form != null;
        }

        public Connection SelectCredential(string title, Connection[] credentials, Connection selected, bool allowNone, bool allowPrivateVault, bool allowMultiple, bool showDataSourceCredentials, bool showPrivateVaultCredentials, bool allowCancel)
        {
            return ChooseConnection(title ?? "Select a credential", credentials, selected);
        }

        public BaseConnectionDataSource SelectDataSource()
        {
            var dataSources = DataSourceManager.DataSources.Cast<BaseConnectionDataSource>().ToArray();
            var current = ConnectionManager.DataSource;
            // IndexOf gives -1 when there is no current data source or it is not in the list, and
            // Max turns that into the first one.
            int defaultIndex = Math.Max(0, Array.IndexOf(dataSources, current));
            int index = ConsoleInput.Choose("Select a data source", dataSources.Select(d => d.Name).ToArray(), defaultIndex, true);
            // Cancelling, or having no data sources at all (Choose then returns -1), gives null.
            return index < 0 ? null : dataSources[index];
        }

        /// <summary>
        /// There is no list to pick from: every entry of the import is added to the data source,
        /// as when the user keeps them all, and the counts are told.
        /// </summary>
        public void SelectImportSessionList(RDMImport rdmImport)
        {
            Console.Error.WriteLine("All the entries of the import are kept.");
            // The import's entries, attachments and handbook pages are wrapped as an export so
            // that the regular import path can take them, saving them to the data source.
            var export = new RDMExport { Connections = rdmImport.Connections, AttachmentItems = rdmImport.AttachmentItems, ConnectionHandbookPages = rdmImport.ConnectionHandbookPages };
            var result = ImportExportManager.ImportFromRDMFile(null, export, true, new ImportParameter { AutomaticallySaveToDataSource = true });
            ImportExportManager.ShowImportStatus(result, ImportMode.Import);
        }

        public int ShowActionsMessageWithInformativeText(Image largeImage, string message, string informativeText, string[] actions)
        {
            Console.Out.WriteLine(message);
            if (!string.IsNullOrEmpty(informativeText))
            {
                Console.Out.WriteLine(informativeText);
            }

            // The last action is the default; with no actions Choose returns -1.
            return ConsoleInput.Choose(null, actions, actions.Length - 1, false);
        }

        public void ShowAsteriskMessage(string message, global::Core.IWindow inWindow = null)
        {
            ShowMessage(message);
        }

        public void ShowBatchActionResults(BatchActionResults batchActionResults)
        {
            // Items that are BatchActionResult print their entry ID, status and message; any other
            // item prints through its ToString.
            if (batchActionResults is IEnumerable items)
            {
                foreach (var item in items)
                {
                    if (item is BatchActionResult result)
                    {
                        Console.Out.WriteLine($"{result.ConnectionId}: {result.Status} {result.Message}");
                    }
                    else
                    {
                        Console.Out.WriteLine(item);
                    }
                }
            }
        }

        public DialogResult ShowCancellableWaitProgress(string message, Action action, Action cancelAction)
        {
            bool cancelled = false;
            ConsoleCancelEventHandler onCancel = (sender, e) =>
            {
                // Setting Cancel keeps the process alive, so Ctrl+C only asks the work to stop.
                e.Cancel = true;
                cancelled = true;
                cancelAction?.Invoke();
            };

            Console.Error.WriteLine(message + " (Ctrl+C to cancel)");
            Console.CancelKeyPress += onCancel;
            try
            {
                // The action runs on the calling thread; the handler is called on another one and
                // only sets the flag and calls cancelAction.
                action();
            }
            finally
            {
                // Removed even when the action throws, so a later Ctrl+C ends the program normally
                // again.
                Console.CancelKeyPress -= onCancel;
            }

            return cancelled ? DialogResult.Cancel : DialogResult.OK;
        }

        public bool ShowConfirmationMessage(string message, bool defaultYesButton = false, MessageBoxIcon messageBoxIcon = MessageBoxIcon.Question)
        {
            return ConsoleInput.Confirm(message, defaultYesButton);
        }

        public bool ShowConnectionAlreadyOpenedConfirmation(Connection connection, string username, string localUsername, string connectionUsername, string machineName, string startDateTime, string prompt, string connectionName)
        {
            Console.Error.WriteLine($"The entry {connectionName} is already opened by {username} ({localUsername}) on {machineName} since {startDateTime}, as {connectionUsername}.");
            if (!string.IsNullOrEmpty(prompt))
            {
                Console.Error.WriteLine(prompt);
            }

            return ConsoleInput.Confirm("Open it anyway?", false);
        }

        public DuplicateAction ShowDuplicateActionMessage(string message, bool multipleEntries)
        {
            // The two arrays are parallel: the label at a position names the action at the same
            // position.
            var actions = new[] { DuplicateAction.Ignore, DuplicateAction.Overwrite, DuplicateAction.CreateNew, DuplicateAction.Cancel };
            var labels = new[] { "Skip the entry", "Overwrite the existing entry", "Create a new entry", "Cancel the import" };
            // The first choice, skipping the entry, is the default; with cancel not allowed and
            // four labels, Choose never returns -1 here.
            int index = ConsoleInput.Choose(message, labels, 0, false);
            return actions[index];
        }

        public bool ShowErrorMessage(string message, string informativeText = null, global::Core.IWindow inWindow = null)
        {
            Console.Error.WriteLine(message);
            if (!string.IsNullOrEmpty(informativeText))
            {
                Console.Error.WriteLine(informativeText);
            }

            MessageShown = true;
            // Always reports the message as shown.
            return true;
        }

        public bool ShowErrorMessage(string message, bool sendReport)
        {
            return ShowErrorMessage(message);
        }

        /// <summary>
        /// The subscription of the data source has expired; the program stays unregistered.
        /// </summary>
        public bool ShowExpiredSubscriptionMessage()
        {
            Console.Error.WriteLine("The subscription has expired.");
            return false;
        }

        public int ShowGenericCommandLinkPrompt(Image largeImage, string message, params string[] choices)
        {
            // Null choices are left out of the list but keep their original numbers. With choices
            // {"A", null, "C"}, the user sees 1. A and 2. C; answering 2 returns 2.
            var offered = Enumerable.Range(0, choices.Length).Where(i => choices[i] != null).ToArray();
            // The default is -1, so an empty answer or ended input returns -1, the same as
            // cancelling.
            int index = ConsoleInput.Choose(message, offered.Select(i => choices[i]).ToArray(), -1, true);
            return index < 0 ? -1 : offered[index];
        }

        public string ShowLoginPassword(string title)
        {
            return ConsoleInput.ReadPassword(title + ": ");
        }

        public void ShowMessage(string message)
        {
            Console.Out.WriteLine(message);
            // Flags that something was shown to the user, as the error and warning methods also
            // do.
            MessageShown = true;
        }

        public bool ShowOKCancelConfirmationMessage(string message)
        {
            return ConsoleInput.Confirm(message, false);
        }

        public DialogResult ShowOKCancelWarningMessage(string message)
        {
            return ConsoleInput.Confirm("Warning: " + message, false) ? DialogResult.OK : DialogResult.Cancel;
        }

        public void ShowOpenPanel(string filter, bool allowMultiple, Action<string[]> callback, bool canChooseFiles, bool resolvesAliases)
        {
            string answer = ConsoleInput.ReadLine(allowMultiple ? $"File(s) ({filter}, separated by ;): " : $"File ({filter}): ");
            // Blank or ended input hands the callback an empty array; the callback is called
            // exactly once in every case.
            if (string.IsNullOrWhiteSpace(answer))
            {
                callback(new string[0]);
                return;
            }

            // The line "a.rdm; ;b.rdm" gives {"a.rdm", "b.rdm"}; with a single file, the whole
            // trimmed line is the name, semicolons included.
            var files = allowMultiple ? answer.Split(';').Select(f => f.Trim()).Where(f => f.Length > 0).ToArray() : new[] { answer.Trim() };
            callback(files);
        }

        public void ShowPackDataSource()
        {
            Console.Error.WriteLine("Packing a data source needs the application window; it is not available here.");
        }

        public DialogResult ShowQuestionMessage(string message, string yesText, string noText)
        {
            // The no answer is the default; only the first choice gives Yes, and anything else
            // gives Cancel rather than No.
            int index = ConsoleInput.Choose(message, new[] { yesText, noText }, 1, false);
            return index == 0 ? DialogResult.Yes : DialogResult.Cancel;
        }

        public void ShowRequiredInstall(string message, string url, Image largeImage)
        {
            Console.Error.WriteLine(message);
            Console.Error.WriteLine(url);
        }

        public DialogResult ShowSchemaError(Exception exception)
        {
            Console.Error.WriteLine(exception.Message);
            // Ended input gives Cancel, so the program stops retrying.
            return ConsoleInput.Confirm("Retry?", false) ? DialogResult.Retry : DialogResult.Cancel;
        }

        /// <summary>
        /// Yes goes offline (when the data source can), No retries, Cancel gives up (the default).
        /// </summary>
        public DialogResult ShowUnableToConnectToDataSource(BaseConnectionDataSource connectionDataSource, Exception exception, string message, bool offlineModeAvailable, bool largeMode)
        {
            Console.Error.WriteLine(string.IsNullOrEmpty(message) ? $"Unable to connect to the data source {connectionDataSource?.Name}." : message);
            if (exception != null)
            {
                Console.Error.WriteLine(exception.Message);
            }

            var labels = new List<string>();
            var results = new List<DialogResult>();
            // "Go offline" is offered only when the data source allows it and that question has
            // not been turned off.
            if (offlineModeAvailable && !DisablePromptGoOffline)
            {
                labels.Add("Go offline");
                results.Add(DialogResult.Yes);
            }

            labels.Add("Retry");
            results.Add(DialogResult.No);
            labels.Add("Cancel");
            results.Add(DialogResult.Cancel);
            // The last label, Cancel, is the default. With offline available, 1 goes offline, 2
            // retries and 3 cancels; without it, 1 retries and 2 cancels.
            int index = ConsoleInput.Choose(null, labels, labels.Count - 1, false);
            return results[index];
        }

        public ISelectDisplayMonitorResult ShowSelectDisplayMonitor(string title, string label, DisplayMonitor defaultMonitor, DisplayMonitor[] excludedMonitors)
        {
            // Every value of DisplayMonitor is offered except the excluded ones.
            var monitors = Enum.GetValues(typeof(DisplayMonitor)).Cast<DisplayMonitor>()
                .Where(m => excludedMonitors == null || !excludedMonitors.Contains(m)).ToArray();
            // If the default monitor is excluded, IndexOf gives -1 and the first offered monitor
            // becomes the default.
            int index = ConsoleInput.Choose($"{title} - {label}", monitors.Select(m => m.ToString()).ToArray(), Math.Max(0, Array.IndexOf(monitors, defaultMonitor)), true);
            return new SelectDisplayMonitorResult
            {
                Canceled = index < 0,
                SelectedMonitor = index < 0 ? defaultMonitor : monitors[index]
            };
        }

        public Connection ShowSelectEntry(Connection[] connections, bool allowMultiple, string title)
        {
            // Returns a single entry, or null when the user cancels or the list is empty.
            return ChooseConnection(title ?? "Select an entry", connections, null);
        }

        public string ShowSelectFromAlternateHostList(string[] hosts)
        {
            // A null or empty host list makes Choose return -1, so the result is null, the same as
            // a cancel.
            int index = ConsoleInput.Choose("Select a host", hosts, 0, true);
            return index < 0 ? null : hosts[index];
        }

        public ISystemMessageResult ShowSystemMessage(string systemMessage)
        {
            Console.Out.WriteLine(systemMessage);
            // The default is no, so the message will be shown again unless the user says yes.
            return new SystemMessageResult(ConsoleInput.Confirm("Do not show this message again?", false));
        }

        public string ShowTextFieldDialog(string title, string defaultValue = null, string label = null, global::Core.IWindow window = null, bool hideCancelButton = false, string[] existingNames = null)
        {
            if (!string.IsNullOrEmpty(title))
            {
                Console.Error.WriteLine(title);
            }

            while (true)
            {
                string prompt = (label ?? "Value") + (string.IsNullOrEmpty(defaultValue) ? ": " : $" [{defaultValue}]: ");
                string value = ConsoleInput.ReadLine(prompt);
                if (value == null)
                {
                    // At the end of input, a dialog that cannot be cancelled takes its default;
                    // otherwise null means cancelled.
                    return hideCancelButton ? defaultValue : null;
                }

                // An empty line takes the default value, so with no default the result is null,
                // the same as a cancel.
                if (value.Length == 0)
                {
                    value = defaultValue;
                }

                // A name already in use, compared without case, is refused and asked again; "Web"
                // is refused when "web" exists.
                if (value != null && existingNames != null && existingNames.Contains(value, StringComparer.OrdinalIgnoreCase))
                {
                    Console.Error.WriteLine($"The name {value} already exists.");
                    continue;
                }

                return value;
            }
        }

        public ITwoFactorConfigurationResult ShowTwoFactorConfiguration(object securityManager, TwoFactorAuthenticationType authenticationType)
        {
            // The configuration stays as it is: the result hands back the information in force.
            Console.Error.WriteLine("Configuring two-factor authentication needs the application window; it is not available here.");
            return new TwoFactorConfigurationResult(SecurityManager.CustomSecurity?.UserSettings?.TwoFactorInfo);
        }

        public IUserLoginResult ShowUserLogin(string userName, string domain, string password)
        {
            var result = new UserLoginResult();
            string user = ConsoleInput.ReadLine(string.IsNullOrEmpty(userName) ? "User name: " : $"User name [{userName}]: ");
            // The end of input at the user name cancels the whole login.
            if (user == null)
            {
                result.Cancel = true;
                return result;
            }

            string userDomain = ConsoleInput.ReadLine(string.IsNullOrEmpty(domain) ? "Domain: " : $"Domain [{domain}]: ");
            string secret = ConsoleInput.ReadPassword("Password: ");
            // An empty answer keeps the user name passed in; an ended or empty domain keeps the
            // domain passed in.
            result.UserName = user.Length == 0 ? userName : user;
            result.Domain = string.IsNullOrEmpty(userDomain) ? domain : userDomain;
            result.Password = secret ?? password;
            // A password that cannot be read falls back to the one passed in; only when there is
            // none does the login count as cancelled.
            result.Cancel = secret == null && string.IsNullOrEmpty(password);
            return result;
        }

        /// <summary>
        /// 0 trusts the certificate for this run, 1 always, 2 rejects it (the default).
        /// </summary>
        public int ShowValidateCertificate(X509Certificate2 certificate, X509Chain chain)
        {
            Console.Error.WriteLine("The certificate of the server could not be verified.");
            Console.Error.WriteLine($"  Subject: {certificate?.Subject}");
            Console.Error.WriteLine($"  Issuer: {certificate?.Issuer}");
            Console.Error.WriteLine($"  Valid: {certificate?.NotBefore:u} - {certificate?.NotAfter:u}");
            Console.Error.WriteLine($"  Thumbprint: {certificate?.Thumbprint}");
            if (chain != null)
            {
                foreach (var status in chain.ChainStatus)
                {
                    Console.Error.WriteLine($"  {status.Status}: {status.StatusInformation?.Trim()}");
                }
            }

            // The numbers shown are one higher than the result: answering 1 returns 0 (trust for
            // this session); an empty answer or ended input returns 2 (reject).
            int index = ConsoleInput.Choose(null, new[] { "Trust it for this session", "Always trust it", "Reject it" }, 2, false);
            return index;
        }

        public void ShowValidationMessage(string message)
        {
            Console.Error.WriteLine(message);
        }

        public DialogResult ShowVPNAutocloseConfirmation(Connection vpnConnection)
        {
            return ConsoleInput.Confirm($"Close the VPN of {vpnConnection?.Name}?", true) ? DialogResult.Yes : DialogResult.No;
        }

        public void ShowWaitingForPortKnock()
        {
            Console.Error.WriteLine("Port knocking sent.");
        }

        /// <summary>
        /// Waits the given seconds for the VPN to come up, counting down on standard error.
        /// </summary>
        public void ShowWaitingForVPN(int waitSeconds, string customMessage)
        {
            Console.Error.WriteLine(string.IsNullOrEmpty(customMessage) ? $"Waiting {waitSeconds} s for the VPN..." : customMessage);
            // Sleeps one second per count, so the wait is waitSeconds seconds; zero or a negative
            // value does not wait.
            for (int second = waitSeconds; second > 0; second--)
            {
                Thread.Sleep(1000);
            }
        }

        public void ShowWaitProgress(string message)
        {
            // Every overload below ends here, so their delay and mode arguments only lead to this
            // same line on standard error.
            Interlocked.Increment(ref waitProgressDepth);
            Console.Error.WriteLine(message);
        }

        public void ShowWaitProgress(string message, int delay)
        {
            ShowWaitProgress(message);
        }

        public void ShowWaitProgress(string message, WaitProgressMode progressMode)
        {
            ShowWaitProgress(message);
        }

        public void ShowWaitProgress(string message, Action action, Action onFinished = null)
        {
            ShowWaitProgress(message);
            try
            {
                action();
            }
            finally
            {
                // The depth is lowered even when the action throws; onFinished runs only when the
                // action returns normally.
                HideWaitProgress();
            }
            onFinished?.Invoke();
        }

        public void ShowWaitProgress(string message, int maximum, Action<IWaitProgressWindow> action)
        {
            ShowWaitProgress(message);
            try
            {
                // Each SetProgress call prints one line, for example "Loading (3/10)".
                action(new ConsoleProgressWindow(message, maximum));
            }
            finally
            {
                HideWaitProgress();
            }
        }

        public void ShowWarningMessage(string message)
        {
            Console.Error.WriteLine("Warning: " + message);
            MessageShown = true;
        }

        public void ShowWarningMessage(string message, bool inMainThread)
        {
            ShowWarningMessage(message);
        }

        public WebCustomAutoFillHtmlItem[] ShowWebCustomAutoFillPrompt(WebCustomAutoFillHtmlItem[] items)
        {
            // Each item gets the line typed for it, empty lines included, and the items are
            // changed in place.
            foreach (var item in items)
            {
                string value = ConsoleInput.ReadLine($"{item.Name}: ");
                if (value == null)
                {
                    // Ended input returns null, but items answered before it keep their new
                    // values.
                    return null;
                }

                item.Value = value;
            }

            return items;
        }

        public IXmlMasterKeyLoginResult ShowXmlMasteyKeyLogin()
        {
            string masterKey = ConsoleInput.ReadPassword("Master key: ");
            // Only the end of input cancels; an empty line is passed on as an empty master key.
            return new XmlMasterKeyLoginResult(masterKey == null, masterKey);
        }

        public DialogResult ShowYesNoCancelMessage(Image largeImage, string message, string yesText, string noText, string cancelText = null, string informativeText = null)
        {
            if (!string.IsNullOrEmpty(informativeText))
            {
                Console.Error.WriteLine(informativeText);
            }

            var labels = new List<string> { yesText, noText };
            if (!string.IsNullOrEmpty(cancelText))
            {
                labels.Add(cancelText);
            }

            // The last label is the default: Cancel when a cancel text is given, otherwise No.
            // Index 0 gives Yes, 1 gives No and 2 gives Cancel.
            int index = ConsoleInput.Choose(message, labels, labels.Count - 1, false);
            return index == 0 ? DialogResult.Yes : index == 1 ? DialogResult.No : DialogResult.Cancel;
        }

        public DialogResult ShowYesNoQuestionMessage(string message)
        {
            return ConsoleInput.Confirm(message, false) ? DialogResult.Yes : DialogResult.No;
        }

        public DialogResult ShowYesNoWarningMessage(string message)
        {
            return ConsoleInput.Confirm("Warning: " + message, false) ? DialogResult.Yes : DialogResult.No;
        }

        public string ShowZohoVaultTwoFactorAuthentification()
        {
            return ConsoleInput.ReadLine("Zoho Vault verification code: ");
        }

        public void Sleep(int milliseconds)
        {
            // A negative delay becomes zero, because Thread.Sleep reads -1 as an infinite wait.
            Thread.Sleep(Math.Max(0, milliseconds));
        }

        private static Connection ChooseConnection(string title, Connection[] connections, Connection selected)
        {
            if (connections == null || connections.Length == 0)
            {
                Console.Error.WriteLine("There is no entry to select.");
                return null;
            }

            // The selected entry's position is the default; when it is missing or not in the list,
            // the first entry is.
            int defaultIndex = selected == null ? 0 : Math.Max(0, Array.IndexOf(connections, selected));
            // Each entry is shown as its group path, for example "Prod\web01", or just its name
            // when it has no group.
            int index = ConsoleInput.Choose(title, connections.Select(c => string.IsNullOrEmpty(c.Group) ? (string)c.Name : $"{c.Group}\\{c.Name}").ToArray(), defaultIndex, true);
            return index < 0 ? null : connections[index];
        }

        /// <summary>
        /// Gives an action the progress window it expects, printing each step as a line instead of
        /// drawing a bar.
        /// </summary>
        private sealed class ConsoleProgressWindow : IWaitProgressWindow
        {
            private readonly string message;
            private readonly int maximum;

            public ConsoleProgressWindow(string message, int maximum)
            {
                this.message = message;
                this.maximum = maximum;
            }

            public void SetProgress(int value)
            {
                Console.Error.WriteLine($"{message} ({value}/{maximum})");
            }
        }

        /// <summary>
        /// Result holders below keep what the console question gave, so the callers read it as they
        /// would from a dialog.
        /// </summary>
        private sealed class BeforeConnectionPromptResult : IBeforeConnectionPromptResult
        {
            public BeforeConnectionPromptResult(bool canceled, string variable)
            {
                Canceled = canceled;
                Variable = variable;
            }

            public bool Canceled { get; }

            public string Variable { get; }
        }

        private sealed class SystemMessageResult : ISystemMessageResult
        {
            public SystemMessageResult(bool dontShowMessageAgain)
            {
                DontShowMessageAgain = dontShowMessageAgain;
            }

            public bool DontShowMessageAgain { get; }
        }

        private sealed class TwoFactorConfigurationResult : ITwoFactorConfigurationResult
        {
            public TwoFactorConfigurationResult(TwoFactorInfo info)
            {
                Info = info;
            }

            public TwoFactorInfo Info { get; }
        }

        private sealed class XmlMasterKeyLoginResult : IXmlMasterKeyLoginResult
        {
            public XmlMasterKeyLoginResult(bool canceled, string masterKey)
            {
                Canceled = canceled;
                MasterKey = masterKey;
            }

            public bool Canceled { get; }

            public string MasterKey { get; }
        }

        /// <summary>
        /// Settable because ShowSelectDisplayMonitor fills it in with an object initializer.
        /// </summary>
        private sealed class SelectDisplayMonitorResult : ISelectDisplayMonitorResult
        {
            public bool Canceled { get; set; }

            public DisplayMonitor SelectedMonitor { get; set; }
        }

        /// <summary>
        /// ShowUserLogin fills it field by field, setting Cancel either on its own or after the
        /// other fields.
        /// </summary>
        private sealed class UserLoginResult : IUserLoginResult
        {
            public bool Cancel { get; set; }

            public string Domain { get; set; }

            public string Password { get; set; }

            public string UserName { get; set; }
        }
    }
}
