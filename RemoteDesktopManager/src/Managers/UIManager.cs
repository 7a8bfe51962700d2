/*
 * Gives the rest of the application one static entry point to main window state and to messages,
 * confirmations, text input dialogs and wait-progress indicators, delegating to UIService.
 * MainFormCreated and MessageShown read and write UIService's values directly, so their state is
 * shared with any other code using UIService. A few members add logic. The error helpers funnel
 * into ShowErrorMessage, which picks a UIService overload by whether a window was given. The
 * detail-lines overload joins its lines with the platform newline, and the go-offline prompt turns
 * a dialog result into a bool.
 */
using System;
using Core.Windows;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Utils;
using IWindow = Core.IWindow;
using System.Windows.Forms;
using Core;
using Daldevel.RemoteDesktopManager.Themes;

namespace Daldevel.RemoteDesktopManager.Managers
{    internal static class UIManager
    {
        /// <summary>
        /// The null-conditional yields null when the main form has no TreeSource, but FrmMain
        /// itself is not checked, so a null main form throws here.
        /// </summary>
        internal static Client.ITreeList CurrentTreeView => UIService.FrmMain.TreeSource?.TreeView;

        internal static IMainForm FrmMain
        {
            get
            {
                return UIService.FrmMain;
            }
        }

        /// <summary>
        /// The setter writes straight through to UIService, so the flag is shared with every reader
        /// of UIService.MainFormCreated.
        /// </summary>
        internal static bool MainFormCreated { get { return UIService.MainFormCreated; } set
            {
                UIService.MainFormCreated = value;
            } }

        internal static bool MessageShown
        {
            get
            {
                return UIService.MessageShown;
            }

            set
            {
                UIService.MessageShown = value;
            }
        }

        internal static ViewMode ViewMode
        {
            get
            {
                return UIService.ViewMode;
            }
        }

        internal static void HideBackgroundWaitProgress()
        {
            UIService.HideBackgroundWaitProgress();
        }

        internal static void HideWaitProgress()
        {
            UIService.HideWaitProgress();
        }

        internal static void RefreshView()
        {
            UIService.RefreshView();
        }

        internal static bool RestoreApplication(IMainForm mainForm, bool forceMaximize)
        {
            return UIService.RestoreApplication(mainForm, forceMaximize);
        }

        internal static void ShowAsteriskMessage(string message, IWindow inWindow = null)
        {
            UIService.ShowAsteriskMessage(message, inWindow);
        }

        internal static DialogResult ShowCancellableWaitProgress(string message, Action action, Action cancelAction)
        {
            return UIService.ShowCancellableWaitProgress(message, action, cancelAction);
        }

        /// <summary>
        /// With only a message, C# picks this overload over the optional-parameter one, because it
        /// needs no default arguments filled in; it passes defaultYesButton false and leaves the
        /// icon to UIService.
        /// </summary>
        internal static bool ShowConfirmationMessage(string message)
        {
            return UIService.ShowConfirmationMessage(message, false);
        }

        internal static bool ShowConfirmationMessage(string message, bool defaultYesButton = false, MessageBoxIcon messageBoxIcon = MessageBoxIcon.Question)
        {
            return UIService.ShowConfirmationMessage(message, defaultYesButton, messageBoxIcon);
        }
        /// <summary>
        /// Adds nothing over ShowErrorMessage: it passes the same arguments and returns the same
        /// result.
        /// </summary>
        internal static bool ShowErrorDetailMessage(string message, string informativeText = null, IWindow inWindow = null)
        {
            return ShowErrorMessage(message, informativeText, inWindow);
        }
        /// <summary>
        /// Joins the details with Environment.NewLine into the informative text, so ("Failed", "a",
        /// "b") gives "a", a newline, then "b"; no window is passed, so the window-less UIService
        /// overload is used.
        /// </summary>
        internal static bool ShowErrorDetailMessage(string message, params string[] detailsPerLine)
        {
            return ShowErrorMessage(message, string.Join(Environment.NewLine, detailsPerLine), null);
        }
        /// <summary>
        /// When inWindow is null, calls the two-argument UIService overload instead of passing
        /// null, leaving the owner window choice to UIService.
        /// </summary>
        internal static bool ShowErrorMessage(string message, string informativeText = null, IWindow inWindow = null)
        {
            if (inWindow == null)
            {
                return UIService.ShowErrorMessage(message, informativeText);
            }
            else
            {
                return UIService.ShowErrorMessage(message, informativeText, inWindow);
            }
        }

        internal static bool ShowExpiredSubscriptionMessage()
        {
            return UIService.ShowExpiredSubscriptionMessage();
        }

        /// <summary>
        /// Returns true only when the dialog result is DialogResult.Yes; No, Cancel and every other
        /// result give false.
        /// </summary>
        internal static bool ShowGoOfflinePrompt(BaseConnectionDataSource connectionDataSource, Exception ex, string message, bool offlineModeAvailable = true, bool largeMode = false)
        {
            return UIService.ShowUnableToConnectToDataSource(connectionDataSource, ex, message, offlineModeAvailable, largeMode) == DialogResult.Yes;
        }

        internal static void ShowMessage(string message)
        {
            UIService.ShowMessage(message);
        }

        internal static string ShowTextFieldDialog(string title, string defaultValue = null, string label = null, IWindow window = null, bool hideCancelButton = false, string[] existingNames = null)
        {
            return UIService.ShowTextFieldDialog(title, defaultValue, label, window, hideCancelButton, existingNames);
        }

        internal static bool ShowOKCancelConfirmationMessage(string message)
        {
            return UIService.ShowOKCancelConfirmationMessage(message);
        }
        internal static void ShowValidationMessage(string message)
        {
            UIService.ShowValidationMessage(message);
        }

        internal static void ShowWaitProgress(string message)
        {
            UIService.ShowWaitProgress(message);
        }

        internal static void ShowWaitProgress(string message, int delay)
        {
            // The delay is passed unchanged; UIService sets its unit and effect.
            UIService.ShowWaitProgress(message, delay);
        }

        internal static void ShowWaitProgress(string message, WaitProgressMode progressMode)
        {
            UIService.ShowWaitProgress(message, progressMode);
        }
        internal static void ShowWarningMessage(string message)
        {
            UIService.ShowWarningMessage(message);
        }

        /// <summary>
        /// This overload gives no cancel caption and leaves it to UIService; the next overload
        /// passes one explicitly.
        /// </summary>
        internal static DialogResult ShowYesNoCancelMessage(Image largeImage, string message, string yesText, string noText)
        {
            return UIService.ShowYesNoCancelMessage(largeImage, message, yesText, noText);
        }
        internal static DialogResult ShowYesNoCancelMessage(Image largeImage, string message, string yesText, string noText, string cancelText)
        {
            return UIService.ShowYesNoCancelMessage(largeImage, message, yesText, noText, cancelText);
        }
        internal static DialogResult ShowYesNoQuestionMessage(string message)
        {
            return UIService.ShowYesNoQuestionMessage(message);
        }

        internal static DialogResult ShowYesNoWarningMessage(string message)
        {
            return UIService.ShowYesNoWarningMessage(message);
        }

        internal static void Sleep(int sleepTime)
        {
            // The pause is left to UIService instead of sleeping the thread here; sleepTime is
            // passed unchanged.
            UIService.Sleep(sleepTime);
        }
    }
}
