/*
 * Exposes a catalogue of named icons as static read-only properties, each of which hands a fixed
 * string key to one of three size-specific lookups. GetLargeImage and GetSmallImage receive the
 * key plus null as a second argument, and GetMediumImage receives the key alone. No field is read
 * or written in this part, and no getter does anything but forward its key, so every read repeats
 * the lookup and any caching must happen inside those lookups. The key is usually the property
 * name minus its size suffix, but several properties share keys or use keys unlike their names, so
 * the name alone does not say which image comes back. Properties are sorted by full name, ignoring
 * letter case.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ImageResources
    {
        /// <summary>
        /// Only the Large size of the "DashboardAutofill" key is exposed in this part; no Small
        /// property for it is declared here.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardAutofillLarge
        {
            // The property keeps nothing between reads: each access calls GetLargeImage afresh,
            // and whether two reads yield the same Image instance is decided by that method, not
            // here.
            get
            {
                // Null is the second argument in this getter and in every Large and Small getter
                // of this part; what that parameter selects is settled inside GetLargeImage, so a
                // non-null value here would make this the only getter to differ.
                return GetLargeImage("DashboardAutofill", null);
            }
        }

        /// <summary>
        /// Large and Small forms of one key are two separate properties that repeat the identical
        /// string, so the key appears twice and both copies must be kept in step.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardAzureConsoleLarge
        {
            get
            {
                // The key passed is the property name with the trailing "Large" removed, which is
                // the rule for most properties in this class.
                return GetLargeImage("DashboardAzureConsole", null);
            }
        }

        /// <summary>
        /// Same key as the property above, sent to GetSmallImage instead of GetLargeImage; if the
        /// key is renamed in one getter and not the other, the two sizes of this icon stop
        /// requesting the same image.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardAzureConsoleSmall
        {
            get
            {
                return GetSmallImage("DashboardAzureConsole", null);
            }
        }

        /// <summary>
        /// Another key offered only in Large size within this part, so a caller asking for its
        /// Small size has no matching property to use here.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardAzureKeyVaultLarge
        {
            get
            {
                return GetLargeImage("DashboardAzureKeyVault", null);
            }
        }

        /// <summary>
        /// This bare key is a prefix of several longer keys nearby, but each property passes its
        /// complete string, so no prefix matching or fallback from a longer key to this one happens
        /// in this code.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardAzureLarge
        {
            get
            {
                // The string holds only the prefix and the icon's own name; the size is chosen by
                // which method is called, never by text inside the key.
                return GetLargeImage("DashboardAzure", null);
            }
        }

        /// <summary>
        /// Key and property name agree letter for letter, including the upper-case abbreviation, so
        /// searching the file for the key also finds the property.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardAzureMFALarge
        {
            get
            {
                return GetLargeImage("DashboardAzureMFA", null);
            }
        }

        /// <summary>
        /// Small counterpart of the property above; like every Small getter here it passes the same
        /// two arguments as its Large twin and differs only in the method called.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardAzureMFASmall
        {
            get
            {
                return GetSmallImage("DashboardAzureMFA", null);
            }
        }

        /// <summary>
        /// This Small form sits after the longer keys' entries because sorting is on the whole
        /// property name, suffix included.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardAzureSmall
        {
            get
            {
                return GetSmallImage("DashboardAzure", null);
            }
        }

        /// <summary>
        /// Both sizes of this key are declared, in Large-then-Small order, which is the usual shape
        /// for a key in this class.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardAzureTableStorageLarge
        {
            get
            {
                return GetLargeImage("DashboardAzureTableStorage", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardAzureTableStorageSmall
        {
            get
            {
                return GetSmallImage("DashboardAzureTableStorage", null);
            }
        }

        /// <summary>
        /// Every property in this part is declared as Daldevel.Drawing.Image, written with its full
        /// namespace, so no using directive is needed.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBackgroundServicesLarge
        {
            get
            {
                return GetLargeImage("DashboardBackgroundServices", null);
            }
        }

        /// <summary>
        /// Returns exactly what GetSmallImage gives for this key; a null from the lookup, if it can
        /// occur, would pass straight to the caller, since nothing here checks the result.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBackgroundServicesSmall
        {
            get
            {
                return GetSmallImage("DashboardBackgroundServices", null);
            }
        }

        /// <summary>
        /// "DashboardBackup" and "DashboardBackupOff" are distinct keys; the off-state icon is not
        /// built from the plain one in this code but requested by its own name.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBackupLarge
        {
            get
            {
                return GetLargeImage("DashboardBackup", null);
            }
        }

        /// <summary>
        /// Large form of the off-state key, placed before the plain Small form because
        /// "BackupOffLarge" sorts ahead of "BackupSmall".
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBackupOffLarge
        {
            get
            {
                return GetLargeImage("DashboardBackupOff", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardBackupOffSmall
        {
            get
            {
                return GetSmallImage("DashboardBackupOff", null);
            }
        }

        /// <summary>
        /// The plain Small form follows the off-state pair: at the letter after "Backup", "O" of
        /// "Off" comes before "S" of "Small", so "BackupOffSmall" sorts first.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBackupSmall
        {
            get
            {
                return GetSmallImage("DashboardBackup", null);
            }
        }

        /// <summary>
        /// Large form of the backward key; its Small twin follows directly because no longer key
        /// shares this prefix.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBackwardLarge
        {
            get
            {
                return GetLargeImage("DashboardBackward", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardBackwardSmall
        {
            get
            {
                return GetSmallImage("DashboardBackward", null);
            }
        }

        /// <summary>
        /// This pair does not build its key from its own name: both sizes request
        /// "DashboardCheckIn", the same key as DashboardCheckInLarge and DashboardCheckInSmall
        /// further down, so the two pairs show one icon.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBeyondTrustPasswordSafeConsoleCheckInRequestLarge
        {
            get
            {
                // Editing this string detaches this pair from the check-in icon without affecting
                // the DashboardCheckIn properties, which hold their own copy of the key.
                return GetLargeImage("DashboardCheckIn", null);
            }
        }

        /// <summary>
        /// Small form of the same shared key; it and its Large sibling must be changed together to
        /// keep this pair pointing at one image.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBeyondTrustPasswordSafeConsoleCheckInRequestSmall
        {
            get
            {
                return GetSmallImage("DashboardCheckIn", null);
            }
        }

        /// <summary>
        /// The open-directly and open-through-proxy entries below use two unrelated keys, each
        /// spelled in full, so neither falls back to the other in this code.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBeyondTrustPasswordSafeConsoleOpenDirectlyLarge
        {
            get
            {
                return GetLargeImage("DashboardBeyondTrustPasswordSafeConsoleOpenDirectly", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardBeyondTrustPasswordSafeConsoleOpenDirectlySmall
        {
            get
            {
                return GetSmallImage("DashboardBeyondTrustPasswordSafeConsoleOpenDirectly", null);
            }
        }

        /// <summary>
        /// Large form of the through-proxy key; its property name and key match exactly apart from
        /// the size suffix.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBeyondTrustPasswordSafeConsoleOpenThroughProxyLarge
        {
            get
            {
                return GetLargeImage("DashboardBeyondTrustPasswordSafeConsoleOpenThroughProxy", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardBeyondTrustPasswordSafeConsoleOpenThroughProxySmall
        {
            get
            {
                return GetSmallImage("DashboardBeyondTrustPasswordSafeConsoleOpenThroughProxy", null);
            }
        }

        /// <summary>
        /// Both sizes follow the plain name-to-key rule; nothing in these getters depends on the
        /// platform or on state other than the key.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBitwardenLarge
        {
            get
            {
                return GetLargeImage("DashboardBitwarden", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardBitwardenSmall
        {
            get
            {
                return GetSmallImage("DashboardBitwarden", null);
            }
        }

        /// <summary>
        /// Large form of the blog key; the pair is defined just like the generic ones around it.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBlogLarge
        {
            get
            {
                return GetLargeImage("DashboardBlog", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardBlogSmall
        {
            get
            {
                return GetSmallImage("DashboardBlog", null);
            }
        }

        /// <summary>
        /// "BookmarkAdd" precedes the plain bookmark pair because sorting compares whole names:
        /// after "Bookmark", "A" of "Add" comes before "L" of "Large".
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBookmarkAddLarge
        {
            get
            {
                return GetLargeImage("DashboardBookmarkAdd", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardBookmarkAddSmall
        {
            get
            {
                return GetSmallImage("DashboardBookmarkAdd", null);
            }
        }

        /// <summary>
        /// The plain bookmark key is separate from "DashboardBookmarkAdd"; the add variant is not
        /// made by combining this image with anything here.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBookmarkLarge
        {
            get
            {
                return GetLargeImage("DashboardBookmark", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardBookmarkSmall
        {
            get
            {
                return GetSmallImage("DashboardBookmark", null);
            }
        }

        /// <summary>
        /// Large and Small forms of this key sit side by side and pass the same string.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBoxNetLarge
        {
            get
            {
                return GetLargeImage("DashboardBoxNet", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardBoxNetSmall
        {
            get
            {
                return GetSmallImage("DashboardBoxNet", null);
            }
        }

        /// <summary>
        /// Broadcast-command pair: the key matches the property name apart from the size suffix.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardBroadcastCommandLarge
        {
            get
            {
                return GetLargeImage("DashboardBroadcastCommand", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardBroadcastCommandSmall
        {
            get
            {
                return GetSmallImage("DashboardBroadcastCommand", null);
            }
        }

        /// <summary>
        /// Large form of the cancel key; a different icon from "DashboardCross" and
        /// "DashboardClose", which have their own entries below.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCancelLarge
        {
            get
            {
                return GetLargeImage("DashboardCancel", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCancelSmall
        {
            get
            {
                return GetSmallImage("DashboardCancel", null);
            }
        }

        /// <summary>
        /// Category pair, with the name-to-key rule applied unchanged.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCategoryLarge
        {
            get
            {
                return GetLargeImage("DashboardCategory", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCategorySmall
        {
            get
            {
                return GetSmallImage("DashboardCategory", null);
            }
        }

        /// <summary>
        /// Another key exposed only in Large size in this part; the next property moves on to a
        /// different key.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCentrifyLarge
        {
            get
            {
                return GetLargeImage("DashboardCentrify", null);
            }
        }

        /// <summary>
        /// Certificate pair: the two getters differ only in the lookup method they call.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCertificateLarge
        {
            get
            {
                return GetLargeImage("DashboardCertificate", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCertificateSmall
        {
            get
            {
                return GetSmallImage("DashboardCertificate", null);
            }
        }

        /// <summary>
        /// Change-history pair, distinct from the three clean-up history keys further down.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardChangeHistoryLarge
        {
            get
            {
                return GetLargeImage("DashboardChangeHistory", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardChangeHistorySmall
        {
            get
            {
                return GetSmallImage("DashboardChangeHistory", null);
            }
        }

        /// <summary>
        /// Here the key is "DashboardSession", not "DashboardChangeMonitor", so this property
        /// returns whatever the lookup gives for the session key, and any change to that image
        /// changes this icon as well.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardChangeMonitorLarge
        {
            get
            {
                return GetLargeImage("DashboardSession", null);
            }
        }

        /// <summary>
        /// Small form of the same session key, kept in step with its Large sibling above.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardChangeMonitorSmall
        {
            get
            {
                return GetSmallImage("DashboardSession", null);
            }
        }

        /// <summary>
        /// Change-password pair; like every getter in this part it calls only the lookup method and
        /// performs no other work.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardChangePasswordLarge
        {
            get
            {
                return GetLargeImage("DashboardChangePassword", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardChangePasswordSmall
        {
            get
            {
                return GetSmallImage("DashboardChangePassword", null);
            }
        }

        /// <summary>
        /// Charms pair, defined like the generic entries around it.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCharmsLarge
        {
            get
            {
                return GetLargeImage("DashboardCharms", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCharmsSmall
        {
            get
            {
                return GetSmallImage("DashboardCharms", null);
            }
        }

        /// <summary>
        /// Shares "DashboardCheckIn" with the check-in-request pair above, so these two names are
        /// interchangeable as far as the requested image goes.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCheckInLarge
        {
            get
            {
                return GetLargeImage("DashboardCheckIn", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCheckInSmall
        {
            get
            {
                return GetSmallImage("DashboardCheckIn", null);
            }
        }

        /// <summary>
        /// Online-check pair; its key is unrelated to the check-in and check-out keys despite the
        /// shared "Check" prefix.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCheckIsOnlineLarge
        {
            get
            {
                return GetLargeImage("DashboardCheckIsOnline", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCheckIsOnlineSmall
        {
            get
            {
                return GetSmallImage("DashboardCheckIsOnline", null);
            }
        }

        /// <summary>
        /// Check-out pair; its key differs from "DashboardCheckIn", so check-in and check-out can
        /// show different icons.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCheckOutLarge
        {
            get
            {
                return GetLargeImage("DashboardCheckOut", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCheckOutSmall
        {
            get
            {
                return GetSmallImage("DashboardCheckOut", null);
            }
        }

        /// <summary>
        /// Version-check pair; both sizes pass the same key.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCheckVersionLarge
        {
            get
            {
                return GetLargeImage("DashboardCheckVersion", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCheckVersionSmall
        {
            get
            {
                return GetSmallImage("DashboardCheckVersion", null);
            }
        }

        /// <summary>
        /// Large and Small forms of this key, following the name-to-key rule.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardChocolateyLarge
        {
            get
            {
                return GetLargeImage("DashboardChocolatey", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardChocolateySmall
        {
            get
            {
                return GetSmallImage("DashboardChocolatey", null);
            }
        }

        /// <summary>
        /// The three clean-up pairs each name their own key; none is a variant of a common base
        /// selected by an argument, since the second argument is null for all of them.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCleanUpDeleteHistoryLarge
        {
            get
            {
                return GetLargeImage("DashboardCleanUpDeleteHistory", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCleanUpDeleteHistorySmall
        {
            get
            {
                return GetSmallImage("DashboardCleanUpDeleteHistory", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCleanUpEntryHistoryLarge
        {
            get
            {
                return GetLargeImage("DashboardCleanUpEntryHistory", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCleanUpEntryHistorySmall
        {
            get
            {
                return GetSmallImage("DashboardCleanUpEntryHistory", null);
            }
        }

        /// <summary>
        /// Clean-up-logs pair, last of the three clean-up keys in sort order.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCleanUpLogsLarge
        {
            get
            {
                return GetLargeImage("DashboardCleanUpLogs", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCleanUpLogsSmall
        {
            get
            {
                return GetSmallImage("DashboardCleanUpLogs", null);
            }
        }

        /// <summary>
        /// Clipboard pair; both getters pass the same key.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardClipboardLarge
        {
            get
            {
                return GetLargeImage("DashboardClipboard", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardClipboardSmall
        {
            get
            {
                return GetSmallImage("DashboardClipboard", null);
            }
        }

        /// <summary>
        /// "CloseAllExcept" precedes "CloseAll", which precedes plain "Close", because the sort
        /// compares full names letter by letter: "CloseAllE" before "CloseAllL", and "CloseA"
        /// before "CloseL".
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCloseAllExceptLarge
        {
            get
            {
                return GetLargeImage("DashboardCloseAllExcept", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCloseAllExceptSmall
        {
            get
            {
                return GetSmallImage("DashboardCloseAllExcept", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCloseAllLarge
        {
            get
            {
                return GetLargeImage("DashboardCloseAll", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCloseAllSmall
        {
            get
            {
                return GetSmallImage("DashboardCloseAll", null);
            }
        }

        /// <summary>
        /// Plain close key, separate from both close-all keys above.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCloseLarge
        {
            get
            {
                return GetLargeImage("DashboardClose", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCloseSmall
        {
            get
            {
                return GetSmallImage("DashboardClose", null);
            }
        }

        /// <summary>
        /// The three cloud pairs use separate keys; the account actions are not overlays on
        /// "DashboardCloud" in this code.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCloudCreateAccountLarge
        {
            get
            {
                return GetLargeImage("DashboardCloudCreateAccount", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCloudCreateAccountSmall
        {
            get
            {
                return GetSmallImage("DashboardCloudCreateAccount", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCloudEditAccountLarge
        {
            get
            {
                return GetLargeImage("DashboardCloudEditAccount", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCloudEditAccountSmall
        {
            get
            {
                return GetSmallImage("DashboardCloudEditAccount", null);
            }
        }

        /// <summary>
        /// Plain cloud key, sorted after its longer variants because "CloudL" comes after "CloudC".
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCloudLarge
        {
            get
            {
                return GetLargeImage("DashboardCloud", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCloudSmall
        {
            get
            {
                return GetSmallImage("DashboardCloud", null);
            }
        }

        /// <summary>
        /// Collapse-all pair, defined like the generic entries.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCollapseAllLarge
        {
            get
            {
                return GetLargeImage("DashboardCollapseAll", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCollapseAllSmall
        {
            get
            {
                return GetSmallImage("DashboardCollapseAll", null);
            }
        }

        /// <summary>
        /// Color key with only a Large property here; the next entry starts a different key.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardColorLarge
        {
            get
            {
                return GetLargeImage("DashboardColor", null);
            }
        }

        /// <summary>
        /// Command-line pair; both sizes request the same key.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCommandLineLarge
        {
            get
            {
                return GetLargeImage("DashboardCommandLine", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCommandLineSmall
        {
            get
            {
                return GetSmallImage("DashboardCommandLine", null);
            }
        }

        /// <summary>
        /// Compare pair following the plain name-to-key rule.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCompareLarge
        {
            get
            {
                return GetLargeImage("DashboardCompare", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCompareSmall
        {
            get
            {
                return GetSmallImage("DashboardCompare", null);
            }
        }

        /// <summary>
        /// Computer-management pair, no exceptions to the rule.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardComputerManagementLarge
        {
            get
            {
                return GetLargeImage("DashboardComputerManagement", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardComputerManagementSmall
        {
            get
            {
                return GetSmallImage("DashboardComputerManagement", null);
            }
        }

        /// <summary>
        /// Only the Large size of this key is exposed here.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConfluenceLarge
        {
            get
            {
                return GetLargeImage("DashboardConfluence", null);
            }
        }

        /// <summary>
        /// Connect-console pair, one of many Connect keys; each has its own string and none derives
        /// from "DashboardConnect".
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConnectConsoleLarge
        {
            get
            {
                return GetLargeImage("DashboardConnectConsole", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConnectConsoleSmall
        {
            get
            {
                return GetSmallImage("DashboardConnectConsole", null);
            }
        }

        /// <summary>
        /// Requests "DashboardCredentials", the same key as DashboardCredentialsLarge and
        /// DashboardCredentialsSmall below, so this connect variant and the plain credentials icon
        /// are one image.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConnectCredentialsLarge
        {
            get
            {
                return GetLargeImage("DashboardCredentials", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConnectCredentialsSmall
        {
            get
            {
                return GetSmallImage("DashboardCredentials", null);
            }
        }

        /// <summary>
        /// Custom-connect pair; from here the Connect keys match their property names again.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConnectCustomLarge
        {
            get
            {
                return GetLargeImage("DashboardConnectCustom", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConnectCustomSmall
        {
            get
            {
                return GetSmallImage("DashboardConnectCustom", null);
            }
        }

        /// <summary>
        /// Embedded-connect pair, with the same key in both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConnectEmbeddedLarge
        {
            get
            {
                return GetLargeImage("DashboardConnectEmbedded", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConnectEmbeddedSmall
        {
            get
            {
                return GetSmallImage("DashboardConnectEmbedded", null);
            }
        }

        /// <summary>
        /// External-connect pair, with the same key in both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConnectExternalLarge
        {
            get
            {
                return GetLargeImage("DashboardConnectExternal", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConnectExternalSmall
        {
            get
            {
                return GetSmallImage("DashboardConnectExternal", null);
            }
        }

        /// <summary>
        /// Fullscreen-connect pair, defined like its neighbors.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConnectFullscreenLarge
        {
            get
            {
                return GetLargeImage("DashboardConnectFullscreen", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConnectFullscreenSmall
        {
            get
            {
                return GetSmallImage("DashboardConnectFullscreen", null);
            }
        }

        /// <summary>
        /// Jump-connect pair, defined like its neighbors.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConnectJumpLarge
        {
            get
            {
                return GetLargeImage("DashboardConnectJump", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConnectJumpSmall
        {
            get
            {
                return GetSmallImage("DashboardConnectJump", null);
            }
        }

        /// <summary>
        /// The plain connect Large and Small are split by the prompt-credentials and share entries,
        /// because "ConnectL" sorts before "ConnectP", which sorts before "ConnectSh", which sorts
        /// before "ConnectSm".
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConnectLarge
        {
            get
            {
                return GetLargeImage("DashboardConnect", null);
            }
        }

        /// <summary>
        /// Prompt-credentials connect pair; its key includes "Credentials" but is a different
        /// string from "DashboardCredentials".
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConnectPromptCredentialsLarge
        {
            get
            {
                return GetLargeImage("DashboardConnectPromptCredentials", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConnectPromptCredentialsSmall
        {
            get
            {
                return GetSmallImage("DashboardConnectPromptCredentials", null);
            }
        }

        /// <summary>
        /// Uses the key "DashboardShare" rather than "DashboardConnectShare", so this icon is
        /// whatever the lookup returns for the share key.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConnectShareLarge
        {
            get
            {
                return GetLargeImage("DashboardShare", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConnectShareSmall
        {
            get
            {
                return GetSmallImage("DashboardShare", null);
            }
        }

        /// <summary>
        /// Small form of the plain connect key, placed after the share pair by the sort order.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConnectSmall
        {
            get
            {
                return GetSmallImage("DashboardConnect", null);
            }
        }

        /// <summary>
        /// Connect-template pair, last of the Connect keys.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConnectTemplateLarge
        {
            get
            {
                return GetLargeImage("DashboardConnectTemplate", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConnectTemplateSmall
        {
            get
            {
                return GetSmallImage("DashboardConnectTemplate", null);
            }
        }

        /// <summary>
        /// Plain console key; its Small form is split from it by the no-credential pair because
        /// "ConsoleN" sorts before "ConsoleS".
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConsoleLarge
        {
            get
            {
                return GetLargeImage("DashboardConsole", null);
            }
        }

        /// <summary>
        /// No-credential console pair, a separate key rather than an argument applied to the plain
        /// console image.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConsoleNoCredentialLarge
        {
            get
            {
                return GetLargeImage("DashboardConsoleNoCredential", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConsoleNoCredentialSmall
        {
            get
            {
                return GetSmallImage("DashboardConsoleNoCredential", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConsoleSmall
        {
            get
            {
                return GetSmallImage("DashboardConsole", null);
            }
        }

        /// <summary>
        /// Contact pair, following the name-to-key rule.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardContactLarge
        {
            get
            {
                return GetLargeImage("DashboardContact", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardContactSmall
        {
            get
            {
                return GetSmallImage("DashboardContact", null);
            }
        }

        /// <summary>
        /// The three Control pairs each have their own key, spelled in full in both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardControlAltDeleteLarge
        {
            get
            {
                return GetLargeImage("DashboardControlAltDelete", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardControlAltDeleteSmall
        {
            get
            {
                return GetSmallImage("DashboardControlAltDelete", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardControlEscapeLarge
        {
            get
            {
                return GetLargeImage("DashboardControlEscape", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardControlEscapeSmall
        {
            get
            {
                return GetSmallImage("DashboardControlEscape", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardControlUpLarge
        {
            get
            {
                return GetLargeImage("DashboardControlUp", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardControlUpSmall
        {
            get
            {
                return GetSmallImage("DashboardControlUp", null);
            }
        }

        /// <summary>
        /// Convert-credentials pair, unrelated to the "DashboardCredentials" key despite the shared
        /// word.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConvertCredentialsLarge
        {
            get
            {
                return GetLargeImage("DashboardConvertCredentials", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConvertCredentialsSmall
        {
            get
            {
                return GetSmallImage("DashboardConvertCredentials", null);
            }
        }

        /// <summary>
        /// Convert-data-entry pair, with the same key in both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConvertDataEntryLarge
        {
            get
            {
                return GetLargeImage("DashboardConvertDataEntry", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConvertDataEntrySmall
        {
            get
            {
                return GetSmallImage("DashboardConvertDataEntry", null);
            }
        }

        /// <summary>
        /// Convert-web pair, with the same key in both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardConvertWebLarge
        {
            get
            {
                return GetLargeImage("DashboardConvertWeb", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardConvertWebSmall
        {
            get
            {
                return GetSmallImage("DashboardConvertWeb", null);
            }
        }

        /// <summary>
        /// Start of the Copy keys, each a separate string; sorting places the plain copy pair
        /// apart, with its Large here and its Small after CopySerial.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCopyConnectionStringLarge
        {
            get
            {
                return GetLargeImage("DashboardCopyConnectionString", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCopyConnectionStringSmall
        {
            get
            {
                return GetSmallImage("DashboardCopyConnectionString", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCopyDomainLarge
        {
            get
            {
                return GetLargeImage("DashboardCopyDomain", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCopyDomainSmall
        {
            get
            {
                return GetSmallImage("DashboardCopyDomain", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCopyHostLarge
        {
            get
            {
                return GetLargeImage("DashboardCopyHost", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCopyHostSmall
        {
            get
            {
                return GetSmallImage("DashboardCopyHost", null);
            }
        }

        /// <summary>
        /// Plain copy Large; its Small twin appears later because "CopyL" sorts before "CopyN",
        /// "CopyP" and "CopyS", and "CopySe" before "CopySm".
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCopyLarge
        {
            get
            {
                return GetLargeImage("DashboardCopy", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCopyNameLarge
        {
            get
            {
                return GetLargeImage("DashboardCopyName", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCopyNameSmall
        {
            get
            {
                return GetSmallImage("DashboardCopyName", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCopyPasswordLarge
        {
            get
            {
                return GetLargeImage("DashboardCopyPassword", null);
            }
        }

        /// <summary>
        /// GetMediumImage takes only the key, so a Medium getter cannot be made by copying a Large
        /// getter and renaming the method; the null argument must go too.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCopyPasswordMedium
        {
            get
            {
                return GetMediumImage("DashboardCopyPassword");
            }
        }

        public static Daldevel.Drawing.Image DashboardCopyPasswordSmall
        {
            get
            {
                return GetSmallImage("DashboardCopyPassword", null);
            }
        }

        /// <summary>
        /// Copy-serial pair, placed just before the plain copy Small by the sort.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCopySerialLarge
        {
            get
            {
                return GetLargeImage("DashboardCopySerial", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCopySerialSmall
        {
            get
            {
                return GetSmallImage("DashboardCopySerial", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCopySmall
        {
            get
            {
                return GetSmallImage("DashboardCopy", null);
            }
        }

        /// <summary>
        /// Copy-URL pair, with the same key in both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCopyUrlLarge
        {
            get
            {
                return GetLargeImage("DashboardCopyUrl", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCopyUrlSmall
        {
            get
            {
                return GetSmallImage("DashboardCopyUrl", null);
            }
        }

        /// <summary>
        /// "CopyUserName" and "CopyUserNamePassword" are two keys; the combined icon is not built
        /// from the two single ones here.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCopyUserNameLarge
        {
            get
            {
                return GetLargeImage("DashboardCopyUserName", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCopyUserNamePasswordLarge
        {
            get
            {
                return GetLargeImage("DashboardCopyUserNamePassword", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCopyUserNamePasswordSmall
        {
            get
            {
                return GetSmallImage("DashboardCopyUserNamePassword", null);
            }
        }

        /// <summary>
        /// Small form of the user-name key, sorted after the user-name-password pair because
        /// "UserNameS" comes after "UserNameP".
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCopyUserNameSmall
        {
            get
            {
                return GetSmallImage("DashboardCopyUserName", null);
            }
        }

        /// <summary>
        /// Both sizes request "DashboardNewDocument" instead of a key built from the property name,
        /// so this icon matches whatever the new-document key shows.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCreateNewShareLarge
        {
            get
            {
                return GetLargeImage("DashboardNewDocument", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCreateNewShareSmall
        {
            get
            {
                return GetSmallImage("DashboardNewDocument", null);
            }
        }

        /// <summary>
        /// The key spells "Playlist" with a lower-case l while the property says "PlayList"; the
        /// lookup receives only the string, so a rename of the property leaves the key untouched.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCreatePlayListLarge
        {
            get
            {
                return GetLargeImage("DashboardCreatePlaylist", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCreatePlayListSmall
        {
            get
            {
                return GetSmallImage("DashboardCreatePlaylist", null);
            }
        }

        /// <summary>
        /// This key has three sizes and is also requested by the connect-credentials pair above, so
        /// a change to it affects both sets of properties.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCredentialsLarge
        {
            get
            {
                return GetLargeImage("DashboardCredentials", null);
            }
        }

        /// <summary>
        /// Medium form of the credentials key, passing the key alone.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCredentialsMedium
        {
            get
            {
                return GetMediumImage("DashboardCredentials");
            }
        }

        public static Daldevel.Drawing.Image DashboardCredentialsSmall
        {
            get
            {
                return GetSmallImage("DashboardCredentials", null);
            }
        }

        /// <summary>
        /// The cross key is the third with Large, Medium and Small properties, declared in that
        /// order because of the sort.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCrossLarge
        {
            get
            {
                return GetLargeImage("DashboardCross", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCrossMedium
        {
            get
            {
                return GetMediumImage("DashboardCross");
            }
        }

        public static Daldevel.Drawing.Image DashboardCrossSmall
        {
            get
            {
                return GetSmallImage("DashboardCross", null);
            }
        }

        /// <summary>
        /// Plain custom-installer Large; its Small form comes after the manager and packager pairs
        /// because "InstallerS" sorts after "InstallerM" and "InstallerP".
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCustomInstallerLarge
        {
            get
            {
                return GetLargeImage("DashboardCustomInstaller", null);
            }
        }

        /// <summary>
        /// Manager and packager pairs use their own keys rather than the plain custom-installer
        /// key.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCustomInstallerManagerLarge
        {
            get
            {
                return GetLargeImage("DashboardCustomInstallerManager", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCustomInstallerManagerSmall
        {
            get
            {
                return GetSmallImage("DashboardCustomInstallerManager", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCustomInstallerPackagerLarge
        {
            get
            {
                return GetLargeImage("DashboardCustomInstallerPackager", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCustomInstallerPackagerSmall
        {
            get
            {
                return GetSmallImage("DashboardCustomInstallerPackager", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCustomInstallerSmall
        {
            get
            {
                return GetSmallImage("DashboardCustomInstaller", null);
            }
        }

        /// <summary>
        /// View-subscription pair, last of the custom-installer keys.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCustomInstallerViewSubscriptionLarge
        {
            get
            {
                return GetLargeImage("DashboardCustomInstallerViewSubscription", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCustomInstallerViewSubscriptionSmall
        {
            get
            {
                return GetSmallImage("DashboardCustomInstallerViewSubscription", null);
            }
        }

        /// <summary>
        /// Cut pair, following the name-to-key rule.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCutLarge
        {
            get
            {
                return GetLargeImage("DashboardCut", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCutSmall
        {
            get
            {
                return GetSmallImage("DashboardCut", null);
            }
        }

        /// <summary>
        /// The next four properties cover two keys with a shared prefix; the longer keys sort
        /// first, so the plain key's Large and Small are split by them.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCyberArkAimLarge
        {
            get
            {
                return GetLargeImage("DashboardCyberArkAim", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCyberArkAimSmall
        {
            get
            {
                return GetSmallImage("DashboardCyberArkAim", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCyberArkLarge
        {
            get
            {
                return GetLargeImage("DashboardCyberArk", null);
            }
        }

        /// <summary>
        /// A third key in the same prefix group, with both sizes declared.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardCyberArkPSMLarge
        {
            get
            {
                return GetLargeImage("DashboardCyberArkPSM", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCyberArkPSMSmall
        {
            get
            {
                return GetSmallImage("DashboardCyberArkPSM", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardCyberArkSmall
        {
            get
            {
                return GetSmallImage("DashboardCyberArk", null);
            }
        }

        /// <summary>
        /// The key repeats "Dashboard" because every key carries that prefix before the icon's own
        /// name, and here the icon's own name is the same word.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDashboardLarge
        {
            get
            {
                return GetLargeImage("DashboardDashboard", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardDashboardSmall
        {
            get
            {
                return GetSmallImage("DashboardDashboard", null);
            }
        }

        /// <summary>
        /// Large and Small forms of this key, no exceptions.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDashlaneLarge
        {
            get
            {
                return GetLargeImage("DashboardDashlane", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardDashlaneSmall
        {
            get
            {
                return GetSmallImage("DashboardDashlane", null);
            }
        }

        /// <summary>
        /// Database pair, sorted before the data-entry pair because "Datab" comes before "DataE".
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDatabaseLarge
        {
            get
            {
                return GetLargeImage("DashboardDatabase", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardDatabaseSmall
        {
            get
            {
                return GetSmallImage("DashboardDatabase", null);
            }
        }

        /// <summary>
        /// Requests "DashboardAccount", not "DashboardDataEntry", so the data-entry icon is the
        /// account image.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDataEntryLarge
        {
            get
            {
                return GetLargeImage("DashboardAccount", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardDataEntrySmall
        {
            get
            {
                return GetSmallImage("DashboardAccount", null);
            }
        }

        /// <summary>
        /// Data-source export and import pairs are separate keys, each passed in full.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDataSourceExportLarge
        {
            get
            {
                return GetLargeImage("DashboardDataSourceExport", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardDataSourceExportSmall
        {
            get
            {
                return GetSmallImage("DashboardDataSourceExport", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardDataSourceImportLarge
        {
            get
            {
                return GetLargeImage("DashboardDataSourceImport", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardDataSourceImportSmall
        {
            get
            {
                return GetSmallImage("DashboardDataSourceImport", null);
            }
        }

        /// <summary>
        /// The key writes "Datasource" with a lower-case s while the property says "DataSource";
        /// the string is sent as written, so keep that spelling when editing.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDataSourcePermissionsLarge
        {
            get
            {
                return GetLargeImage("DashboardDatasourcePermissions", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardDataSourcePermissionsSmall
        {
            get
            {
                return GetSmallImage("DashboardDatasourcePermissions", null);
            }
        }

        /// <summary>
        /// Data-source settings pair, with the same key in both sizes.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDataSourceSettingsLarge
        {
            get
            {
                return GetLargeImage("DashboardDataSourceSettings", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardDataSourceSettingsSmall
        {
            get
            {
                return GetSmallImage("DashboardDataSourceSettings", null);
            }
        }

        /// <summary>
        /// The property is plural but the key is the singular "DashboardDataSource"; the name is
        /// not derived from the key here.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDataSourcesLarge
        {
            get
            {
                return GetLargeImage("DashboardDataSource", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardDataSourcesSmall
        {
            get
            {
                return GetSmallImage("DashboardDataSource", null);
            }
        }

        /// <summary>
        /// Placed after the DataSource entries because the order ignores case; with a
        /// case-sensitive order "DB" would come before "Da".
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDBeaverLarge
        {
            get
            {
                return GetLargeImage("DashboardDBeaver", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardDBeaverSmall
        {
            get
            {
                return GetSmallImage("DashboardDBeaver", null);
            }
        }

        /// <summary>
        /// Default-settings pair, following the name-to-key rule.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDefaultSettingsLarge
        {
            get
            {
                return GetLargeImage("DashboardDefaultSettings", null);
            }
        }

        public static Daldevel.Drawing.Image DashboardDefaultSettingsSmall
        {
            get
            {
                return GetSmallImage("DashboardDefaultSettings", null);
            }
        }

        /// <summary>
        /// Only a Large property for the delete key is declared in this part.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDeleteLarge
        {
            get
            {
                return GetLargeImage("DashboardDelete", null);
            }
        }
    }
}
