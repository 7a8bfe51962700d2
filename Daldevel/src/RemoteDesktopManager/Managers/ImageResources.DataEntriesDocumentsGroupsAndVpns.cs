/*
 * Exposes a catalog of read-only static Image properties for credential providers, data entries,
 * documents, groups, sessions, VPNs, highlights, window actions and navigation items. Each getter
 * hands a fixed resource key to one of the class's shared image helpers. Most getters come in
 * Large and Small pairs over one key string, calling GetLargeImage or GetSmallImage with null as
 * the second argument. A few call GetSvgImage with an explicit palette, size kind and pixel count,
 * or call GetSvgSmallImage with a palette. No getter stores its result, so every property read
 * runs the helper again, and it is the key string, not the property name, that selects the image.
 */
using Daldevel.Localization;
using Daldevel.Drawing;

namespace Daldevel.RemoteDesktopManager.Managers
{
public static partial class ImageResources
	{
		
/// <summary>
/// Only the small variant is declared here for this key, unlike most keys that follow. Every
/// GetSmallImage and GetLargeImage getter in this file passes null as its second argument, so
/// whatever that argument controls is left at the helper's handling of null.
/// </summary>
public static Image CredentialPrivilegedAccountSmall    { get { return GetSmallImage("CredentialPrivilegedAccount", null); } }

/// <summary>
/// Getters form Large/Small pairs that repeat the same key string, with the property suffix alone
/// choosing GetLargeImage or GetSmallImage. To change a pair's image, edit both key strings
/// together. Editing only one makes the two sizes resolve different keys.
/// </summary>
public static Image CredentialRoboFormLarge    { get { return GetLargeImage("CredentialRoboForm", null); } }

public static Image CredentialRoboFormSmall    { get { return GetSmallImage("CredentialRoboForm", null); } }

public static Image CredentialSecretServerLarge    { get { return GetLargeImage("CredentialSecretServer", null); } }

public static Image CredentialSecretServerSmall    { get { return GetSmallImage("CredentialSecretServer", null); } }

public static Image CredentialStickyPasswordLarge    { get { return GetLargeImage("CredentialStickyPassword", null); } }

public static Image CredentialStickyPasswordSmall    { get { return GetSmallImage("CredentialStickyPassword", null); } }

public static Image CredentialTeampassLarge    { get { return GetLargeImage("CredentialTeampass", null); } }

public static Image CredentialTeampassSmall    { get { return GetSmallImage("CredentialTeampass", null); } }

/// <summary>
/// Only the large variant is declared for this key. The getters on either side of it have both
/// sizes.
/// </summary>
public static Image CredentialTopicusKeyHubLarge    { get { return GetLargeImage("CredentialTopicusKeyHub", null); } }

public static Image CredentialTrueKeyLarge    { get { return GetLargeImage("CredentialTrueKey", null); } }

public static Image CredentialTrueKeySmall    { get { return GetSmallImage("CredentialTrueKey", null); } }

public static Image CredentialVaultLarge    { get { return GetLargeImage("CredentialVault", null); } }

public static Image CredentialVaultSmall    { get { return GetSmallImage("CredentialVault", null); } }

public static Image CredentialWindowsCredentialManagerLarge    { get { return GetLargeImage("CredentialWindowsCredentialManager", null); } }

public static Image CredentialWindowsCredentialManagerSmall    { get { return GetSmallImage("CredentialWindowsCredentialManager", null); } }

public static Image CredentialZohoVaultLarge    { get { return GetLargeImage("CredentialZohoVault", null); } }

public static Image CredentialZohoVaultSmall    { get { return GetSmallImage("CredentialZohoVault", null); } }

/// <summary>
/// Data-entry getters follow the same pairing. Each key is "DataEntry" plus the kind, except where
/// noted below, so the image for a pair can be traced by its key string.
/// </summary>
public static Image DataEntryAccountLarge    { get { return GetLargeImage("DataEntryAccount", null); } }

public static Image DataEntryAccountSmall    { get { return GetSmallImage("DataEntryAccount", null); } }

public static Image DataEntryAlarmLarge    { get { return GetLargeImage("DataEntryAlarm", null); } }

public static Image DataEntryAlarmSmall    { get { return GetSmallImage("DataEntryAlarm", null); } }

public static Image DataEntryApplicationSendKeyLarge    { get { return GetLargeImage("DataEntryApplicationSendKey", null); } }

public static Image DataEntryApplicationSendKeySmall    { get { return GetSmallImage("DataEntryApplicationSendKey", null); } }

public static Image DataEntryBankLarge    { get { return GetLargeImage("DataEntryBank", null); } }

public static Image DataEntryBankSmall    { get { return GetSmallImage("DataEntryBank", null); } }

public static Image DataEntryBitcoinLarge    { get { return GetLargeImage("DataEntryBitcoin", null); } }

public static Image DataEntryBitcoinSmall    { get { return GetSmallImage("DataEntryBitcoin", null); } }

public static Image DataEntryCreditCardLarge    { get { return GetLargeImage("DataEntryCreditCard", null); } }

public static Image DataEntryCreditCardSmall    { get { return GetSmallImage("DataEntryCreditCard", null); } }

public static Image DataEntryDriverLicenseLarge    { get { return GetLargeImage("DataEntryDriverLicense", null); } }

public static Image DataEntryDriverLicenseSmall    { get { return GetSmallImage("DataEntryDriverLicense", null); } }

public static Image DataEntryEmailLarge    { get { return GetLargeImage("DataEntryEmail", null); } }

public static Image DataEntryEmailSmall    { get { return GetSmallImage("DataEntryEmail", null); } }

public static Image DataEntryMembershipLarge    { get { return GetLargeImage("DataEntryMembership", null); } }

public static Image DataEntryMembershipSmall    { get { return GetSmallImage("DataEntryMembership", null); } }

/// <summary>
/// The key is "DataEntryMore", not a name built from "Other". A search of the image resources for
/// the property's own wording will not find it, and renaming the property leaves the image
/// unchanged.
/// </summary>
public static Image DataEntryOtherLarge    { get { return GetLargeImage("DataEntryMore", null); } }

public static Image DataEntryOtherSmall    { get { return GetSmallImage("DataEntryMore", null); } }

public static Image DataEntryPassportLarge    { get { return GetLargeImage("DataEntryPassport", null); } }

public static Image DataEntryPassportSmall    { get { return GetSmallImage("DataEntryPassport", null); } }

public static Image DataEntrySafeDepositLarge    { get { return GetLargeImage("DataEntrySafeDeposit", null); } }

public static Image DataEntrySafeDepositSmall    { get { return GetSmallImage("DataEntrySafeDeposit", null); } }

public static Image DataEntrySecureNoteLarge    { get { return GetLargeImage("DataEntrySecureNote", null); } }

public static Image DataEntrySecureNoteSmall    { get { return GetSmallImage("DataEntrySecureNote", null); } }

/// <summary>
/// The property says Serial but the key is "DataEntrySoftware". Both getters of the pair use that
/// key, so the serial entry shows the software image in either size.
/// </summary>
public static Image DataEntrySerialLarge    { get { return GetLargeImage("DataEntrySoftware", null); } }

public static Image DataEntrySerialSmall    { get { return GetSmallImage("DataEntrySoftware", null); } }

public static Image DataEntrySocialNumberLarge    { get { return GetLargeImage("DataEntrySocialNumber", null); } }

public static Image DataEntrySocialNumberSmall    { get { return GetSmallImage("DataEntrySocialNumber", null); } }

public static Image DataEntryWalletLarge    { get { return GetLargeImage("DataEntryWallet", null); } }

public static Image DataEntryWalletSmall    { get { return GetSmallImage("DataEntryWallet", null); } }

public static Image DataEntryWebLarge    { get { return GetLargeImage("DataEntryWeb", null); } }

public static Image DataEntryWebSmall    { get { return GetSmallImage("DataEntryWeb", null); } }

public static Image DataEntryWifiLarge    { get { return GetLargeImage("DataEntryWifi", null); } }

public static Image DataEntryWifiSmall    { get { return GetSmallImage("DataEntryWifi", null); } }

/// <summary>
/// Document getters map file kinds to keys of the form "Document" plus the kind. Most match their
/// property names word for word; the two exceptions come first.
/// </summary>
public static Image DocumentCertificateLarge    { get { return GetLargeImage("DocumentCertificate", null); } }

public static Image DocumentCertificateSmall    { get { return GetSmallImage("DocumentCertificate", null); } }

/// <summary>
/// The data-source-configuration pair resolves the "DocumentDatabase" key. Any change to that key's
/// image also changes these two properties.
/// </summary>
public static Image DocumentDataSourceConfigurationLarge    { get { return GetLargeImage("DocumentDatabase", null); } }

public static Image DocumentDataSourceConfigurationSmall    { get { return GetSmallImage("DocumentDatabase", null); } }

/// <summary>
/// The default document pair uses "DocumentDocument", the key for a plain document. It does not use
/// a key containing "Default".
/// </summary>
public static Image DocumentDefaultLarge    { get { return GetLargeImage("DocumentDocument", null); } }

public static Image DocumentDefaultSmall    { get { return GetSmallImage("DocumentDocument", null); } }

public static Image DocumentEmailLarge    { get { return GetLargeImage("DocumentEmail", null); } }

public static Image DocumentEmailSmall    { get { return GetSmallImage("DocumentEmail", null); } }

public static Image DocumentExcelLarge    { get { return GetLargeImage("DocumentExcel", null); } }

public static Image DocumentExcelSmall    { get { return GetSmallImage("DocumentExcel", null); } }

public static Image DocumentHtmlLarge    { get { return GetLargeImage("DocumentHtml", null); } }

public static Image DocumentHtmlSmall    { get { return GetSmallImage("DocumentHtml", null); } }

public static Image DocumentImageLarge    { get { return GetLargeImage("DocumentImage", null); } }

public static Image DocumentImageSmall    { get { return GetSmallImage("DocumentImage", null); } }

public static Image DocumentOfficeLarge    { get { return GetLargeImage("DocumentOffice", null); } }

public static Image DocumentOfficeSmall    { get { return GetSmallImage("DocumentOffice", null); } }

public static Image DocumentOneNoteLarge    { get { return GetLargeImage("DocumentOneNote", null); } }

public static Image DocumentOneNoteSmall    { get { return GetSmallImage("DocumentOneNote", null); } }

public static Image DocumentPDFLarge    { get { return GetLargeImage("DocumentPDF", null); } }

public static Image DocumentPDFSmall    { get { return GetSmallImage("DocumentPDF", null); } }

public static Image DocumentPhonebookLarge    { get { return GetLargeImage("DocumentPhonebook", null); } }

public static Image DocumentPhonebookSmall    { get { return GetSmallImage("DocumentPhonebook", null); } }

public static Image DocumentPowerPointLarge    { get { return GetLargeImage("DocumentPowerPoint", null); } }

public static Image DocumentPowerPointSmall    { get { return GetSmallImage("DocumentPowerPoint", null); } }

public static Image DocumentSpreadsheetLarge    { get { return GetLargeImage("DocumentSpreadsheet", null); } }

public static Image DocumentSpreadsheetSmall    { get { return GetSmallImage("DocumentSpreadsheet", null); } }

public static Image DocumentTextLarge    { get { return GetLargeImage("DocumentText", null); } }

public static Image DocumentTextSmall    { get { return GetSmallImage("DocumentText", null); } }

public static Image DocumentVideoLarge    { get { return GetLargeImage("DocumentVideo", null); } }

public static Image DocumentVideoSmall    { get { return GetSmallImage("DocumentVideo", null); } }

public static Image DocumentVisioLarge    { get { return GetLargeImage("DocumentVisio", null); } }

public static Image DocumentVisioSmall    { get { return GetSmallImage("DocumentVisio", null); } }

public static Image DocumentWordLarge    { get { return GetLargeImage("DocumentWord", null); } }

public static Image DocumentWordSmall    { get { return GetSmallImage("DocumentWord", null); } }

/// <summary>
/// Group getters use keys of the form "Group" plus the kind. The device and printer pairs below are
/// the only ones whose key words differ from their property names.
/// </summary>
public static Image GroupCompanyLarge    { get { return GetLargeImage("GroupCompany", null); } }

public static Image GroupCompanySmall    { get { return GetSmallImage("GroupCompany", null); } }

public static Image GroupCustomerLarge    { get { return GetLargeImage("GroupCustomer", null); } }

public static Image GroupCustomerSmall    { get { return GetSmallImage("GroupCustomer", null); } }

public static Image GroupDatabaseLarge    { get { return GetLargeImage("GroupDatabase", null); } }

public static Image GroupDatabaseSmall    { get { return GetSmallImage("GroupDatabase", null); } }

/// <summary>
/// The device pair resolves "GroupWifi", not a device key. It is separate from the "DataEntryWifi"
/// key used by the data-entry Wi-Fi pair, so the two Wi-Fi images can differ.
/// </summary>
public static Image GroupDeviceLarge    { get { return GetLargeImage("GroupWifi", null); } }

public static Image GroupDeviceSmall    { get { return GetSmallImage("GroupWifi", null); } }

public static Image GroupDomainLarge    { get { return GetLargeImage("GroupDomain", null); } }

public static Image GroupDomainSmall    { get { return GetSmallImage("GroupDomain", null); } }

/// <summary>
/// The folder pair uses "GroupFolder". The navigation group getters further down use a different
/// key, "NavFolder", so the tree and the navigation bar can draw different folder images.
/// </summary>
public static Image GroupFolderLarge    { get { return GetLargeImage("GroupFolder", null); } }

public static Image GroupFolderSmall    { get { return GetSmallImage("GroupFolder", null); } }

public static Image GroupIdentityLarge    { get { return GetLargeImage("GroupIdentity", null); } }

public static Image GroupIdentitySmall    { get { return GetSmallImage("GroupIdentity", null); } }

/// <summary>
/// The printer pair resolves the shorter key "GroupPrint".
/// </summary>
public static Image GroupPrinterLarge    { get { return GetLargeImage("GroupPrint", null); } }

public static Image GroupPrinterSmall    { get { return GetSmallImage("GroupPrint", null); } }

public static Image GroupRootLarge    { get { return GetLargeImage("GroupRoot", null); } }

public static Image GroupRootSmall    { get { return GetSmallImage("GroupRoot", null); } }

public static Image GroupServerLarge    { get { return GetLargeImage("GroupServer", null); } }

public static Image GroupServerSmall    { get { return GetSmallImage("GroupServer", null); } }

public static Image GroupShareLarge    { get { return GetLargeImage("GroupShare", null); } }

public static Image GroupShareSmall    { get { return GetSmallImage("GroupShare", null); } }

public static Image GroupSiteLarge    { get { return GetLargeImage("GroupSite", null); } }

public static Image GroupSiteSmall    { get { return GetSmallImage("GroupSite", null); } }

public static Image GroupSoftwareLarge    { get { return GetLargeImage("GroupSoftware", null); } }

public static Image GroupSoftwareSmall    { get { return GetSmallImage("GroupSoftware", null); } }

public static Image GroupWorkstationLarge    { get { return GetLargeImage("GroupWorkstation", null); } }

public static Image GroupWorkstationSmall    { get { return GetSmallImage("GroupWorkstation", null); } }

/// <summary>
/// Session getters share the Large/Small helpers and null second argument of the pairs above.
/// </summary>
public static Image SessionJumpDesktopLarge    { get { return GetLargeImage("SessionJumpDesktop", null); } }

public static Image SessionJumpDesktopSmall    { get { return GetSmallImage("SessionJumpDesktop", null); } }

public static Image SessionSyncLarge    { get { return GetLargeImage("SessionSync", null); } }

public static Image SessionSyncSmall    { get { return GetSmallImage("SessionSync", null); } }

/// <summary>
/// VPN keys start with "VPN". For this pair the key adds a trailing "VPN" that the property name
/// omits, giving "VPNAppleVPN".
/// </summary>
public static Image VPNAppleLarge    { get { return GetLargeImage("VPNAppleVPN", null); } }

public static Image VPNAppleSmall    { get { return GetSmallImage("VPNAppleVPN", null); } }

public static Image VPNCiscoLarge    { get { return GetLargeImage("VPNCisco", null); } }

public static Image VPNCiscoSmall    { get { return GetSmallImage("VPNCisco", null); } }

/// <summary>
/// The custom VPN pair resolves "VPNVPN", a key made of the prefix repeated, rather than a key
/// containing "Custom".
/// </summary>
public static Image VPNCustomLarge    { get { return GetLargeImage("VPNVPN", null); } }

public static Image VPNCustomSmall    { get { return GetSmallImage("VPNVPN", null); } }

/// <summary>
/// The existing-VPN pair keeps its key equal to the property stem, as do the gateway, jump and
/// proxy-tunnel pairs that follow.
/// </summary>
public static Image VPNExistingLarge    { get { return GetLargeImage("VPNExisting", null); } }

public static Image VPNExistingSmall    { get { return GetSmallImage("VPNExisting", null); } }

public static Image VPNGatewayLarge    { get { return GetLargeImage("VPNGateway", null); } }

public static Image VPNGatewaySmall    { get { return GetSmallImage("VPNGateway", null); } }

public static Image VPNJumpLarge    { get { return GetLargeImage("VPNJump", null); } }

public static Image VPNJumpSmall    { get { return GetSmallImage("VPNJump", null); } }

/// <summary>
/// The key adds a trailing "VPN" after the vendor word, as in the Apple pair, while the property
/// name stops at the vendor word.
/// </summary>
public static Image VPNMicrosoftLarge    { get { return GetLargeImage("VPNMicrosoftVPN", null); } }

public static Image VPNMicrosoftSmall    { get { return GetSmallImage("VPNMicrosoftVPN", null); } }

public static Image VPNProxyTunnelLarge    { get { return GetLargeImage("VPNProxyTunnel", null); } }

public static Image VPNProxyTunnelSmall    { get { return GetSmallImage("VPNProxyTunnel", null); } }

/// <summary>
/// This key has no "VPN" prefix, unlike every other key in the VPN group. A change that assumes all
/// VPN images share that prefix would miss this pair.
/// </summary>
public static Image VPNSecureCRTLarge    { get { return GetLargeImage("SecureCRT", null); } }

public static Image VPNSecureCRTSmall    { get { return GetSmallImage("SecureCRT", null); } }

public static Image VPNSonicWallLarge    { get { return GetLargeImage("VPNSonicWall", null); } }

public static Image VPNSonicWallSmall    { get { return GetSmallImage("VPNSonicWall", null); } }

public static Image VPNSshLarge    { get { return GetLargeImage("VPNSsh", null); } }

public static Image VPNSshSmall    { get { return GetSmallImage("VPNSsh", null); } }

/// <summary>
/// Here the direction is reversed. The property name carries an extra "VPN" before the size suffix,
/// and the key "VPNTheGreenBow" does not.
/// </summary>
public static Image VPNTheGreenBowVPNLarge    { get { return GetLargeImage("VPNTheGreenBow", null); } }

public static Image VPNTheGreenBowVPNSmall    { get { return GetSmallImage("VPNTheGreenBow", null); } }

public static Image VPNTunnelblickLarge    { get { return GetLargeImage("VPNTunnelblick", null); } }

public static Image VPNTunnelblickSmall    { get { return GetSmallImage("VPNTunnelblick", null); } }

/// <summary>
/// Highlight getters call GetSvgImage directly with a fixed BlueDark palette, so the palette is set
/// here at the call site. Each passes ImageSizeType.Small together with 16. Every GetSvgImage call
/// in this file pairs Small with 16 and Large with 32, so the size kind and the number should
/// change together.
/// </summary>
public static Image HighlightFavoritesSmall    { get { return GetSvgImage("Favorites", ImagePaletteType.BlueDark, ImageSizeType.Small, 16); } }
/// <summary>
/// Uses the bare "MRU" key through GetSvgImage. The navigation MRU getters below resolve "NavMRU"
/// through GetLargeImage and GetSmallImage instead, so the two most-recently-used images come from
/// different keys and helpers.
/// </summary>
public static Image HighlightMRUSmall    { get { return GetSvgImage("MRU", ImagePaletteType.BlueDark, ImageSizeType.Small, 16); } }
/// <summary>
/// The opened highlight resolves the "Run" key. The navigation opened pair below uses "NavRun", the
/// same naming shift from Opened to Run.
/// </summary>
public static Image HighlightOpenedSmall    { get { return GetSvgImage("Run", ImagePaletteType.BlueDark, ImageSizeType.Small, 16); } }
/// <summary>
/// The personal-connection highlight uses the bare key. Its navigation counterpart further down
/// uses "NavPersonalConnection".
/// </summary>
public static Image HighlightPersonalConnectionSmall    { get { return GetSvgImage("PersonalConnection", ImagePaletteType.BlueDark, ImageSizeType.Small, 16); } }
public static Image HighlightToolsSmall    { get { return GetSvgImage("Tools", ImagePaletteType.BlueDark, ImageSizeType.Small, 16); } }
/// <summary>
/// Shares BlueDark, Small and 16 with the other highlight getters. It does not use the
/// "CredentialVault" key of the credential vault pair above.
/// </summary>
public static Image HighlightVaultSmall    { get { return GetSvgImage("Vault", ImagePaletteType.BlueDark, ImageSizeType.Small, 16); } }
/// <summary>
/// Window-action getters go back to the Large/Small pair pattern. Entering fullscreen resolves the
/// plain "Fullscreen" key, while leaving it uses "ExitFullscreen".
/// </summary>
public static Image EnterFullscreenLarge    { get { return GetLargeImage("Fullscreen", null); } }

public static Image EnterFullscreenSmall    { get { return GetSmallImage("Fullscreen", null); } }

public static Image ExitFullscreenLarge    { get { return GetLargeImage("ExitFullscreen", null); } }

public static Image ExitFullscreenSmall    { get { return GetSmallImage("ExitFullscreen", null); } }

/// <summary>
/// Only a large variant is declared for the "Image" key.
/// </summary>
public static Image ImageLarge    { get { return GetLargeImage("Image", null); } }

public static Image MinimizeLarge    { get { return GetLargeImage("Minimize", null); } }

public static Image MinimizeSmall    { get { return GetSmallImage("Minimize", null); } }

/// <summary>
/// The placeholder image is built with GetSvgImage in the Black palette. The large variant passes
/// ImageSizeType.Large with 32, and the next getter passes Small with 16 on the same key.
/// </summary>
public static Image NoImageBlackLarge    { get { return GetSvgImage("NoImage", ImagePaletteType.Black, ImageSizeType.Large, 32); } }
public static Image NoImageBlackSmall    { get { return GetSvgImage("NoImage", ImagePaletteType.Black, ImageSizeType.Small, 16); } }
/// <summary>
/// GetSvgSmallImage takes only a key and a palette, with no explicit size kind or pixel count. The
/// directory link uses the Folder palette and the file link on the next line uses the Document
/// palette, so the two link icons are tinted to match folders and documents.
/// </summary>
public static Image SymLinkDirectorySmall    { get { return GetSvgSmallImage("SymLinkDirectory", ImagePaletteType.Folder); } }
public static Image SymLinkFileSmall    { get { return GetSvgSmallImage("SymLinkFile", ImagePaletteType.Document); } }
/// <summary>
/// Navigation getters use keys starting with "Nav". The all-items pair resolves "NavRoot", not a
/// key containing "All".
/// </summary>
public static Image NavAllLarge    { get { return GetLargeImage("NavRoot", null); } }

public static Image NavAllSmall    { get { return GetSmallImage("NavRoot", null); } }

public static Image NavAttachmentLarge    { get { return GetLargeImage("NavAttachment", null); } }

public static Image NavAttachmentSmall    { get { return GetSmallImage("NavAttachment", null); } }

public static Image NavCategoryLarge    { get { return GetLargeImage("NavCategory", null); } }

public static Image NavCategorySmall    { get { return GetSmallImage("NavCategory", null); } }

public static Image NavContactLarge    { get { return GetLargeImage("NavContact", null); } }

public static Image NavContactSmall    { get { return GetSmallImage("NavContact", null); } }

/// <summary>
/// Nav keys sit beside the Credential, DataEntry, Document and Group keys above. They are separate
/// strings, so each navigation image can be changed without touching the matching item icons.
/// </summary>
public static Image NavCredentialsLarge    { get { return GetLargeImage("NavCredentials", null); } }

public static Image NavCredentialsSmall    { get { return GetSmallImage("NavCredentials", null); } }

public static Image NavDashboardLarge    { get { return GetLargeImage("NavDashboard", null); } }

public static Image NavDashboardSmall    { get { return GetSmallImage("NavDashboard", null); } }

/// <summary>
/// The data-entry navigation pair resolves "NavAccount". It does not use the "DataEntryAccount" key
/// of the data-entry account pair, so these images are independent.
/// </summary>
public static Image NavDataEntryLarge    { get { return GetLargeImage("NavAccount", null); } }

public static Image NavDataEntrySmall    { get { return GetSmallImage("NavAccount", null); } }

/// <summary>
/// The property name is plural but the key is singular, "NavDataSource". A search for the plural
/// form in the resources will not match.
/// </summary>
public static Image NavDataSourcesLarge    { get { return GetLargeImage("NavDataSource", null); } }

public static Image NavDataSourcesSmall    { get { return GetSmallImage("NavDataSource", null); } }

public static Image NavDescriptionLarge    { get { return GetLargeImage("NavDescription", null); } }

public static Image NavDescriptionSmall    { get { return GetSmallImage("NavDescription", null); } }

public static Image NavDetailsLarge    { get { return GetLargeImage("NavDetails", null); } }

public static Image NavDetailsSmall    { get { return GetSmallImage("NavDetails", null); } }

public static Image NavDocumentLarge    { get { return GetLargeImage("NavDocument", null); } }

public static Image NavDocumentSmall    { get { return GetSmallImage("NavDocument", null); } }

/// <summary>
/// The favorites pair is split. The autofill large getter sits between its large and small
/// variants, and the small variant follows on the next property.
/// </summary>
public static Image NavFavoritesLarge    { get { return GetLargeImage("NavFavorites", null); } }

/// <summary>
/// Only a large variant is declared for "NavAutofill". Its placement between the two favorites
/// getters does not pair it with either of them.
/// </summary>
public static Image NavAutofillLarge    { get { return GetLargeImage("NavAutofill", null); } }

public static Image NavFavoritesSmall    { get { return GetSmallImage("NavFavorites", null); } }

public static Image NavGroupedTabPaneLarge    { get { return GetLargeImage("NavGroupedTabPane", null); } }

public static Image NavGroupedTabPaneSmall    { get { return GetSmallImage("NavGroupedTabPane", null); } }

/// <summary>
/// The group navigation pair resolves "NavFolder". That is a different key from "GroupFolder", used
/// by the folder group pair above.
/// </summary>
public static Image NavGroupLarge    { get { return GetLargeImage("NavFolder", null); } }

public static Image NavGroupSmall    { get { return GetSmallImage("NavFolder", null); } }

public static Image NavHyperVLarge    { get { return GetLargeImage("NavHyperV", null); } }

public static Image NavHyperVSmall    { get { return GetSmallImage("NavHyperV", null); } }

public static Image NavImportLarge    { get { return GetLargeImage("NavImport", null); } }

public static Image NavImportSmall    { get { return GetSmallImage("NavImport", null); } }

public static Image NavInformationLarge    { get { return GetLargeImage("NavInformation", null); } }

public static Image NavInformationSmall    { get { return GetSmallImage("NavInformation", null); } }

public static Image NavLogLarge    { get { return GetLargeImage("NavLog", null); } }

public static Image NavLogSmall    { get { return GetSmallImage("NavLog", null); } }

/// <summary>
/// Navigation MRU uses the "NavMRU" key through the Large/Small helpers. It is independent of the
/// SVG highlight built from "MRU".
/// </summary>
public static Image NavMRULarge    { get { return GetLargeImage("NavMRU", null); } }

public static Image NavMRUSmall    { get { return GetSmallImage("NavMRU", null); } }

public static Image NavNavigationLarge    { get { return GetLargeImage("NavNavigation", null); } }

public static Image NavNavigationSmall    { get { return GetSmallImage("NavNavigation", null); } }

public static Image NavNotificationLarge    { get { return GetLargeImage("NavNotification", null); } }

public static Image NavNotificationSmall    { get { return GetSmallImage("NavNotification", null); } }

/// <summary>
/// The opened navigation pair resolves "NavRun", which matches the opened highlight's use of "Run".
/// </summary>
public static Image NavOpenedLarge    { get { return GetLargeImage("NavRun", null); } }

public static Image NavOpenedSmall    { get { return GetSmallImage("NavRun", null); } }

public static Image NavPersonalConnectionLarge    { get { return GetLargeImage("NavPersonalConnection", null); } }

public static Image NavPersonalConnectionSmall    { get { return GetSmallImage("NavPersonalConnection", null); } }

public static Image NavReportLarge    { get { return GetLargeImage("NavReport", null); } }

public static Image NavReportSmall    { get { return GetSmallImage("NavReport", null); } }

/// <summary>
/// The repository pair keeps its key equal to the property stem, like most navigation pairs.
/// </summary>
public static Image NavRepositoryLarge    { get { return GetLargeImage("NavRepository", null); } }

public static Image NavRepositorySmall    { get { return GetSmallImage("NavRepository", null); } }

/// <summary>
/// Only the large variant is declared here for "NavSession", and it is the last getter of the class
/// in this file.
/// </summary>
public static Image NavSessionLarge    { get { return GetLargeImage("NavSession", null); } }
	}
}
