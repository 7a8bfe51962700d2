/*
 * Exposes ribbon icons as static Image properties, each named for an icon and a size. Every getter
 * passes a string key to GetLargeImage, GetMediumImage or GetSmallImage, picked by the property's
 * Large, Medium or Small suffix, and returns what that helper gives back. The getters hold no
 * state of their own, so they can be read in any order. How a key is looked up, and what comes
 * back for an unknown key, is decided by those helpers. The key is usually the property name minus
 * its suffix, but several properties pass a different key, so two properties can yield the image
 * for the same key.
 */
using Daldevel.Drawing;
using System.Resources;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ImageResources
    {
        /// <summary>
        /// The suffix picks the helper and the literal picks the image: RibbonCheckIsOnlineLarge
        /// strips "Large" and calls GetLargeImage("RibbonCheckIsOnline"). Renaming the property
        /// leaves the key untouched, and changing the literal changes the image even if the name
        /// stays.
        /// </summary>
        public static Image RibbonCheckIsOnlineLarge
        {
            get
            {
                // Nothing is stored here between reads, so every access goes through GetLargeImage
                // again; keep the returned object if it is needed more than once.
                return GetLargeImage("RibbonCheckIsOnline");
            }
        }

        /// <summary>
        /// Shares the "RibbonCheckIsOnline" key with the Large property above, so a renamed
        /// resource must be updated in both literals.
        /// </summary>
        public static Image RibbonCheckIsOnlineSmall
        {
            get
            {
                return GetSmallImage("RibbonCheckIsOnline");
            }
        }

        /// <summary>
        /// Uses "RibbonCheckOut", a key separate from "RibbonCheckIsOnline" and
        /// "RibbonCheckVersion" despite the shared "RibbonCheck" prefix; each key is matched as a
        /// whole string.
        /// </summary>
        public static Image RibbonCheckOutLarge
        {
            get
            {
                return GetLargeImage("RibbonCheckOut");
            }
        }

        public static Image RibbonCheckOutSmall
        {
            get
            {
                return GetSmallImage("RibbonCheckOut");
            }
        }

        public static Image RibbonCheckVersionLarge
        {
            get
            {
                return GetLargeImage("RibbonCheckVersion");
            }
        }

        public static Image RibbonCheckVersionSmall
        {
            get
            {
                return GetSmallImage("RibbonCheckVersion");
            }
        }

        public static Image RibbonChocolateyLarge
        {
            get
            {
                return GetLargeImage("RibbonChocolatey");
            }
        }

        public static Image RibbonChocolateySmall
        {
            get
            {
                return GetSmallImage("RibbonChocolatey");
            }
        }

        /// <summary>
        /// The three clean-up keys, for delete history, entry history and logs, are separate, so
        /// each clean-up command can show its own icon in both sizes.
        /// </summary>
        public static Image RibbonCleanUpDeleteHistoryLarge
        {
            get
            {
                return GetLargeImage("RibbonCleanUpDeleteHistory");
            }
        }

        public static Image RibbonCleanUpDeleteHistorySmall
        {
            get
            {
                return GetSmallImage("RibbonCleanUpDeleteHistory");
            }
        }

        public static Image RibbonCleanUpEntryHistoryLarge
        {
            get
            {
                return GetLargeImage("RibbonCleanUpEntryHistory");
            }
        }

        public static Image RibbonCleanUpEntryHistorySmall
        {
            get
            {
                return GetSmallImage("RibbonCleanUpEntryHistory");
            }
        }

        public static Image RibbonCleanUpLogsLarge
        {
            get
            {
                return GetLargeImage("RibbonCleanUpLogs");
            }
        }

        public static Image RibbonCleanUpLogsSmall
        {
            get
            {
                return GetSmallImage("RibbonCleanUpLogs");
            }
        }

        /// <summary>
        /// Clipboard is one of the icons offered in three sizes; the Medium property below passes
        /// the same key to GetMediumImage.
        /// </summary>
        public static Image RibbonClipboardLarge
        {
            get
            {
                return GetLargeImage("RibbonClipboard");
            }
        }

        /// <summary>
        /// Medium variants follow the same rule as the others, with only the helper changed;
        /// "RibbonClipboard" is passed unchanged.
        /// </summary>
        public static Image RibbonClipboardMedium
        {
            get
            {
                return GetMediumImage("RibbonClipboard");
            }
        }

        public static Image RibbonClipboardSmall
        {
            get
            {
                return GetSmallImage("RibbonClipboard");
            }
        }

        /// <summary>
        /// "RibbonCloseAllExcept", "RibbonCloseAll" and "RibbonClose" are three distinct keys, not
        /// one key with modifiers, so each needs its own resource.
        /// </summary>
        public static Image RibbonCloseAllExceptLarge
        {
            get
            {
                return GetLargeImage("RibbonCloseAllExcept");
            }
        }

        public static Image RibbonCloseAllExceptSmall
        {
            get
            {
                return GetSmallImage("RibbonCloseAllExcept");
            }
        }

        public static Image RibbonCloseAllLarge
        {
            get
            {
                return GetLargeImage("RibbonCloseAll");
            }
        }

        public static Image RibbonCloseAllSmall
        {
            get
            {
                return GetSmallImage("RibbonCloseAll");
            }
        }

        public static Image RibbonCloseLarge
        {
            get
            {
                return GetLargeImage("RibbonClose");
            }
        }

        public static Image RibbonCloseSmall
        {
            get
            {
                return GetSmallImage("RibbonClose");
            }
        }

        /// <summary>
        /// The cloud account keys carry the "RibbonCloud" prefix but are looked up independently of
        /// the plain "RibbonCloud" key used further down.
        /// </summary>
        public static Image RibbonCloudCreateAccountLarge
        {
            get
            {
                return GetLargeImage("RibbonCloudCreateAccount");
            }
        }

        public static Image RibbonCloudCreateAccountSmall
        {
            get
            {
                return GetSmallImage("RibbonCloudCreateAccount");
            }
        }

        public static Image RibbonCloudEditAccountLarge
        {
            get
            {
                return GetLargeImage("RibbonCloudEditAccount");
            }
        }

        public static Image RibbonCloudEditAccountSmall
        {
            get
            {
                return GetSmallImage("RibbonCloudEditAccount");
            }
        }

        public static Image RibbonCloudLarge
        {
            get
            {
                return GetLargeImage("RibbonCloud");
            }
        }

        public static Image RibbonCloudSmall
        {
            get
            {
                return GetSmallImage("RibbonCloud");
            }
        }

        /// <summary>
        /// Collapse-all comes in Large and Small, while its expand-all counterpart at the end of
        /// this set is declared only in Large.
        /// </summary>
        public static Image RibbonCollapseAllLarge
        {
            get
            {
                return GetLargeImage("RibbonCollapseAll");
            }
        }

        public static Image RibbonCollapseAllSmall
        {
            get
            {
                return GetSmallImage("RibbonCollapseAll");
            }
        }

        public static Image RibbonColorLarge
        {
            get
            {
                return GetLargeImage("RibbonColor");
            }
        }

        public static Image RibbonColorSmall
        {
            get
            {
                return GetSmallImage("RibbonColor");
            }
        }

        public static Image RibbonCommandLineLarge
        {
            get
            {
                return GetLargeImage("RibbonCommandLine");
            }
        }

        public static Image RibbonCommandLineSmall
        {
            get
            {
                return GetSmallImage("RibbonCommandLine");
            }
        }
        /// <summary>
        /// Only a Small property is declared here for "RibbonCompany"; there is no Large or Medium
        /// member in this set to read for that key.
        /// </summary>
        public static Image RibbonCompanySmall
        {
            get
            {
                return GetSmallImage("RibbonCompany");
            }
        }

        public static Image RibbonCompareLarge
        {
            get
            {
                return GetLargeImage("RibbonCompare");
            }
        }

        public static Image RibbonCompareSmall
        {
            get
            {
                return GetSmallImage("RibbonCompare");
            }
        }

        public static Image RibbonComputerManagementLarge
        {
            get
            {
                return GetLargeImage("RibbonComputerManagement");
            }
        }

        public static Image RibbonComputerManagementSmall
        {
            get
            {
                return GetSmallImage("RibbonComputerManagement");
            }
        }

        public static Image RibbonConnectCustomLarge
        {
            get
            {
                return GetLargeImage("RibbonConnectCustom");
            }
        }

        public static Image RibbonConnectCustomSmall
        {
            get
            {
                return GetSmallImage("RibbonConnectCustom");
            }
        }

        /// <summary>
        /// Connect has Large, Medium and Small members that all pass "RibbonConnect";
        /// "RibbonConnectCustom" above is a different key and never falls back to this one.
        /// </summary>
        public static Image RibbonConnectLarge
        {
            get
            {
                return GetLargeImage("RibbonConnect");
            }
        }

        public static Image RibbonConnectMedium
        {
            get
            {
                return GetMediumImage("RibbonConnect");
            }
        }

        public static Image RibbonConnectSmall
        {
            get
            {
                return GetSmallImage("RibbonConnect");
            }
        }

        /// <summary>
        /// The Small member for "RibbonConsole" comes after the "RibbonConsoleNoCredential" pair;
        /// placement has no effect, because lookup depends only on the literal.
        /// </summary>
        public static Image RibbonConsoleLarge
        {
            get
            {
                return GetLargeImage("RibbonConsole");
            }
        }

        /// <summary>
        /// "RibbonConsoleNoCredential" is its own key, not a variant derived from "RibbonConsole",
        /// so the two icons can differ.
        /// </summary>
        public static Image RibbonConsoleNoCredentialLarge
        {
            get
            {
                return GetLargeImage("RibbonConsoleNoCredential");
            }
        }

        public static Image RibbonConsoleNoCredentialSmall
        {
            get
            {
                return GetSmallImage("RibbonConsoleNoCredential");
            }
        }

        public static Image RibbonConsoleSmall
        {
            get
            {
                return GetSmallImage("RibbonConsole");
            }
        }

        /// <summary>
        /// Contact is another three-size icon: Large, Medium and Small all pass "RibbonContact".
        /// </summary>
        public static Image RibbonContactLarge
        {
            get
            {
                return GetLargeImage("RibbonContact");
            }
        }

        public static Image RibbonContactMedium
        {
            get
            {
                return GetMediumImage("RibbonContact");
            }
        }

        public static Image RibbonContactSmall
        {
            get
            {
                return GetSmallImage("RibbonContact");
            }
        }

        /// <summary>
        /// The control-key combination icons, ControlAltDelete, ControlEscape and ControlUp, each
        /// use a key matching the property name without its suffix.
        /// </summary>
        public static Image RibbonControlAltDeleteLarge
        {
            get
            {
                return GetLargeImage("RibbonControlAltDelete");
            }
        }

        public static Image RibbonControlAltDeleteSmall
        {
            get
            {
                return GetSmallImage("RibbonControlAltDelete");
            }
        }

        public static Image RibbonControlEscapeLarge
        {
            get
            {
                return GetLargeImage("RibbonControlEscape");
            }
        }

        public static Image RibbonControlEscapeSmall
        {
            get
            {
                return GetSmallImage("RibbonControlEscape");
            }
        }

        public static Image RibbonControlUpLarge
        {
            get
            {
                return GetLargeImage("RibbonControlUp");
            }
        }

        public static Image RibbonControlUpSmall
        {
            get
            {
                return GetSmallImage("RibbonControlUp");
            }
        }

        /// <summary>
        /// Conversion commands for credentials, data entries and web entries each pass their own
        /// "RibbonConvert…" key in both sizes.
        /// </summary>
        public static Image RibbonConvertCredentialsLarge
        {
            get
            {
                return GetLargeImage("RibbonConvertCredentials");
            }
        }

        public static Image RibbonConvertCredentialsSmall
        {
            get
            {
                return GetSmallImage("RibbonConvertCredentials");
            }
        }

        public static Image RibbonConvertDataEntryLarge
        {
            get
            {
                return GetLargeImage("RibbonConvertDataEntry");
            }
        }

        public static Image RibbonConvertDataEntrySmall
        {
            get
            {
                return GetSmallImage("RibbonConvertDataEntry");
            }
        }

        public static Image RibbonConvertWebLarge
        {
            get
            {
                return GetLargeImage("RibbonConvertWeb");
            }
        }

        public static Image RibbonConvertWebSmall
        {
            get
            {
                return GetSmallImage("RibbonConvertWeb");
            }
        }

        /// <summary>
        /// The copy family mostly follows the pattern "RibbonCopy" plus the copied field, such as
        /// ConnectionString, Domain, Host, Name or Serial, with one key per field.
        /// </summary>
        public static Image RibbonCopyConnectionStringLarge
        {
            get
            {
                return GetLargeImage("RibbonCopyConnectionString");
            }
        }

        public static Image RibbonCopyConnectionStringSmall
        {
            get
            {
                return GetSmallImage("RibbonCopyConnectionString");
            }
        }

        public static Image RibbonCopyDomainLarge
        {
            get
            {
                return GetLargeImage("RibbonCopyDomain");
            }
        }

        public static Image RibbonCopyDomainSmall
        {
            get
            {
                return GetSmallImage("RibbonCopyDomain");
            }
        }

        public static Image RibbonCopyHostLarge
        {
            get
            {
                return GetLargeImage("RibbonCopyHost");
            }
        }

        public static Image RibbonCopyHostSmall
        {
            get
            {
                return GetSmallImage("RibbonCopyHost");
            }
        }

        /// <summary>
        /// Plain "RibbonCopy" has Large, Medium and Small members, but the Small one is declared
        /// further down, after the add-password pair.
        /// </summary>
        public static Image RibbonCopyLarge
        {
            get
            {
                return GetLargeImage("RibbonCopy");
            }
        }

        public static Image RibbonCopyMedium
        {
            get
            {
                return GetMediumImage("RibbonCopy");
            }
        }

        public static Image RibbonCopyNameLarge
        {
            get
            {
                return GetLargeImage("RibbonCopyName");
            }
        }

        public static Image RibbonCopyNameSmall
        {
            get
            {
                return GetSmallImage("RibbonCopyName");
            }
        }

        /// <summary>
        /// Copy-password has a Small member declared after the OTP property that follows;
        /// "RibbonCopyOTP" itself is declared only in Large.
        /// </summary>
        public static Image RibbonCopyPasswordLarge
        {
            get
            {
                return GetLargeImage("RibbonCopyPassword");
            }
        }

        public static Image RibbonCopyOTPLarge
        {
            get
            {
                return GetLargeImage("RibbonCopyOTP");
            }
        }

        public static Image RibbonCopyPasswordSmall
        {
            get
            {
                return GetSmallImage("RibbonCopyPassword");
            }
        }

        /// <summary>
        /// The private-key and public-key copy icons exist only as Large properties in this set; a
        /// small-size caller has no member to read for these keys.
        /// </summary>
        public static Image RibbonCopyPrivateKeyDataLarge
        {
            get
            {
                return GetLargeImage("RibbonCopyPrivateKeyData");
            }
        }

        public static Image RibbonCopyPublicKeyDataLarge
        {
            get
            {
                return GetLargeImage("RibbonCopyPublicKeyData");
            }
        }

        public static Image RibbonCopySerialLarge
        {
            get
            {
                return GetLargeImage("RibbonCopySerial");
            }
        }

        public static Image RibbonCopySerialSmall
        {
            get
            {
                return GetSmallImage("RibbonCopySerial");
            }
        }

        /// <summary>
        /// Add-password sits among the copy members, but its key "RibbonAddPassword" has nothing to
        /// do with the "RibbonCopy" keys around it.
        /// </summary>
        public static Image RibbonAddPasswordLarge
        {
            get
            {
                return GetLargeImage("RibbonAddPassword");
            }
        }

        public static Image RibbonAddPasswordSmall
        {
            get
            {
                return GetSmallImage("RibbonAddPassword");
            }
        }

        /// <summary>
        /// The Small counterpart of RibbonCopyLarge and RibbonCopyMedium, with the same
        /// "RibbonCopy" key passed to the small-size helper.
        /// </summary>
        public static Image RibbonCopySmall
        {
            get
            {
                return GetSmallImage("RibbonCopy");
            }
        }

        /// <summary>
        /// Copy-URL is offered in three sizes, like plain Copy.
        /// </summary>
        public static Image RibbonCopyUrlLarge
        {
            get
            {
                return GetLargeImage("RibbonCopyUrl");
            }
        }

        public static Image RibbonCopyUrlMedium
        {
            get
            {
                return GetMediumImage("RibbonCopyUrl");
            }
        }

        public static Image RibbonCopyUrlSmall
        {
            get
            {
                return GetSmallImage("RibbonCopyUrl");
            }
        }

        /// <summary>
        /// "RibbonCopyUserName" and "RibbonCopyUserNamePassword" are separate keys; the longer one
        /// is not built from the shorter.
        /// </summary>
        public static Image RibbonCopyUserNameLarge
        {
            get
            {
                return GetLargeImage("RibbonCopyUserName");
            }
        }

        public static Image RibbonCopyUserNamePasswordLarge
        {
            get
            {
                return GetLargeImage("RibbonCopyUserNamePassword");
            }
        }

        public static Image RibbonCopyUserNamePasswordSmall
        {
            get
            {
                return GetSmallImage("RibbonCopyUserNamePassword");
            }
        }

        public static Image RibbonCopyUserNameSmall
        {
            get
            {
                return GetSmallImage("RibbonCopyUserName");
            }
        }

        /// <summary>
        /// The key here is "RibbonNewDocument", not a create-share key, so this icon shows whatever
        /// is stored under that name; changing that resource also changes anything else that reads
        /// it.
        /// </summary>
        public static Image RibbonCreateNewShareLarge
        {
            get
            {
                return GetLargeImage("RibbonNewDocument");
            }
        }

        public static Image RibbonCreateNewShareSmall
        {
            get
            {
                return GetSmallImage("RibbonNewDocument");
            }
        }

        /// <summary>
        /// The key spells "Playlist" with a lower-case l while the property says "PlayList"; the
        /// literal, not the property name, is what the helper receives.
        /// </summary>
        public static Image RibbonCreatePlayListLarge
        {
            get
            {
                return GetLargeImage("RibbonCreatePlaylist");
            }
        }

        public static Image RibbonCreatePlayListSmall
        {
            get
            {
                return GetSmallImage("RibbonCreatePlaylist");
            }
        }

        /// <summary>
        /// Credentials uses the plain "RibbonCredentials" key; "RibbonConvertCredentials" above is
        /// a different resource.
        /// </summary>
        public static Image RibbonCredentialsLarge
        {
            get
            {
                return GetLargeImage("RibbonCredentials");
            }
        }

        public static Image RibbonCredentialsSmall
        {
            get
            {
                return GetSmallImage("RibbonCredentials");
            }
        }

        public static Image RibbonCurrentTransferLarge
        {
            get
            {
                return GetLargeImage("RibbonCurrentTransfer");
            }
        }

        public static Image RibbonCurrentTransferSmall
        {
            get
            {
                return GetSmallImage("RibbonCurrentTransfer");
            }
        }

        public static Image RibbonCursorLarge
        {
            get
            {
                return GetLargeImage("RibbonCursor");
            }
        }

        public static Image RibbonCursorSmall
        {
            get
            {
                return GetSmallImage("RibbonCursor");
            }
        }

        /// <summary>
        /// The custom-installer icons, for installer, manager, packager and view-subscription, each
        /// pass their own full key, and the plain installer's Small member comes after the manager
        /// and packager pairs.
        /// </summary>
        public static Image RibbonCustomInstallerLarge
        {
            get
            {
                return GetLargeImage("RibbonCustomInstaller");
            }
        }

        public static Image RibbonCustomInstallerManagerLarge
        {
            get
            {
                return GetLargeImage("RibbonCustomInstallerManager");
            }
        }

        public static Image RibbonCustomInstallerManagerSmall
        {
            get
            {
                return GetSmallImage("RibbonCustomInstallerManager");
            }
        }

        public static Image RibbonCustomInstallerPackagerLarge
        {
            get
            {
                return GetLargeImage("RibbonCustomInstallerPackager");
            }
        }

        public static Image RibbonCustomInstallerPackagerSmall
        {
            get
            {
                return GetSmallImage("RibbonCustomInstallerPackager");
            }
        }

        public static Image RibbonCustomInstallerSmall
        {
            get
            {
                return GetSmallImage("RibbonCustomInstaller");
            }
        }

        public static Image RibbonCustomInstallerViewSubscriptionLarge
        {
            get
            {
                return GetLargeImage("RibbonCustomInstallerViewSubscription");
            }
        }

        public static Image RibbonCustomInstallerViewSubscriptionSmall
        {
            get
            {
                return GetSmallImage("RibbonCustomInstallerViewSubscription");
            }
        }

        /// <summary>
        /// Cut is a three-size icon with Large, Medium and Small all keyed "RibbonCut".
        /// </summary>
        public static Image RibbonCutLarge
        {
            get
            {
                return GetLargeImage("RibbonCut");
            }
        }

        public static Image RibbonCutMedium
        {
            get
            {
                return GetMediumImage("RibbonCut");
            }
        }

        public static Image RibbonCutSmall
        {
            get
            {
                return GetSmallImage("RibbonCut");
            }
        }

        public static Image RibbonDashboardLarge
        {
            get
            {
                return GetLargeImage("RibbonDashboard");
            }
        }

        public static Image RibbonDashboardSmall
        {
            get
            {
                return GetSmallImage("RibbonDashboard");
            }
        }

        public static Image RibbonDatabaseLarge
        {
            get
            {
                return GetLargeImage("RibbonDatabase");
            }
        }

        public static Image RibbonDatabaseSmall
        {
            get
            {
                return GetSmallImage("RibbonDatabase");
            }
        }

        /// <summary>
        /// Data entry is drawn from the "RibbonAccount" key, so its icon is whatever is stored
        /// under that name, not under a data-entry key.
        /// </summary>
        public static Image RibbonDataEntryLarge
        {
            get
            {
                return GetLargeImage("RibbonAccount");
            }
        }

        public static Image RibbonDataEntrySmall
        {
            get
            {
                return GetSmallImage("RibbonAccount");
            }
        }

        /// <summary>
        /// Data-source export, import and settings follow the usual rule, with each key equal to
        /// the property name minus its size.
        /// </summary>
        public static Image RibbonDataSourceExportLarge
        {
            get
            {
                return GetLargeImage("RibbonDataSourceExport");
            }
        }

        public static Image RibbonDataSourceExportSmall
        {
            get
            {
                return GetSmallImage("RibbonDataSourceExport");
            }
        }

        public static Image RibbonDataSourceImportLarge
        {
            get
            {
                return GetLargeImage("RibbonDataSourceImport");
            }
        }

        public static Image RibbonDataSourceImportSmall
        {
            get
            {
                return GetSmallImage("RibbonDataSourceImport");
            }
        }

        /// <summary>
        /// The key spells "Datasource" with a lower-case s while the property says "DataSource";
        /// the string passed is exactly "RibbonDatasourcePermissions".
        /// </summary>
        public static Image RibbonDataSourcePermissionsLarge
        {
            get
            {
                return GetLargeImage("RibbonDatasourcePermissions");
            }
        }

        public static Image RibbonDataSourcePermissionsSmall
        {
            get
            {
                return GetSmallImage("RibbonDatasourcePermissions");
            }
        }

        public static Image RibbonDataSourceSettingsLarge
        {
            get
            {
                return GetLargeImage("RibbonDataSourceSettings");
            }
        }

        public static Image RibbonDataSourceSettingsSmall
        {
            get
            {
                return GetSmallImage("RibbonDataSourceSettings");
            }
        }

        /// <summary>
        /// The plural property name maps to the singular key "RibbonDataSource", which all three
        /// sizes pass.
        /// </summary>
        public static Image RibbonDataSourcesLarge
        {
            get
            {
                return GetLargeImage("RibbonDataSource");
            }
        }

        public static Image RibbonDataSourcesMedium
        {
            get
            {
                return GetMediumImage("RibbonDataSource");
            }
        }

        public static Image RibbonDataSourcesSmall
        {
            get
            {
                return GetSmallImage("RibbonDataSource");
            }
        }

        public static Image RibbonDefaultSettingsLarge
        {
            get
            {
                return GetLargeImage("RibbonDefaultSettings");
            }
        }

        public static Image RibbonDefaultSettingsSmall
        {
            get
            {
                return GetSmallImage("RibbonDefaultSettings");
            }
        }

        /// <summary>
        /// "RibbonDelete" is the generic delete icon; deleting a snapshot uses a different key,
        /// below.
        /// </summary>
        public static Image RibbonDeleteLarge
        {
            get
            {
                return GetLargeImage("RibbonDelete");
            }
        }

        public static Image RibbonDeleteSmall
        {
            get
            {
                return GetSmallImage("RibbonDelete");
            }
        }

        /// <summary>
        /// The snapshot-delete icon is read from "RibbonScreenshotDelete", with the words in
        /// reverse order and "Screenshot" in place of "Snapshot".
        /// </summary>
        public static Image RibbonDeleteSnapshotLarge
        {
            get
            {
                return GetLargeImage("RibbonScreenshotDelete");
            }
        }

        public static Image RibbonDeleteSnapshotSmall
        {
            get
            {
                return GetSmallImage("RibbonScreenshotDelete");
            }
        }

        public static Image RibbonDescriptionLarge
        {
            get
            {
                return GetLargeImage("RibbonDescription");
            }
        }

        public static Image RibbonDescriptionSmall
        {
            get
            {
                return GetSmallImage("RibbonDescription");
            }
        }

        public static Image RibbonDetailsLarge
        {
            get
            {
                return GetLargeImage("RibbonDetails");
            }
        }

        public static Image RibbonDetailsSmall
        {
            get
            {
                return GetSmallImage("RibbonDetails");
            }
        }

        public static Image RibbonDiagnosticLarge
        {
            get
            {
                return GetLargeImage("RibbonDiagnostic");
            }
        }

        public static Image RibbonDiagnosticSmall
        {
            get
            {
                return GetSmallImage("RibbonDiagnostic");
            }
        }

        /// <summary>
        /// Disconnect has three sizes keyed "RibbonDisconnect"; "RibbonDisconnected", declared
        /// after the Duo members, is a separate key.
        /// </summary>
        public static Image RibbonDisconnectLarge
        {
            get
            {
                return GetLargeImage("RibbonDisconnect");
            }
        }

        public static Image RibbonDisconnectMedium
        {
            get
            {
                return GetMediumImage("RibbonDisconnect");
            }
        }

        public static Image RibbonDisconnectSmall
        {
            get
            {
                return GetSmallImage("RibbonDisconnect");
            }
        }

        /// <summary>
        /// Dock, Document and DownArrow each come as a Large and Small pair sharing one key;
        /// "RibbonDocument" differs from the "RibbonNewDocument" key used by the create-share
        /// properties.
        /// </summary>
        public static Image RibbonDockLarge
        {
            get
            {
                return GetLargeImage("RibbonDock");
            }
        }

        public static Image RibbonDockSmall
        {
            get
            {
                return GetSmallImage("RibbonDock");
            }
        }

        public static Image RibbonDocumentLarge
        {
            get
            {
                return GetLargeImage("RibbonDocument");
            }
        }

        public static Image RibbonDocumentSmall
        {
            get
            {
                return GetSmallImage("RibbonDocument");
            }
        }

        public static Image RibbonDownArrowLarge
        {
            get
            {
                return GetLargeImage("RibbonDownArrow");
            }
        }

        public static Image RibbonDownArrowSmall
        {
            get
            {
                return GetSmallImage("RibbonDownArrow");
            }
        }

        /// <summary>
        /// Download is declared in Medium and Small only; there is no Large member in this set for
        /// "RibbonDownload".
        /// </summary>
        public static Image RibbonDownloadMedium
        {
            get
            {
                return GetMediumImage("RibbonDownload");
            }
        }

        public static Image RibbonDownloadSmall
        {
            get
            {
                return GetSmallImage("RibbonDownload");
            }
        }

        /// <summary>
        /// Large and Small share the "RibbonDPS" key.
        /// </summary>
        public static Image RibbonDPSLarge
        {
            get
            {
                return GetLargeImage("RibbonDPS");
            }
        }

        public static Image RibbonDPSSmall
        {
            get
            {
                return GetSmallImage("RibbonDPS");
            }
        }

        /// <summary>
        /// The Duo passcode, phone, push and SMS icons each have their own key matching the
        /// property name; device selection, below, does not.
        /// </summary>
        public static Image RibbonDuoPasscodeLarge
        {
            get
            {
                return GetLargeImage("RibbonDuoPasscode");
            }
        }

        public static Image RibbonDuoPasscodeSmall
        {
            get
            {
                return GetSmallImage("RibbonDuoPasscode");
            }
        }

        public static Image RibbonDuoPhoneLarge
        {
            get
            {
                return GetLargeImage("RibbonDuoPhone");
            }
        }

        public static Image RibbonDuoPhoneSmall
        {
            get
            {
                return GetSmallImage("RibbonDuoPhone");
            }
        }

        public static Image RibbonDuoPushLarge
        {
            get
            {
                return GetLargeImage("RibbonDuoPush");
            }
        }

        public static Image RibbonDuoPushSmall
        {
            get
            {
                return GetSmallImage("RibbonDuoPush");
            }
        }

        /// <summary>
        /// Device selection takes the "RibbonFocus" key, so its icon is whatever is stored under
        /// that name rather than under a Duo key.
        /// </summary>
        public static Image RibbonDuoSelectDeviceLarge
        {
            get
            {
                return GetLargeImage("RibbonFocus");
            }
        }

        public static Image RibbonDuoSelectDeviceSmall
        {
            get
            {
                return GetSmallImage("RibbonFocus");
            }
        }

        public static Image RibbonDuoSmsLarge
        {
            get
            {
                return GetLargeImage("RibbonDuoSms");
            }
        }

        public static Image RibbonDuoSmsSmall
        {
            get
            {
                return GetSmallImage("RibbonDuoSms");
            }
        }

        /// <summary>
        /// Declared after the Duo members but looked up only by "RibbonDisconnected", which is
        /// distinct from the "RibbonDisconnect" key above.
        /// </summary>
        public static Image RibbonDisconnectedLarge
        {
            get
            {
                return GetLargeImage("RibbonDisconnected");
            }
        }

        public static Image RibbonDisconnectedSmall
        {
            get
            {
                return GetSmallImage("RibbonDisconnected");
            }
        }

        /// <summary>
        /// Duplicate uses one key for both sizes.
        /// </summary>
        public static Image RibbonDuplicateLarge
        {
            get
            {
                return GetLargeImage("RibbonDuplicate");
            }
        }

        public static Image RibbonDuplicateSmall
        {
            get
            {
                return GetSmallImage("RibbonDuplicate");
            }
        }

        /// <summary>
        /// Large and Small share the "RibbonDWL" key.
        /// </summary>
        public static Image RibbonDWLLarge
        {
            get
            {
                return GetLargeImage("RibbonDWL");
            }
        }

        public static Image RibbonDWLSmall
        {
            get
            {
                return GetSmallImage("RibbonDWL");
            }
        }

        /// <summary>
        /// The batch-action properties pass "RibbonEditBatch", the same key as RibbonEditBatchLarge
        /// and RibbonEditBatchSmall below, so both pairs ask their helper for the same image.
        /// </summary>
        public static Image RibbonEditBatchActionLarge
        {
            get
            {
                return GetLargeImage("RibbonEditBatch");
            }
        }

        public static Image RibbonEditBatchActionSmall
        {
            get
            {
                return GetSmallImage("RibbonEditBatch");
            }
        }
        /// <summary>
        /// Same key as the batch-action pair above; a different image for one of the two pairs
        /// would need a different literal here or there.
        /// </summary>
        public static Image RibbonEditBatchLarge
        {
            get
            {
                return GetLargeImage("RibbonEditBatch");
            }
        }

        public static Image RibbonEditBatchSmall
        {
            get
            {
                return GetSmallImage("RibbonEditBatch");
            }
        }

        /// <summary>
        /// "RibbonEditGroup" and "RibbonEditTags" are standalone keys, not derived from the plain
        /// "RibbonEdit" key.
        /// </summary>
        public static Image RibbonEditGroupLarge
        {
            get
            {
                return GetLargeImage("RibbonEditGroup");
            }
        }

        public static Image RibbonEditGroupSmall
        {
            get
            {
                return GetSmallImage("RibbonEditGroup");
            }
        }

        /// <summary>
        /// Edit is a three-size icon: Large, Medium and Small all pass "RibbonEdit".
        /// </summary>
        public static Image RibbonEditLarge
        {
            get
            {
                return GetLargeImage("RibbonEdit");
            }
        }

        public static Image RibbonEditMedium
        {
            get
            {
                return GetMediumImage("RibbonEdit");
            }
        }

        public static Image RibbonEditSmall
        {
            get
            {
                return GetSmallImage("RibbonEdit");
            }
        }

        public static Image RibbonEditTagsLarge
        {
            get
            {
                return GetLargeImage("RibbonEditTags");
            }
        }

        public static Image RibbonEditTagsSmall
        {
            get
            {
                return GetSmallImage("RibbonEditTags");
            }
        }

        public static Image RibbonEmbeddedLarge
        {
            get
            {
                return GetLargeImage("RibbonEmbedded");
            }
        }

        public static Image RibbonEmbeddedSmall
        {
            get
            {
                return GetSmallImage("RibbonEmbedded");
            }
        }

        /// <summary>
        /// Encryption-key and embedded icons each use a key equal to the property name minus its
        /// size.
        /// </summary>
        public static Image RibbonEncryptionKeyLarge
        {
            get
            {
                return GetLargeImage("RibbonEncryptionKey");
            }
        }

        public static Image RibbonEncryptionKeySmall
        {
            get
            {
                return GetSmallImage("RibbonEncryptionKey");
            }
        }

        /// <summary>
        /// Entry history is read from the shorter "RibbonHistory" key, which is unrelated to
        /// "RibbonCleanUpEntryHistory" used by the clean-up properties.
        /// </summary>
        public static Image RibbonEntryHistoryLarge
        {
            get
            {
                return GetLargeImage("RibbonHistory");
            }
        }

        public static Image RibbonEntryHistorySmall
        {
            get
            {
                return GetSmallImage("RibbonHistory");
            }
        }

        /// <summary>
        /// Entry states uses its own key in both sizes.
        /// </summary>
        public static Image RibbonEntryStatesLarge
        {
            get
            {
                return GetLargeImage("RibbonEntryStates");
            }
        }

        public static Image RibbonEntryStatesSmall
        {
            get
            {
                return GetSmallImage("RibbonEntryStates");
            }
        }

        /// <summary>
        /// Only a Small property is declared here for "RibbonError"; no Large or Medium member
        /// exists in this set for that key.
        /// </summary>
        public static Image RibbonErrorSmall
        {
            get
            {
                return GetSmallImage("RibbonError");
            }
        }

        /// <summary>
        /// "RibbonEventSubscriptionConsole" and "RibbonEventSubscription" are separate keys, so the
        /// console icon does not fall back to the subscription icon.
        /// </summary>
        public static Image RibbonEventSubscriptionConsoleLarge
        {
            get
            {
                return GetLargeImage("RibbonEventSubscriptionConsole");
            }
        }

        public static Image RibbonEventSubscriptionConsoleSmall
        {
            get
            {
                return GetSmallImage("RibbonEventSubscriptionConsole");
            }
        }

        public static Image RibbonEventSubscriptionLarge
        {
            get
            {
                return GetLargeImage("RibbonEventSubscription");
            }
        }

        public static Image RibbonEventSubscriptionSmall
        {
            get
            {
                return GetSmallImage("RibbonEventSubscription");
            }
        }

        /// <summary>
        /// Event viewer, Excel and execute-macro each pass a key equal to the property name minus
        /// its size, in Large and Small.
        /// </summary>
        public static Image RibbonEventViewerLarge
        {
            get
            {
                return GetLargeImage("RibbonEventViewer");
            }
        }

        public static Image RibbonEventViewerSmall
        {
            get
            {
                return GetSmallImage("RibbonEventViewer");
            }
        }

        public static Image RibbonExcelLarge
        {
            get
            {
                return GetLargeImage("RibbonExcel");
            }
        }

        public static Image RibbonExcelSmall
        {
            get
            {
                return GetSmallImage("RibbonExcel");
            }
        }

        public static Image RibbonExecuteMacroLarge
        {
            get
            {
                return GetLargeImage("RibbonExecuteMacro");
            }
        }

        public static Image RibbonExecuteMacroSmall
        {
            get
            {
                return GetSmallImage("RibbonExecuteMacro");
            }
        }

        /// <summary>
        /// "RibbonExitFullscreen" and "RibbonExit" are different keys, so leaving fullscreen and
        /// exiting can show different icons.
        /// </summary>
        public static Image RibbonExitFullscreenLarge
        {
            get
            {
                return GetLargeImage("RibbonExitFullscreen");
            }
        }

        public static Image RibbonExitFullscreenSmall
        {
            get
            {
                return GetSmallImage("RibbonExitFullscreen");
            }
        }

        public static Image RibbonExitLarge
        {
            get
            {
                return GetLargeImage("RibbonExit");
            }
        }

        public static Image RibbonExitSmall
        {
            get
            {
                return GetSmallImage("RibbonExit");
            }
        }

        /// <summary>
        /// Expand-all is declared only in Large here, unlike collapse-all, which has both sizes; a
        /// small expand-all icon would need its own property passing "RibbonExpandAll" to
        /// GetSmallImage.
        /// </summary>
        public static Image RibbonExpandAllLarge
        {
            get
            {
                return GetLargeImage("RibbonExpandAll");
            }
        }

    }
}
