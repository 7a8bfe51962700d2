/*
 * Finds out whether a newer application version is published and shows the update page when one
 * is. The check reads a text feed over HTTP and picks the line for the web program. A newer
 * version that the user has not chosen to skip is stored in NewVersion. AfterCheckForUpdate then
 * applies licence and option rules and decides whether to show a message or the update view.
 * Checks run either inline or on a BackgroundWorker, and a static flag stops a second check from
 * starting while one is running.
 */
using Daldevel.RemoteDesktopManager.Kernel;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class UpdateManager
    {
        #region Members

        /// <summary>
        /// Set while CheckForUpdateInternal runs. A call that arrives meanwhile returns at once and
        /// leaves NewVersion untouched.
        /// </summary>
        private static bool checking;

        #endregion Members

        #region Properties

        /// <summary>
        /// Gets the new version.
        /// </summary>
        /// <value>The new version.</value>
        public static Version NewVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether a new version of the application was found.
        /// </summary>
        /// <value><c>true</c> if [new version found]; otherwise, <c>false</c>.</value>
        public static bool NewVersionFound
        {
            get { return NewVersion != null; }
        }

        #endregion Properties

        #region Methods

        public static void CheckForUpdate()
        {
            // Runs the check on the calling thread, then handles the result as an automatic,
            // silent check, so no up-to-date message is shown.
            CheckForUpdateInternal();
            AfterCheckForUpdate(true, true);
        }

        /// <summary>
        /// Checks for update.
        /// </summary>
        /// <param name="isAutoUpdate">if set to <c>true</c> [is automatic update].</param>
        public static void CheckForUpdateAsync(bool isAutoUpdate, bool silent)
        {
            BackgroundWorker bw = new BackgroundWorker();
            // The network check runs on a thread-pool thread. The completion handler runs
            // afterwards, on the synchronization context captured by RunWorkerAsync if there is
            // one, so the dialogs in AfterCheckForUpdate can use the UI.
            bw.DoWork += (sender, args) =>
            {
                CheckForUpdateInternal();
            };
            bw.RunWorkerCompleted += (sender, args) =>
            {
                AfterCheckForUpdate(isAutoUpdate, silent);
            };
            bw.RunWorkerAsync();
        }

        public static void ShowLatestVersionInfo()
        {
            // Reads the feed directly, so network errors reach the caller. It opens the regular,
            // non-beta page for the latest version even when that version is not newer.
            ShowNewVersionInfo(GetLatestVersion(), false);
        }

        public static Version GetLatestVersion()
        {
            string lookupString = string.Format(ApplicationManager.Descriptor.UpdateProgramVersion, "Web");

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(ApplicationManager.Descriptor.UpdateFeedUrl));
            request.KeepAlive = false;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                using (Stream stream = response.GetResponseStream())
                {
                    if (stream == null)
                        return null;

                    using (StreamReader sr = new StreamReader(stream))
                    {
                        // Lines are split on CRLF only. The first line whose start matches the
                        // prefix, ignoring case, is parsed; e.g. prefix P and line p5.2.0 give
                        // Version 5.2.0. A malformed remainder makes the Version constructor
                        // throw.
                        foreach (string version in sr.ReadToEnd().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (version.ToUpperInvariant().StartsWith(lookupString.ToUpperInvariant()))
                            {
                                return new Version(version.Substring(lookupString.Length));
                            }
                        }
                    }
                }
            }
            // Null when no line matches or the response has no stream.
            return null;
        }

        /// <summary>
        /// Afters the check for update.
        /// </summary>
        /// <param name="isAutoUpdate">if set to <c>true</c> [is automatic update].</param>
        private static void AfterCheckForUpdate(bool isAutoUpdate, bool silent)
        {
            if (isAutoUpdate)
            {
                // Every automatic check clears the force flag, whatever it finds.
                OptionManager.Options.ForceUpdate = false;
                // Check for upgrade availability
                if (NewVersionFound && !RegistrationManager.CanUpdateApplication())
                {
                    // Declining the prompt about the expired upgrade period turns off startup
                    // checks and ends without showing the update.
                    if (!UIService.ShowConfirmationMessage(Properties.MsgResources.AnUpdateWasFoundBuYourFreeUpgradePeriodIsExpiredDo))
                    {
                        OptionManager.Options.CheckForUpdateAtStartup = false;
                        return;
                    }
                }
            }

            if (!NewVersionFound)
            {
                if(!silent)
                    UIService.ShowMessage(Properties.MsgResources.VersionIsUpToDate);
                return;
            }
            // The beta change history is chosen when the beta option is on, the registration is a
            // beta one, or beta-only updates are selected.
            bool includeBeta = OptionManager.Options.CheckForUpdateIncludeBeta || RegistrationManager.IsBeta || OptionManager.Options.CheckForUpdateType == AutoUpdateType.BetaOnly;

            ShowNewVersionInfo(NewVersion, includeBeta);
        }

        private static void CheckForUpdateInternal()
        {
            if (checking)
                return;

            checking = true;
            try
            {
                // Cleared first so that a failed check leaves NewVersion null and reads as no
                // update. Its exception is logged at debug level and swallowed.
                NewVersion = null;
                    NewVersion = DoCheckForUpdate();
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex);
            }
            finally
            { 
                checking = false;
            }
        }

        private static Version DoCheckForUpdate()
        {
            Version updateVersion = GetLatestVersion();
            bool isUpdateVersionMoreRecent = IsUpdateVersionMoreRecent(new Version(SystemService.AssemblyVersion), updateVersion);
            if (updateVersion != null && isUpdateVersionMoreRecent)
            {
                if (updateVersion.ToString() != OptionManager.Options.CheckForUpdateVersionToSkip)
                {
                    return updateVersion;
                }
            }
            return null;
        }

        private static bool IsUpdateVersionMoreRecent(Version currentVersion, Version updateVersion)
        {
            // Versions are compared component by component; e.g. 5.1.9 is less than 5.2.0.
            return (currentVersion < updateVersion);
        }

        /// <summary>
        /// Shows the new version info.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <param name="includeBeta">if set to <c>true</c> [include beta].</param>
        /// <param name="autoOpen">if set to <c>true</c> [auto open].</param>
        private static void ShowNewVersionInfo(Version version, bool includeBeta = false, bool autoOpen = true)
        {
            string webUrl = includeBeta ? ApplicationManager.Descriptor.ChangeHistoryUpdateBetaUrl : ApplicationManager.Descriptor.ChangeHistoryUpdateUrl;

            EmbeddedViewService.OpenUpdateAvailable(version, webUrl, includeBeta, autoOpen);
        }

        #endregion Methods
    }
}
