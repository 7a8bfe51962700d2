/*
 * Converts part of the option settings between stored string form and live objects, mainly the
 * settings that are stored encrypted. The data source list and three two-factor secrets each pair
 * a serialized string property with an in-memory value. The getter wraps the value in a
 * Key()-based layer and, when application-password encryption is on, in a second outer layer; the
 * setter removes the layers in reverse order. When application-password encryption is on but
 * ApplicationPassword is null, the setter stores the raw strings in the matching XmlIgnore'd
 * *Plain properties and the getter hands them back unchanged, so a save keeps them. The remaining
 * members are flat settings and array wrappers that expose internal lists to XML serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Cryptography;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    public partial class Option : IOption
    {
        /// <summary>
        /// Stored form of the data source list: one string per data source, built from
        /// DataSourcesLegacy on read and rebuilt into dataSourceList and dataSourceArray on write.
        /// </summary>
        public string[] EncryptedDataSources
        {
            get
            {
                // ApplicationPassword is null here, so the entries cannot be re-encrypted. The
                // strings kept by the setter go back out unchanged.
                if (ApplicationPasswordEncrypt && ApplicationPassword == null)
                {
                    return EncryptedDataSourcesPlain;
                }

                var list = new List<string>();

                foreach (var dataSourceLegacy in DataSourcesLegacy)
                {
                    // Reading this property changes state: each legacy data source gets the
                    // current LockManager.VersionStamp before it is serialized.
                    dataSourceLegacy.VersionStamp = LockManager.VersionStamp;
                    // Entry layout is a space, the runtime type name, a pipe, then the serialized
                    // object. A data source of type T gives " T|<serialized T>". The setter trims
                    // the leading space and splits at the first pipe.
                    string text = " " + dataSourceLegacy.GetType().Name + "|" +
                                    SerializationManager.SaveObjectToString(dataSourceLegacy);
                    text = UnsafeEncryptionManager.Obfuscate(text, Key());

                    // The outer layer is added only when EncryptionInfo is set. Its byte result is
                    // stored as Base64 text.
                    if (ApplicationPasswordEncrypt && EncryptionInfo != null)
                    {
                        text = Convert.ToBase64String(UnsafeAdvancedEncryptionManager.ApplicationPasswordEncrypt(text));
                    }

                    list.Add(text);
                }

                // Raw entries the setter could not decode come after the decoded ones. This keeps
                // them in the saved output.
                if (EncryptedDataSourcesPlain != null)
                {
                    list.AddRange(EncryptedDataSourcesPlain);
                }

                return list.ToArray();
            }
            set
            {
                // Returns before DataSourceListClear, so null input, an empty array, or
                // Embedded32Manager.IsEmbedded32 leaves the current list untouched.
                if (value == null || value.Length == 0 || Embedded32Manager.IsEmbedded32)
                {
                    return;
                }

                DataSourceListClear();

                // Locked case: nothing is decoded, and the whole array is kept verbatim for the
                // getter to return.
                if (ApplicationPasswordEncrypt && ApplicationPassword == null)
                {
                    EncryptedDataSourcesPlain = value;
                    return;
                }

                // Clears raw entries from an earlier load so they are not appended twice. The
                // fallback path below may refill this property.
                EncryptedDataSourcesPlain = null;

                foreach (string encrypted in value)
                {
                    string current = encrypted;
                    DataSources.BaseConnectionDataSource dataSource;
                    Type dataSourceType;

                    try
                    {
                        if (ApplicationPasswordEncrypt)
                        {
                            // The decrypt condition differs from the getter's encrypt condition:
                            // it also runs when only ApplicationPassword is set. The result is
                            // read as UTF-8.
                            if (EncryptionInfo != null || ApplicationPassword != null)
                            {
                                current = System.Text.Encoding.UTF8.GetString(UnsafeAdvancedEncryptionManager.ApplicationPasswordDecrypt(current));
                            }
                        }

                        current = UnsafeEncryptionManager.Deobfuscate(current, Key());
                        // Splits at the first pipe, so later pipes stay in the serialized data. If
                        // there is no pipe, IndexOf returns -1, Substring throws, and control goes
                        // to the fallback in the catch block.
                        int index = current.IndexOf("|", StringComparison.Ordinal);
                        string typeName = current.Substring(0, index);
                        string datas = current.Substring(index + 1);

                        // Trim removes the leading space the getter writes before the type name.
                        // An unknown type name is logged and the entry is dropped without being
                        // kept.
                        dataSourceType = DataSourceTypeManager.FindType(typeName.Trim());
                        if (dataSourceType == null)
                        {
                            LogManager.LogDebug("Unable to find the data source type", Daldevel.RemoteDesktopManager.DebugLevel.Level1);
                            continue;
                        }

                        // If deserialization gives an object that is not a
                        // BaseConnectionDataSource, the cast returns null and the entry is skipped
                        // without a log.
                        dataSource = SerializationManager.LoadObjectFromString(datas, dataSourceType) as DataSources.BaseConnectionDataSource;
                        if (dataSource == null)
                        {
                            continue;
                        }
                        
                        // Migrate runs before the source joins the list, so the list only holds
                        // migrated sources.
                        dataSource.Migrate();
                        dataSourceList.Add(dataSource);
                    }
                    catch(Exception ex)
                    {
                        // Fallback format: the original entry, not the partly decoded one, read as
                        // Base64 of a UTF-8 XML document. Bad Base64 throws FormatException into
                        // the inner catch.
                        try
                        {
                            var bytes = Convert.FromBase64String(encrypted);
                            string tmp = System.Text.Encoding.UTF8.GetString(bytes);

                            // Entries that decode from Base64 but do not start with an XML
                            // declaration are neither loaded nor kept.
                            if (tmp.StartsWith("<?xml"))
                            {
                                // An XML declaration is not a node, so the first node is normally
                                // the root element. If it is a comment or processing instruction
                                // instead, the entry is skipped.
                                if (!(XDocument.Parse(tmp).Nodes().FirstOrDefault() is XElement node))
                                {
                                    continue;
                                }

                                // In this format the root element's name is the type name, and the
                                // whole document is deserialized.
                                dataSourceType = DataSourceTypeManager.FindType(node.Name.ToString());
                                if (dataSourceType == null)
                                {
                                    LogManager.LogDebug("Unable to find the data source type", Daldevel.RemoteDesktopManager.DebugLevel.Level1);
                                    continue;
                                }

                                dataSource = SerializationManager.LoadObjectFromString(tmp, dataSourceType) as DataSources.BaseConnectionDataSource;
                                if (dataSource == null)
                                {
                                    continue;
                                }
                                
                                dataSource.Migrate();
                                dataSourceList.Add(dataSource);
                            }
                        }
                        catch
                        {
                            // Both formats failed. The original exception is logged and this raw
                            // entry is kept so a save writes it back. Entries already
                            // parsed stay in the list.
                            LogManager.LogDebug(ex); 
                            EncryptedDataSourcesPlain = (EncryptedDataSourcesPlain ?? new string[0]).Concat(new[] { encrypted }).ToArray();
                        }
                    }
                }

                // Ordinal sort by Name, so uppercase letters sort before lowercase: "Zeta" comes
                // before "alpha". A null Name sorts first.
                dataSourceList.Sort((aDataSourceA, aDataSourceB) => string.CompareOrdinal(aDataSourceA.Name, aDataSourceB.Name));
                // dataSourceArray is a snapshot taken after sorting. Later changes to
                // dataSourceList do not reach it until the next assignment.
                dataSourceArray = dataSourceList.ToArray();
            }
        }
        
        /// <summary>
        /// Holds data source entries that were kept undecoded, either because the password was
        /// missing or because both formats failed. XmlIgnore keeps it out of the serialized output;
        /// only EncryptedDataSources carries them.
        /// </summary>
        [XmlIgnore]
        public string[] EncryptedDataSourcesPlain { get; set; }

        /// <summary>
        /// Stored form of TwoFactorDuo. Example with a master key: TwoFactorDuo is encrypted under
        /// Key() to Base64 text, and that text is encrypted again under the master key to Base64.
        /// The setter decrypts with the master key first, then with Key().
        /// </summary>
        [DefaultValue("")]
        public string EncryptedTwoFactorDuo
        {
            get
            {
                // Locked case: returns whatever raw value the setter kept, which may be null.
                if (ApplicationPasswordEncrypt && ApplicationPassword == null)
                {
                    return EncryptedTwoFactorDuoPlain;
                }

                string duo;

                try
                {
                    // The getter and setter pass the same 10000 argument to Managed on each layer.
                    duo = Managed.EncryptWithPasswordAsBase64String(TwoFactorDuo, Key(), 10000);

                    // The master key bytes are read as a UTF-8 string and used as the password for
                    // the outer layer. With no master key, the output has only the Key() layer.
                    if (ApplicationPasswordEncrypt && UnsafeAdvancedEncryptionManager.Masterkey != null)
                    {
                        duo = Managed.EncryptWithPasswordAsBase64String(duo, System.Text.Encoding.UTF8.GetString(UnsafeAdvancedEncryptionManager.Masterkey), 10000);
                    }
                }
                catch (DaldevelCryptoException ex)
                {
                    // Only DaldevelCryptoException is caught. On failure the last raw value is
                    // returned instead of a fresh encryption; other exceptions propagate.
                    LogManager.LogDebug(ex);
                    return EncryptedTwoFactorDuoPlain;
                }

                return duo;
            }
            set
            {
                // Empty or null input never overwrites TwoFactorDuo. Because of DefaultValue(""),
                // an empty stored value can simply be absent.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                // Without ApplicationPassword the value is kept raw and TwoFactorDuo is not
                // changed.
                if (ApplicationPasswordEncrypt && ApplicationPassword == null)
                {
                    EncryptedTwoFactorDuoPlain = value;
                    return;
                }

                string duo = value;

                try
                {
                    // Removes the outer master-key layer first, the reverse of the order in the
                    // getter.
                    if (ApplicationPasswordEncrypt && UnsafeAdvancedEncryptionManager.Masterkey != null)
                    {
                        duo = Managed.DecryptWithPasswordAsUtf8String(value, System.Text.Encoding.UTF8.GetString(UnsafeAdvancedEncryptionManager.Masterkey), 10000);
                    }

                    duo = Managed.DecryptWithPasswordAsUtf8String(duo, Key(), 10000);
                }
                catch (DaldevelCryptoException ex)
                {
                    // On a decrypt failure the raw input is kept for the getter's failure path,
                    // and TwoFactorDuo keeps its previous value.
                    LogManager.LogDebug(ex);
                    EncryptedTwoFactorDuoPlain = value;
                    return;
                }

                // TwoFactorDuo is assigned only after both layers decrypt without error.
                TwoFactorDuo = duo;
            }
        }

        /// <summary>
        /// Raw stored Duo value kept while it cannot be decrypted. XmlIgnore keeps it out of the
        /// serialized output.
        /// </summary>
        [XmlIgnore]
        public string EncryptedTwoFactorDuoPlain { get; set; }

        /// <summary>
        /// Same layering, locked handling and failure handling as EncryptedTwoFactorDuo, applied to
        /// TwoFactorGoogleAuthenticator.
        /// </summary>
        [DefaultValue("")]
        public string EncryptedTwoFactorGoogleAuthenticator
        {
            get
            {
                if (ApplicationPasswordEncrypt && ApplicationPassword == null)
                {
                    return EncryptedTwoFactorGoogleAuthenticatorPlain;
                }

                string googleAuthenticator;

                try
                {
                    googleAuthenticator = Managed.EncryptWithPasswordAsBase64String(TwoFactorGoogleAuthenticator, Key(), 10000);

                    // Outer layer only when a master key exists. The setter must see the same
                    // master key to remove it.
                    if (ApplicationPasswordEncrypt && UnsafeAdvancedEncryptionManager.Masterkey != null)
                    {
                        googleAuthenticator = Managed.EncryptWithPasswordAsBase64String(googleAuthenticator, System.Text.Encoding.UTF8.GetString(UnsafeAdvancedEncryptionManager.Masterkey), 10000);
                    }
                }
                catch (DaldevelCryptoException ex)
                {
                    LogManager.LogDebug(ex);
                    return EncryptedTwoFactorGoogleAuthenticatorPlain;
                }

                return googleAuthenticator;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                // Without ApplicationPassword the value is kept raw in
                // EncryptedTwoFactorGoogleAuthenticatorPlain and the live value is untouched.
                if (ApplicationPasswordEncrypt && ApplicationPassword == null)
                {
                    EncryptedTwoFactorGoogleAuthenticatorPlain = value;
                    return;
                }

                string googleAuthenticator = value;

                try
                {
                    if (ApplicationPasswordEncrypt && UnsafeAdvancedEncryptionManager.Masterkey != null)
                    {
                        googleAuthenticator = Managed.DecryptWithPasswordAsUtf8String(value, System.Text.Encoding.UTF8.GetString(UnsafeAdvancedEncryptionManager.Masterkey), 10000);
                    }

                    googleAuthenticator = Managed.DecryptWithPasswordAsUtf8String(googleAuthenticator, Key(), 10000);
                }
                catch (DaldevelCryptoException ex)
                {
                    // The raw input is kept so the getter's failure path can write it back
                    // unchanged.
                    LogManager.LogDebug(ex);
                    EncryptedTwoFactorGoogleAuthenticatorPlain = value;
                    return;
                }

                TwoFactorGoogleAuthenticator = googleAuthenticator;
            }
        }

        [XmlIgnore]
        public string EncryptedTwoFactorGoogleAuthenticatorPlain { get; set; }

        /// <summary>
        /// Same layering, locked handling and failure handling as EncryptedTwoFactorDuo, applied to
        /// TwoFactorYubiKey.
        /// </summary>
        [DefaultValue("")]
        public string EncryptedTwoFactorYubiKey
        {
            get
            {
                if (ApplicationPasswordEncrypt && ApplicationPassword == null)
                {
                    return EncryptedTwoFactorYubiKeyPlain;
                }

                string yubiKey;

                try
                {
                    yubiKey = Managed.EncryptWithPasswordAsBase64String(TwoFactorYubiKey, Key(), 10000);

                    if (ApplicationPasswordEncrypt && UnsafeAdvancedEncryptionManager.Masterkey != null)
                    {
                        yubiKey = Managed.EncryptWithPasswordAsBase64String(yubiKey, System.Text.Encoding.UTF8.GetString(UnsafeAdvancedEncryptionManager.Masterkey), 10000);
                    }
                }
                catch (DaldevelCryptoException ex)
                {
                    LogManager.LogDebug(ex);
                    return EncryptedTwoFactorYubiKeyPlain;
                }

                return yubiKey;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                // Without ApplicationPassword the value is kept raw in
                // EncryptedTwoFactorYubiKeyPlain.
                if (ApplicationPasswordEncrypt && ApplicationPassword == null)
                {
                    EncryptedTwoFactorYubiKeyPlain = value;
                    return;
                }

                string yubiKey = value;

                try
                {
                    if (ApplicationPasswordEncrypt && UnsafeAdvancedEncryptionManager.Masterkey != null)
                    {
                        yubiKey = Managed.DecryptWithPasswordAsUtf8String(value, System.Text.Encoding.UTF8.GetString(UnsafeAdvancedEncryptionManager.Masterkey), 10000);
                    }

                    // The inner Key() layer comes off last, giving the plain TwoFactorYubiKey
                    // value.
                    yubiKey = Managed.DecryptWithPasswordAsUtf8String(yubiKey, Key(), 10000);
                }
                catch (DaldevelCryptoException ex)
                {
                    LogManager.LogDebug(ex);
                    EncryptedTwoFactorYubiKeyPlain = value;
                    return;
                }

                TwoFactorYubiKey = yubiKey;
            }
        }

        [XmlIgnore]
        public string EncryptedTwoFactorYubiKeyPlain { get; set; }

        /// <summary>
        /// When non-null, the EncryptedDataSources getter adds the application-password layer to
        /// each entry. DefaultValue only controls whether the serializer omits the value; it does
        /// not assign it.
        /// </summary>
        [DefaultValue("")]
        public string EncryptionInfo { get; set; }

        [DefaultValue(true)]
        public bool EnsureKeePassPresent { get; set; }

        [DefaultValue("")]
        public string ErrorCompany { get; set; }

        [DefaultValue("")]
        public string ErrorEmail { get; set; }

        [DefaultValue(true)]
        public bool ErrorIncludeDiagnostic { get; set; }

        [DefaultValue("")]
        public string ErrorName { get; set; }

        /// <summary>
        /// The getter returns a copy, so changing the returned array does not change excludedTypes.
        /// The setter replaces the contents, and null leaves the list empty.
        /// </summary>
        public string[] ExcludedTypes
        {
            get => excludedTypes.ToArray();

            set
            {
                excludedTypes.Clear();
                if (value == null)
                {
                    return;
                }

                excludedTypes.AddRange(value);
            }
        }

        [DefaultValue(false)]
        public bool ExcludeDisabledAndExpired { get; set; }

        /// <summary>
        /// Serializable array view of ExecutableOverrideList. Setting it replaces the list
        /// contents, and null clears the list.
        /// </summary>
        public CustomInstallationPath[] ExecutableOverrideArray
        {
            get => ExecutableOverrideList.ToArray();

            set
            {
                ExecutableOverrideList.Clear();
                if (value == null)
                {
                    return;
                }

                ExecutableOverrideList.AddRange(value);
            }
        }

        /// <summary>
        /// Live list behind ExecutableOverrideArray. XmlIgnore keeps it from being serialized a
        /// second time.
        /// </summary>
        [XmlIgnore]
        public List<CustomInstallationPath> ExecutableOverrideList => executableOverrideList;

        [DefaultValue(false)]
        public bool ExpandSelectionTreeView { get; set; }

        [DefaultValue(false)]
        public bool FavoriteApplyFilter { get; set; }

        [DefaultValue(true)]
        public bool FavoriteListViewShowGroups { get; set; }

        [DefaultValue(true)]
        public bool FavoriteShowSubConnections { get; set; }

        [DefaultValue("")]
        public string FilezillaInstallationPath { get; set; }

        /// <summary>
        /// Serializable view of Filters, used in place of the XmlIgnore'd binding list.
        /// </summary>
        public string[] FilterArray
        {
            get
            {
                var tmp = new List<string>();

                foreach (var str in Filters)
                {
                    // Drops entries that are empty or whitespace after trimming, but keeps the
                    // original untrimmed text. Example: [" ssh ", "", "  "] reads back as [" ssh
                    // "].
                    if (!string.IsNullOrEmpty(StringUtils.NullToEmpty(str).Trim()))
                    {
                        tmp.Add(str);
                    }
                }

                return tmp.ToArray();
            }
            set
            {
                // The setter adds every entry without filtering, so blank entries stay in Filters
                // until they are skipped on the next read.
                filters.Clear();
                if (value == null)
                {
                    return;
                }

                foreach (var str in value)
                {
                    filters.Add(str);
                }
            }
        }

        [DefaultValue(false)]
        public bool FilterIgnoreDiacriticalMarks { get; set; }

        [DefaultValue(300)]
        public int FilterInterval { get; set; }

        [DefaultValue(FilterLocation.OnTop)]
        public FilterLocation FilterLocation { get; set; }

        [DefaultValue(10)]
        public int FilterMaxItem { get; set; }

        [DefaultValue(NavigationFilterMode.SimpleFiltering)]
        public NavigationFilterMode FilterMode { get; set; }

        /// <summary>
        /// Bindable list that FilterArray reads and writes through the filters field.
        /// </summary>
        [XmlIgnore]
        public SortableBindingList<string> Filters => filters;

        [DefaultValue(false)]
        public bool FilterTreeListOnlyOnEnterKey { get; set; }

        [DefaultValue(false)]
        public bool FilterTreeListOnlyOnEnterKeySearchOption { get; set; }

        [DefaultValue(true)]
        public bool FindRDPGatewayInWindowsVault { get; set; }

        [DefaultValue("")]
        public string FirefoxInstallationPath { get; set; }

        [DefaultValue(false)]
        public bool FocusListByDefault { get; set; }

        [DefaultValue(true)]
        public bool ForceFullReconnectWithRDPGateway { get; set; }

        [DefaultValue(DefaultBoolean.Default)]
        public DefaultBoolean ForceLocalhostWithDynamicPort { get; set; }

        [DefaultValue(true)]
        public bool ForceRestoreWithDesktopShortcut { get; set; }

        [DefaultValue(false)]
        public bool ForceShowSessionListAtStartup { get; set; }

        [DefaultValue(false)]
        public bool ForceUpdate { get; set; }

        [DefaultValue(ConnectionLogGridDateKind.Local)]
        public ConnectionLogGridDateKind FreConnectionLogListGridDateKind { get; set; }

        [DefaultValue(FreeRDPCodecLevel.Optimized)]
        public FreeRDPCodecLevel FreeRDPCodecLevel { get; set; }

        [DefaultValue(FreeRDPGatewayTransport.Auto)]
        public FreeRDPGatewayTransport FreeRDPGatewayTransport { get; set; }

        [DefaultValue("")]
        public string GoogleAuthenticatorAccountNameOverride { get; set; }

        [DefaultValue("")]
        public string GoogleChromeInstallationPath { get; set; }

        [DefaultValue(true)]
        public bool GrabInput { get; set; }

        [DefaultValue(250)]
        public int GroupDashboardDisplayMax { get; set; }

        [DefaultValue(GroupDashboardDisplayMode.Tags)]
        public GroupDashboardDisplayMode GroupDashboardDisplayMode { get; set; }

        [DefaultValue(false)]
        public bool HDPIForceScaleToolStrip { get; set; }

        [DefaultValue(false)]
        public bool HideConnectionInformationPanel { get; set; }

        [DefaultValue(false)]
        public bool HideConnectionMacroScriptPanel { get; set; }

        [DefaultValue(false)]
        public bool HideConnectionOverviewPanel { get; set; }

        [DefaultValue(false)]
        public bool HideConnectionPermissionsPanel { get; set; }

        [DefaultValue(false)]
        public bool HideConnectionRemoteManagementPanel { get; set; }

        [DefaultValue(false)]
        public bool HideDetailsPanel { get; set; }

        [DefaultValue(false)]
        public bool HideEntryCountLabel { get; set; }

        [DefaultValue(false)]
        public bool HideFollowUs { get; set; }

        [DefaultValue(false)]
        public bool HideLastOpenedPlayListInPlayListManagement { get; set; }

        [DefaultValue(false)]
        public bool HideMacroScriptToolNode { get; set; }

        [DefaultValue(false)]
        public bool HideMdiOverflow { get; set; }

        [DefaultValue(false)]
        public bool HideRootAdministrationPanel { get; set; }

        [DefaultValue(false)]
        public bool HideTabStripPageIcons { get; set; }

        [DefaultValue(false)]
        public bool HideVersionLabel { get; set; }

        [DefaultValue(false)]
        public bool HighlightActiveTab { get; set; }

        [DefaultValue("")]
        public string HpRGSInstallationPath { get; set; }

        [DefaultValue(19443)]
        public int HttpBrowserLinkerRDMPort { get; set; }

        [DefaultValue("")]
        public string HyperVInstallationPath { get; set; }

        [DefaultValue(false)]
        public bool IgnoreApplicationCertificateErrors { get; set; }

        [DefaultValue(false)]
        public bool IncludeAddressInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeCellInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeCityInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeCompanyInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeContactNameInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeContactReferenceInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeContactsInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeCountryInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeCredentialsInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeCustomerNumberInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeCustomInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeDataEntryInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeDescriptionInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeDocumentsInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeDomainInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeEmailInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiredEntryInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiredPassportInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiredSoftwareRenewalInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiredWarrantyInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiringEntryInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiringPassportInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiringSoftwareRenewalInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiringWarrantyInReport { get; set; }

        [DefaultValue(false)]
        public bool IncludeFaxInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeGroupContentInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeGroupInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeHostInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeInformationDomainInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeInformationIPInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeInformationNotesInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeInformationSiteInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeInformationSoftwareInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeInformationVersionInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeKeywordInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeMACAddressInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeManufacturerInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeModelInformationInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeOnlyFavoriteOnlyInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludePhoneInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeSerialInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeServiceTagInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeSessionsInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeSessionToolsInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeShortcutsInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeStateInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeStatusMessageInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeAlternateHostInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeStatusMessageInReport { get; set; }

        [DefaultValue(false)]
        public bool IncludeSubConnectionsInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeSubConnectionsOnlyInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeSyncInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeTabGroupInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeTypeInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeUrlInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeUserNameInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeVPNInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeWorkPhoneInFilter { get; set; }

        [DefaultValue(false)]
        public bool IncludeZipCodeInFilter { get; set; }

        /// <summary>
        /// No DefaultValue, so the serializer decides from null whether to write this array. The
        /// array is stored as given, without copying.
        /// </summary>
        public string[] InstalledAddOns { get; set; }
        
        [DefaultValue(IntelAMTKVMRedirectionType.Host)]
        public IntelAMTKVMRedirectionType IntelAMTKVMRedirectionType { get; set; }

        /// <summary>
        /// Nested option object with no DefaultValue. Its contents are serialized as a child of
        /// these options.
        /// </summary>
        public InventoryOption Inventory { get; set; }

        [DefaultValue(3)]
        public int IsOnlineVPNPacketCount { get; set; }

        [DefaultValue(JumpDisplayClue.None)]
        public JumpDisplayClue JumpDisplayClue { get; set; }
        
        [DefaultValue(60)]
        public int KeePassDelay { get; set; }

        [DefaultValue(TriStateBoolean.True)]
        public TriStateBoolean KeePassFileChecking { get; set; }

        [DefaultValue("")]
        public string KeePassInstallationPath { get; set; }

        [DefaultValue(KeePassListPromptBehavior.Ask)]
        public KeePassListPromptBehavior KeePassListPromptBehavior { get; set; }

        /// <summary>
        /// DefaultBoolean values include Default in addition to the explicit choices. Default is
        /// the starting state here, as it is for ForceLocalhostWithDynamicPort.
        /// </summary>
        [DefaultValue(DefaultBoolean.Default)]
        public DefaultBoolean KeePassNameFilteringCaseSensitive { get; set; }
    }
}
