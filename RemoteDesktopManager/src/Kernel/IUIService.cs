/*
 * Declares the prompts, pickers, wait windows and main-window flags the business layer calls on,
 * as one interface. Answers come back as bool, DialogResult, int, string, an entry, or a result
 * interface such as IBeforeConnectionPromptResult that carries the user's choices. Several members
 * are overloads that differ only by a delay, a mode, a callback, a target window or a thread flag.
 * The flags are plain get and set properties, so their state lives in the implementation between
 * calls.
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
    /// What the business layer asks of the user interface: messages, questions, pickers, wait
    /// progress and the state of the main window. The program registers one implementation;
    /// UIService hands every call on to it.
    /// </summary>
    public interface IUIService
    {
        bool DisablePromptGoOffline { get; set; }
        IMainForm FrmMain { get; }
        bool MainFormCreated { get; set; }
        bool MainFormReady { get; set; }
        bool MessageShown { get; set; }
        ViewMode ViewMode { get; }

        void CheckRegistration();
        bool ConfigureGoogleAuthenticator(TwoFactorInfo twoFactorInfo, bool isReconfiguration);
        void ExitApplication();
        /// <summary>
        /// securityResult is typed object, so whatever security result the caller holds can be
        /// passed in.
        /// </summary>
        string GetAccessDeniedMessage(object securityResult, bool includeRequiredRights);
        void HideBackgroundWaitProgress();
        void HideWaitProgress();
        void LockUI();
        bool PromptBeforeConnectionMessage(ConnectionEvents events);
        /// <summary>
        /// Unlike the bool form above, the answer here carries Canceled and the Variable the user
        /// entered.
        /// </summary>
        IBeforeConnectionPromptResult PromptBeforeConnectionMessageWithVariable(ConnectionEvents events, EventMessagePromptMode promptMode);
        void RefreshView();
        bool RestoreApplication(IMainForm mainForm, bool forceMaximize);
        /// <summary>
        /// None of the nine parameters is optional, so each caller states every allow and show
        /// flag.
        /// </summary>
        Connection SelectCredential(string title, Connection[] credentials, Connection selected, bool allowNone, bool allowPrivateVault, bool allowMultiple, bool showDataSourceCredentials, bool showPrivateVaultCredentials, bool allowCancel);
        BaseConnectionDataSource SelectDataSource();
        void SelectImportSessionList(RDMImport rdmImport);
        int ShowActionsMessageWithInformativeText(Image largeImage, string message, string informativeText, string[] actions);
        void ShowAsteriskMessage(string message, global::Core.IWindow inWindow = null);
        void ShowBatchActionResults(BatchActionResults batchActionResults);
        /// <summary>
        /// Takes both the work and the action to run on cancel, and returns the dialog's
        /// DialogResult.
        /// </summary>
        DialogResult ShowCancellableWaitProgress(string message, Action action, Action cancelAction);
        bool ShowConfirmationMessage(string message, bool defaultYesButton = false, MessageBoxIcon messageBoxIcon = MessageBoxIcon.Question);
        bool ShowConnectionAlreadyOpenedConfirmation(Connection connection, string username, string localUsername, string connectionUsername, string machineName, string startDateTime, string prompt, string connectionName);
        DuplicateAction ShowDuplicateActionMessage(string message, bool multipleEntries);
        /// <summary>
        /// A call with only a message binds to this overload, since the bool one below requires
        /// sendReport.
        /// </summary>
        bool ShowErrorMessage(string message, string informativeText = null, global::Core.IWindow inWindow = null);
        bool ShowErrorMessage(string message, bool sendReport);
        bool ShowExpiredSubscriptionMessage();
        /// <summary>
        /// choices is a params array, so callers can list the choices inline; the answer is an int.
        /// </summary>
        int ShowGenericCommandLinkPrompt(Image largeImage, string message, params string[] choices);
        /// <summary>
        /// OtpHelper.Generate calls this for entries whose OTP settings need a prompt, and reads a
        /// null or empty answer as UserCancelled.
        /// </summary>
        string ShowLoginPassword(string title);
        void ShowMessage(string message);
        bool ShowOKCancelConfirmationMessage(string message);
        DialogResult ShowOKCancelWarningMessage(string message);
        /// <summary>
        /// The chosen paths reach callback as a string array instead of a return value; filter is
        /// one string, such as FilterConsts.CFG_FILTER.
        /// </summary>
        void ShowOpenPanel(string filter, bool allowMultiple, Action<string[]> callback, bool canChooseFiles, bool resolvesAliases);
        void ShowPackDataSource();
        DialogResult ShowQuestionMessage(string message, string yesText, string noText);
        void ShowRequiredInstall(string message, string url, Image largeImage);
        DialogResult ShowSchemaError(Exception exception);
        DialogResult ShowUnableToConnectToDataSource(BaseConnectionDataSource connectionDataSource, Exception exception, string message, bool offlineModeAvailable, bool largeMode);
        ISelectDisplayMonitorResult ShowSelectDisplayMonitor(string title, string label, DisplayMonitor defaultMonitor, DisplayMonitor[] excludedMonitors);
        Connection ShowSelectEntry(Connection[] connections, bool allowMultiple, string title);
        string ShowSelectFromAlternateHostList(string[] hosts);
        /// <summary>
        /// The result's DontShowMessageAgain carries the user's choice about seeing the message
        /// again.
        /// </summary>
        ISystemMessageResult ShowSystemMessage(string systemMessage);
        /// <summary>
        /// Only title is required; existingNames and window default to null, hideCancelButton to
        /// false.
        /// </summary>
        string ShowTextFieldDialog(string title, string defaultValue = null, string label = null, global::Core.IWindow window = null, bool hideCancelButton = false, string[] existingNames = null);
        /// <summary>
        /// securityManager is typed object; the result's Info holds the configured TwoFactorInfo.
        /// </summary>
        ITwoFactorConfigurationResult ShowTwoFactorConfiguration(object securityManager, TwoFactorAuthenticationType authenticationType);
        IUserLoginResult ShowUserLogin(string userName, string domain, string password);
        /// <summary>
        /// Returns an int, not a DialogResult, for the certificate answer.
        /// </summary>
        int ShowValidateCertificate(X509Certificate2 certificate, X509Chain chain);
        void ShowValidationMessage(string message);
        DialogResult ShowVPNAutocloseConfirmation(Connection vpnConnection);
        void ShowWaitingForPortKnock();
        void ShowWaitingForVPN(int waitSeconds, string customMessage);
        void ShowWaitProgress(string message);
        void ShowWaitProgress(string message, int delay);
        void ShowWaitProgress(string message, WaitProgressMode progressMode);
        /// <summary>
        /// onFinished defaults to null, so a caller may pass only the work.
        /// </summary>
        void ShowWaitProgress(string message, Action action, Action onFinished = null);
        /// <summary>
        /// action receives an IWaitProgressWindow and reports its step through SetProgress.
        /// </summary>
        void ShowWaitProgress(string message, int maximum, Action<IWaitProgressWindow> action);
        void ShowWarningMessage(string message);
        void ShowWarningMessage(string message, bool inMainThread);
        WebCustomAutoFillHtmlItem[] ShowWebCustomAutoFillPrompt(WebCustomAutoFillHtmlItem[] items);
        /// <summary>
        /// The result carries Canceled and the MasterKey that was entered.
        /// </summary>
        IXmlMasterKeyLoginResult ShowXmlMasteyKeyLogin();
        DialogResult ShowYesNoCancelMessage(Image largeImage, string message, string yesText, string noText, string cancelText = null, string informativeText = null);
        DialogResult ShowYesNoQuestionMessage(string message);
        DialogResult ShowYesNoWarningMessage(string message);
        string ShowZohoVaultTwoFactorAuthentification();
        void Sleep(int milliseconds);
    }
}
