/*
 * Forwards the program's dialogs, prompts, wait indicators and main-window state to the IUIService
 * implementation held by ServiceRegistry, adding no logic of its own. Every property access and
 * method call fetches the implementation afresh through ServiceRegistry.Get. An implementation
 * must therefore be registered before the first use, and a later registration redirects all
 * following calls. The registry lock covers only the lookup, so the facade does not serialize
 * calls into the implementation. Results, including DialogResult values and prompt result objects,
 * come back unchanged.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Static entry to the registered user interface (IUIService): every member hands on to it.
    /// </summary>
    public static class UIService
    {
        /// <summary>
        /// Resolved on every access rather than cached. ServiceRegistry.Get throws
        /// InvalidOperationException naming IUIService when nothing is registered, so even a
        /// property read fails that way before registration.
        /// </summary>
        private static IUIService Service => ServiceRegistry.Get<IUIService>();

        /// <summary>
        /// Each setter resolves the service and assigns there, so these flags live in the
        /// implementation, not in this class. A compound update such as MessageShown =
        /// !MessageShown performs two lookups, one for the read and one for the write.
        /// </summary>
        public static bool DisablePromptGoOffline { get => Service.DisablePromptGoOffline; set => Service.DisablePromptGoOffline = value; }
        /// <summary>
        /// FrmMain and ViewMode have only getters, so this facade offers no way to change them.
        /// </summary>
        public static IMainForm FrmMain { get => Service.FrmMain; }
        public static bool MainFormCreated { get => Service.MainFormCreated; set => Service.MainFormCreated = value; }
        public static bool MainFormReady { get => Service.MainFormReady; set => Service.MainFormReady = value; }
        public static bool MessageShown { get => Service.MessageShown; set => Service.MessageShown = value; }
        public static ViewMode ViewMode { get => Service.ViewMode; }

        public static void CheckRegistration()
        {
            Service.CheckRegistration();
        }

        public static bool ConfigureGoogleAuthenticator(TwoFactorInfo twoFactorInfo, bool isReconfiguration)
        {
            return Service.ConfigureGoogleAuthenticator(twoFactorInfo, isReconfiguration);
        }

        public static void ExitApplication()
        {
            Service.ExitApplication();
        }

        public static string GetAccessDeniedMessage(object securityResult, bool includeRequiredRights)
        {
            return Service.GetAccessDeniedMessage(securityResult, includeRequiredRights);
        }

        public static void HideBackgroundWaitProgress()
        {
            Service.HideBackgroundWaitProgress();
        }

        public static void HideWaitProgress()
        {
            Service.HideWaitProgress();
        }

        public static void LockUI()
        {
            Service.LockUI();
        }

        public static bool PromptBeforeConnectionMessage(ConnectionEvents events)
        {
            return Service.PromptBeforeConnectionMessage(events);
        }

        public static IBeforeConnectionPromptResult PromptBeforeConnectionMessageWithVariable(ConnectionEvents events, EventMessagePromptMode promptMode)
        {
            return Service.PromptBeforeConnectionMessageWithVariable(events, promptMode);
        }

        public static void RefreshView()
        {
            Service.RefreshView();
        }

        public static bool RestoreApplication(IMainForm mainForm, bool forceMaximize)
        {
            return Service.RestoreApplication(mainForm, forceMaximize);
        }

        /// <summary>
        /// All nine arguments pass through in the same order, and several are adjacent bools, so a
        /// swapped argument still compiles; named arguments at call sites keep them apart.
        /// </summary>
        public static Connection SelectCredential(string title, Connection[] credentials, Connection selected, bool allowNone, bool allowPrivateVault, bool allowMultiple, bool showDataSourceCredentials, bool showPrivateVaultCredentials, bool allowCancel)
        {
            return Service.SelectCredential(title, credentials, selected, allowNone, allowPrivateVault, allowMultiple, showDataSourceCredentials, showPrivateVaultCredentials, allowCancel);
        }

        public static BaseConnectionDataSource SelectDataSource()
        {
            return Service.SelectDataSource();
        }

        public static void SelectImportSessionList(RDMImport rdmImport)
        {
            Service.SelectImportSessionList(rdmImport);
        }

        public static int ShowActionsMessageWithInformativeText(Image largeImage, string message, string informativeText, string[] actions)
        {
            return Service.ShowActionsMessageWithInformativeText(largeImage, message, informativeText, actions);
        }

        /// <summary>
        /// global:: makes Core resolve from the root namespace, so no Core namespace nested under
        /// the enclosing namespaces can capture the name. When inWindow is omitted, the service
        /// receives null.
        /// </summary>
        public static void ShowAsteriskMessage(string message, global::Core.IWindow inWindow = null)
        {
            Service.ShowAsteriskMessage(message, inWindow);
        }

        public static void ShowBatchActionResults(BatchActionResults batchActionResults)
        {
            Service.ShowBatchActionResults(batchActionResults);
        }

        /// <summary>
        /// action and cancelAction are handed on as delegates and are not invoked here; when and on
        /// which thread they run is up to the implementation.
        /// </summary>
        public static DialogResult ShowCancellableWaitProgress(string message, Action action, Action cancelAction)
        {
            return Service.ShowCancellableWaitProgress(message, action, cancelAction);
        }

        /// <summary>
        /// When callers omit the last two arguments, the service receives false and
        /// MessageBoxIcon.Question, the defaults written here.
        /// </summary>
        public static bool ShowConfirmationMessage(string message, bool defaultYesButton = false, MessageBoxIcon messageBoxIcon = MessageBoxIcon.Question)
        {
            return Service.ShowConfirmationMessage(message, defaultYesButton, messageBoxIcon);
        }

        public static bool ShowConnectionAlreadyOpenedConfirmation(Connection connection, string username, string localUsername, string connectionUsername, string machineName, string startDateTime, string prompt, string connectionName)
        {
            return Service.ShowConnectionAlreadyOpenedConfirmation(connection, username, localUsername, connectionUsername, machineName, startDateTime, prompt, connectionName);
        }

        public static DuplicateAction ShowDuplicateActionMessage(string message, bool multipleEntries)
        {
            return Service.ShowDuplicateActionMessage(message, multipleEntries);
        }

        /// <summary>
        /// With two arguments, a bool second argument selects the sendReport overload below, while
        /// a string or null selects this one. ShowErrorMessage(msg, null) cannot bind to bool, so
        /// null means no informative text.
        /// </summary>
        public static bool ShowErrorMessage(string message, string informativeText = null, global::Core.IWindow inWindow = null)
        {
            return Service.ShowErrorMessage(message, informativeText, inWindow);
        }

        public static bool ShowErrorMessage(string message, bool sendReport)
        {
            return Service.ShowErrorMessage(message, sendReport);
        }

        public static bool ShowExpiredSubscriptionMessage()
        {
            return Service.ShowExpiredSubscriptionMessage();
        }

        /// <summary>
        /// params lets callers list choices inline. ShowGenericCommandLinkPrompt(img, msg, "A",
        /// "B") passes a two-element array, and with no choices an empty array, not null, reaches
        /// the service.
        /// </summary>
        public static int ShowGenericCommandLinkPrompt(Image largeImage, string message, params string[] choices)
        {
            return Service.ShowGenericCommandLinkPrompt(largeImage, message, choices);
        }

        public static string ShowLoginPassword(string title)
        {
            return Service.ShowLoginPassword(title);
        }

        public static void ShowMessage(string message)
        {
            Service.ShowMessage(message);
        }

        public static bool ShowOKCancelConfirmationMessage(string message)
        {
            return Service.ShowOKCancelConfirmationMessage(message);
        }

        public static DialogResult ShowOKCancelWarningMessage(string message)
        {
            return Service.ShowOKCancelWarningMessage(message);
        }

        /// <summary>
        /// The chosen paths come back through callback rather than a return value, so this method
        /// returns when the service call returns, which need not be when the user has chosen.
        /// </summary>
        public static void ShowOpenPanel(string filter, bool allowMultiple, Action<string[]> callback, bool canChooseFiles, bool resolvesAliases)
        {
            Service.ShowOpenPanel(filter, allowMultiple, callback, canChooseFiles, resolvesAliases);
        }

        public static void ShowPackDataSource()
        {
            Service.ShowPackDataSource();
        }

        public static DialogResult ShowQuestionMessage(string message, string yesText, string noText)
        {
            return Service.ShowQuestionMessage(message, yesText, noText);
        }

        public static void ShowRequiredInstall(string message, string url, Image largeImage)
        {
            Service.ShowRequiredInstall(message, url, largeImage);
        }

        public static DialogResult ShowSchemaError(Exception exception)
        {
            return Service.ShowSchemaError(exception);
        }

        public static DialogResult ShowUnableToConnectToDataSource(BaseConnectionDataSource connectionDataSource, Exception exception, string message, bool offlineModeAvailable, bool largeMode)
        {
            return Service.ShowUnableToConnectToDataSource(connectionDataSource, exception, message, offlineModeAvailable, largeMode);
        }

        public static ISelectDisplayMonitorResult ShowSelectDisplayMonitor(string title, string label, DisplayMonitor defaultMonitor, DisplayMonitor[] excludedMonitors)
        {
            return Service.ShowSelectDisplayMonitor(title, label, defaultMonitor, excludedMonitors);
        }

        public static Connection ShowSelectEntry(Connection[] connections, bool allowMultiple, string title)
        {
            return Service.ShowSelectEntry(connections, allowMultiple, title);
        }

        public static string ShowSelectFromAlternateHostList(string[] hosts)
        {
            return Service.ShowSelectFromAlternateHostList(hosts);
        }

        public static ISystemMessageResult ShowSystemMessage(string systemMessage)
        {
            return Service.ShowSystemMessage(systemMessage);
        }

        /// <summary>
        /// All five optional parameters default to null or false here. A caller who sets only
        /// hideCancelButton must name it, because C# cannot skip positional arguments.
        /// </summary>
        public static string ShowTextFieldDialog(string title, string defaultValue = null, string label = null, global::Core.IWindow window = null, bool hideCancelButton = false, string[] existingNames = null)
        {
            return Service.ShowTextFieldDialog(title, defaultValue, label, window, hideCancelButton, existingNames);
        }

        public static ITwoFactorConfigurationResult ShowTwoFactorConfiguration(object securityManager, TwoFactorAuthenticationType authenticationType)
        {
            return Service.ShowTwoFactorConfiguration(securityManager, authenticationType);
        }

        public static IUserLoginResult ShowUserLogin(string userName, string domain, string password)
        {
            return Service.ShowUserLogin(userName, domain, password);
        }

        public static int ShowValidateCertificate(X509Certificate2 certificate, X509Chain chain)
        {
            return Service.ShowValidateCertificate(certificate, chain);
        }

        public static void ShowValidationMessage(string message)
        {
            Service.ShowValidationMessage(message);
        }

        public static DialogResult ShowVPNAutocloseConfirmation(Connection vpnConnection)
        {
            return Service.ShowVPNAutocloseConfirmation(vpnConnection);
        }

        public static void ShowWaitingForPortKnock()
        {
            Service.ShowWaitingForPortKnock();
        }

        public static void ShowWaitingForVPN(int waitSeconds, string customMessage)
        {
            Service.ShowWaitingForVPN(waitSeconds, customMessage);
        }

        /// <summary>
        /// The five ShowWaitProgress overloads are chosen by the type of the second argument.
        /// ShowWaitProgress(msg, 0) binds to the int delay overload below, because int is an exact
        /// match even though a literal 0 also converts to WaitProgressMode.
        /// </summary>
        public static void ShowWaitProgress(string message)
        {
            Service.ShowWaitProgress(message);
        }

        public static void ShowWaitProgress(string message, int delay)
        {
            Service.ShowWaitProgress(message, delay);
        }

        /// <summary>
        /// A WaitProgressMode value or variable lands here; only a constant zero is drawn to the
        /// int overload instead.
        /// </summary>
        public static void ShowWaitProgress(string message, WaitProgressMode progressMode)
        {
            Service.ShowWaitProgress(message, progressMode);
        }

        /// <summary>
        /// A parameterless lambda selects this overload. An int followed by a one-argument lambda
        /// selects the maximum overload below, which hands its action an IWaitProgressWindow.
        /// </summary>
        public static void ShowWaitProgress(string message, Action action, Action onFinished = null)
        {
            Service.ShowWaitProgress(message, action, onFinished);
        }

        public static void ShowWaitProgress(string message, int maximum, Action<IWaitProgressWindow> action)
        {
            Service.ShowWaitProgress(message, maximum, action);
        }

        public static void ShowWarningMessage(string message)
        {
            Service.ShowWarningMessage(message);
        }

        /// <summary>
        /// The one-argument overload above forwards to the service's own one-argument method, not
        /// to this one with a fixed flag, so how the two differ in thread handling is decided by
        /// the implementation.
        /// </summary>
        public static void ShowWarningMessage(string message, bool inMainThread)
        {
            Service.ShowWarningMessage(message, inMainThread);
        }

        public static WebCustomAutoFillHtmlItem[] ShowWebCustomAutoFillPrompt(WebCustomAutoFillHtmlItem[] items)
        {
            return Service.ShowWebCustomAutoFillPrompt(items);
        }

        public static IXmlMasterKeyLoginResult ShowXmlMasteyKeyLogin()
        {
            return Service.ShowXmlMasteyKeyLogin();
        }

        /// <summary>
        /// Only cancelText and informativeText are optional, and they default to null; the image,
        /// the message and the yes and no texts are always required.
        /// </summary>
        public static DialogResult ShowYesNoCancelMessage(Image largeImage, string message, string yesText, string noText, string cancelText = null, string informativeText = null)
        {
            return Service.ShowYesNoCancelMessage(largeImage, message, yesText, noText, cancelText, informativeText);
        }

        public static DialogResult ShowYesNoQuestionMessage(string message)
        {
            return Service.ShowYesNoQuestionMessage(message);
        }

        public static DialogResult ShowYesNoWarningMessage(string message)
        {
            return Service.ShowYesNoWarningMessage(message);
        }

        public static string ShowZohoVaultTwoFactorAuthentification()
        {
            return Service.ShowZohoVaultTwoFactorAuthentification();
        }

        /// <summary>
        /// The wait is forwarded unchanged, and milliseconds is not checked here, so zero or
        /// negative values reach the implementation as given.
        /// </summary>
        public static void Sleep(int milliseconds)
        {
            Service.Sleep(milliseconds);
        }
    }
}

