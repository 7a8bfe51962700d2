/*
 * Gives typed static access to the string resources embedded under the base name
 * Daldevel.RemoteDesktopManager.Properties.UIResources. Each string property calls GetString on
 * one shared ResourceManager, built on first use, with the property's own name as the key and the
 * culture held in Culture. No string is cached in this class: every read goes back to the
 * ResourceManager, so setting Culture changes what the next read of any property returns. The
 * class holds no instance state; all access goes through its static members.
 */
using System.Globalization;
using System.Resources;

namespace Daldevel.RemoteDesktopManager.Properties
{
    /// <summary>
    /// Labels and button texts. Strongly typed access to UIResources.resx.
    /// </summary>
    public class UIResources
    {
        /// <summary>
        /// Built by the ResourceManager getter on its first read and then reused by every property;
        /// nothing else assigns it.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Null until Culture is set. With null, GetString looks up strings for the calling
        /// thread's current UI culture, falling back through parent cultures to the neutral
        /// resources.
        /// </summary>
        private static CultureInfo resourceCulture;

        /// <summary>
        /// Internal, so code outside this assembly cannot create instances; an instance would hold
        /// nothing, since every member is static.
        /// </summary>
        internal UIResources() { }

        public static ResourceManager ResourceManager
        {
            get
            {
                // Creation waits until the first string is requested, so loading the class reads
                // no resource data.
                if (resourceMan == null)
                {
                    // The base name must match the manifest name of the resources embedded in this
                    // assembly. If no resources are found under it, GetString throws
                    // MissingManifestResourceException instead of returning null.
                    resourceMan = new ResourceManager("Daldevel.RemoteDesktopManager.Properties.UIResources", typeof(UIResources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Shared by every property of the class. Setting a culture overrides the thread's UI
        /// culture for all later lookups, and setting it back to null restores that default.
        /// </summary>
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Each property passes its own name as the key. If the resources exist but lack that key,
        /// GetString returns null, so callers get null instead of an exception.
        /// </summary>
        public static string butCancel => ResourceManager.GetString("butCancel", resourceCulture);

        public static string butConfigure => ResourceManager.GetString("butConfigure", resourceCulture);

        public static string butOk => ResourceManager.GetString("butOk", resourceCulture);

        public static string butSkip => ResourceManager.GetString("butSkip", resourceCulture);

        public static string butSkipAll => ResourceManager.GetString("butSkipAll", resourceCulture);

        public static string butUpgrade => ResourceManager.GetString("butUpgrade", resourceCulture);

        public static string gbDisabled => ResourceManager.GetString("gbDisabled", resourceCulture);

        public static string gbDisplay => ResourceManager.GetString("gbDisplay", resourceCulture);

        public static string gbOneTimePassword => ResourceManager.GetString("gbOneTimePassword", resourceCulture);

        public static string lblAllowOffline => ResourceManager.GetString("lblAllowOffline", resourceCulture);

        public static string lblBadKey => ResourceManager.GetString("lblBadKey", resourceCulture);

        public static string lblCheckedOut => ResourceManager.GetString("lblCheckedOut", resourceCulture);

        public static string lblClearClipboardDelay => ResourceManager.GetString("lblClearClipboardDelay", resourceCulture);

        public static string lblClipboardCopyMethod => ResourceManager.GetString("lblClipboardCopyMethod", resourceCulture);

        public static string lblCopyrightX => ResourceManager.GetString("lblCopyrightX", resourceCulture);

        public static string lblCreatedBy => ResourceManager.GetString("lblCreatedBy", resourceCulture);

        public static string lblCreationDate => ResourceManager.GetString("lblCreationDate", resourceCulture);

        public static string lblCredentialCopyOptions => ResourceManager.GetString("lblCredentialCopyOptions", resourceCulture);

        public static string lblCustomFieldTitle1 => ResourceManager.GetString("lblCustomFieldTitle1", resourceCulture);

        public static string lblCustomFieldTitle2 => ResourceManager.GetString("lblCustomFieldTitle2", resourceCulture);

        public static string lblCustomFieldTitle3 => ResourceManager.GetString("lblCustomFieldTitle3", resourceCulture);

        public static string lblCustomFieldTitle4 => ResourceManager.GetString("lblCustomFieldTitle4", resourceCulture);

        public static string lblCustomFieldTitle5 => ResourceManager.GetString("lblCustomFieldTitle5", resourceCulture);

        /// <summary>
        /// This key is separate from the five numbered custom field title keys above, and each of
        /// the six is looked up on its own.
        /// </summary>
        public static string lblCustomFieldTitleX => ResourceManager.GetString("lblCustomFieldTitleX", resourceCulture);

        public static string lblDataSourceConfig => ResourceManager.GetString("lblDataSourceConfig", resourceCulture);

        public static string lblDataSourceSettings => ResourceManager.GetString("lblDataSourceSettings", resourceCulture);

        public static string lblDecryptionErrorMaybeBadCipher => ResourceManager.GetString("lblDecryptionErrorMaybeBadCipher", resourceCulture);

        public static string lblDecryptionErrorMaybeBadKey => ResourceManager.GetString("lblDecryptionErrorMaybeBadKey", resourceCulture);

        public static string lblDefault => ResourceManager.GetString("lblDefault", resourceCulture);

        public static string lblDescription => ResourceManager.GetString("lblDescription", resourceCulture);

        public static string lblDotNetRunTimeLabel => ResourceManager.GetString("lblDotNetRunTimeLabel", resourceCulture);

        public static string lblEnterPassword => ResourceManager.GetString("lblEnterPassword", resourceCulture);

        public static string lblExpiration => ResourceManager.GetString("lblExpiration", resourceCulture);

        public static string lblFolder => ResourceManager.GetString("lblFolder", resourceCulture);

        public static string lblGroupPolicySettings => ResourceManager.GetString("lblGroupPolicySettings", resourceCulture);

        public static string lblHost => ResourceManager.GetString("lblHost", resourceCulture);

        public static string lblInvalidKeySizeSpecified => ResourceManager.GetString("lblInvalidKeySizeSpecified", resourceCulture);

        public static string lblInvalidPassword => ResourceManager.GetString("lblInvalidPassword", resourceCulture);

        public static string lblKeywords => ResourceManager.GetString("lblKeywords", resourceCulture);

        public static string lblLockedEdit => ResourceManager.GetString("lblLockedEdit", resourceCulture);

        public static string lblMB => ResourceManager.GetString("lblMB", resourceCulture);

        public static string lblMemoryUsageValue => ResourceManager.GetString("lblMemoryUsageValue", resourceCulture);

        public static string lblModifiedBy => ResourceManager.GetString("lblModifiedBy", resourceCulture);

        public static string lblModifiedOn => ResourceManager.GetString("lblModifiedOn", resourceCulture);

        public static string lblMonitor => ResourceManager.GetString("lblMonitor", resourceCulture);

        public static string lblName => ResourceManager.GetString("lblName", resourceCulture);

        public static string lblNoDataToDisplay => ResourceManager.GetString("lblNoDataToDisplay", resourceCulture);

        public static string lblOfflineMode => ResourceManager.GetString("lblOfflineMode", resourceCulture);

        public static string lblPleaseEnterThePassword => ResourceManager.GetString("lblPleaseEnterThePassword", resourceCulture);

        public static string lblRunningSinceValue => ResourceManager.GetString("lblRunningSinceValue", resourceCulture);

        public static string lblUnknown => ResourceManager.GetString("lblUnknown", resourceCulture);

        public static string lblUrl => ResourceManager.GetString("lblUrl", resourceCulture);

        public static string lblUserName => ResourceManager.GetString("lblUserName", resourceCulture);

        public static string lblUserSettings => ResourceManager.GetString("lblUserSettings", resourceCulture);

        public static string lblValue => ResourceManager.GetString("lblValue", resourceCulture);

        public static string lblVault => ResourceManager.GetString("lblVault", resourceCulture);

        public static string lblVPNType => ResourceManager.GetString("lblVPNType", resourceCulture);

        /// <summary>
        /// This is the only key here with the mnu prefix, and it is looked up the same way as the
        /// but, gb and lbl keys above.
        /// </summary>
        public static string mnuAutomaticAutofillWeb => ResourceManager.GetString("mnuAutomaticAutofillWeb", resourceCulture);
    }
}
