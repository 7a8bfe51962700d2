/*
 * Exposes ribbon, section and status icons as static read-only properties, each of which turns a
 * fixed key into an image lookup. Most getters pass a string key to GetSmallImage, GetLargeImage
 * or GetMediumImage. A few section icons instead go through SectionLarge, which sends an SVG name
 * with the Section palette to GetSvgLargeImage, and several status icons ask GetSvgLargeImage or
 * GetSvgSmallImage for a named SVG in a chosen palette. Every getter is expression-bodied, so its
 * lookup runs again on each read, and none of these properties keeps the result in a field. Some
 * status properties only return another property, so they change whenever that property changes.
 * Keys are plain strings that need not match the property name, and several properties share one
 * key.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ImageResources
    {
        /// <summary>
        /// The string literal is the only link to the image, and it is not built from the property
        /// name. Renaming the property never changes which image is loaded, and the compiler cannot
        /// catch a mistyped key.
        /// </summary>
        public static Drawing.Image RibbonUpdateDocumentSmall => GetSmallImage("RibbonUpdateDocument", null);
        /// <summary>
        /// Large and small variants of one image share a key and differ only in the lookup method.
        /// For example, "RibbonUpdate" feeds both RibbonUpdateLarge and RibbonUpdateSmall, so
        /// swapping that key changes both sizes at once.
        /// </summary>
        public static Drawing.Image RibbonUpdateLarge => GetLargeImage("RibbonUpdate", null);
        public static Drawing.Image RibbonUpdateSmall => GetSmallImage("RibbonUpdate", null);
        public static Drawing.Image RibbonUpgradeDatabaseLarge => GetLargeImage("RibbonUpgradeDatabase", null);
        public static Drawing.Image RibbonUpgradeDatabaseSmall => GetSmallImage("RibbonUpgradeDatabase", null);
        public static Drawing.Image RibbonUpgradeLarge => GetLargeImage("RibbonUpgrade", null);
        public static Drawing.Image RibbonUpgradeSmall => GetSmallImage("RibbonUpgrade", null);
        /// <summary>
        /// The property name is plural but the key is singular. RibbonUsersLarge and
        /// RibbonUsersSmall, which sits below the UserSpecific pair, both read "RibbonUser", so a
        /// search for "RibbonUsers" finds no key.
        /// </summary>
        public static Drawing.Image RibbonUsersLarge => GetLargeImage("RibbonUser", null);
        public static Drawing.Image RibbonUserSpecificLarge => GetLargeImage("RibbonUserSpecific", null);
        public static Drawing.Image RibbonUserSpecificSmall => GetSmallImage("RibbonUserSpecific", null);
        public static Drawing.Image RibbonUsersSmall => GetSmallImage("RibbonUser", null);
        public static Drawing.Image RibbonVariableLarge => GetLargeImage("RibbonVariable", null);
        public static Drawing.Image RibbonVariableSmall => GetSmallImage("RibbonVariable", null);
        public static Drawing.Image RibbonVaultLarge => GetLargeImage("RibbonVault", null);
        public static Drawing.Image RibbonVaultSmall => GetSmallImage("RibbonVault", null);
        /// <summary>
        /// Medium lookups take only the key, with no second argument, unlike the small and large
        /// calls, which also pass null. RibbonVideoCam has only a medium property in this list.
        /// </summary>
        public static Drawing.Image RibbonVideoCamMedium => GetMediumImage("RibbonVideoCam");
        public static Drawing.Image RibbonViewApplicationLogLarge => GetLargeImage("RibbonViewApplicationLog", null);
        public static Drawing.Image RibbonViewApplicationLogSmall => GetSmallImage("RibbonViewApplicationLog", null);
        public static Drawing.Image RibbonViewAttachmentLarge => GetLargeImage("RibbonViewAttachment", null);
        public static Drawing.Image RibbonViewAttachmentSmall => GetSmallImage("RibbonViewAttachment", null);
        public static Drawing.Image RibbonViewDetailsIconLarge => GetLargeImage("RibbonViewDetailsIcon", null);
        public static Drawing.Image RibbonViewDetailsIconSmall => GetSmallImage("RibbonViewDetailsIcon", null);
        public static Drawing.Image RibbonViewGroupLarge => GetLargeImage("RibbonViewGroup", null);
        public static Drawing.Image RibbonViewGroupSmall => GetSmallImage("RibbonViewGroup", null);
        public static Drawing.Image RibbonViewLarge => GetLargeImage("RibbonView", null);
        public static Drawing.Image RibbonViewLargeIconLarge => GetLargeImage("RibbonViewLargeIcon", null);
        public static Drawing.Image RibbonViewLargeIconSmall => GetSmallImage("RibbonViewLargeIcon", null);
        public static Drawing.Image RibbonViewListIconLarge => GetLargeImage("RibbonViewListIcon", null);
        public static Drawing.Image RibbonViewListIconSmall => GetSmallImage("RibbonViewListIcon", null);
        /// <summary>
        /// RibbonView is the one key here read at all three sizes: RibbonViewLarge, this medium
        /// getter and RibbonViewSmall each pass "RibbonView" to a different lookup.
        /// </summary>
        public static Drawing.Image RibbonViewMedium => GetMediumImage("RibbonView");
        public static Drawing.Image RibbonViewOnlyDisableLarge => GetLargeImage("RibbonViewOnlyDisable", null);
        public static Drawing.Image RibbonViewOnlyDisableSmall => GetSmallImage("RibbonViewOnlyDisable", null);
        public static Drawing.Image RibbonViewOnlyLarge => GetLargeImage("RibbonViewOnly", null);
        public static Drawing.Image RibbonViewOnlySmall => GetSmallImage("RibbonViewOnly", null);
        public static Drawing.Image RibbonViewPasswordLarge => GetLargeImage("RibbonViewPassword", null);
        /// <summary>
        /// RibbonViewPassword also has large, medium and small properties that share one key. A new
        /// image for this key needs every size that these three lookups ask for.
        /// </summary>
        public static Drawing.Image RibbonViewPasswordMedium => GetMediumImage("RibbonViewPassword");
        public static Drawing.Image RibbonViewPasswordSmall => GetSmallImage("RibbonViewPassword", null);
        public static Drawing.Image RibbonViewSmall => GetSmallImage("RibbonView", null);
        public static Drawing.Image RibbonViewSmallIconLarge => GetLargeImage("RibbonViewSmallIcon", null);
        public static Drawing.Image RibbonViewSmallIconSmall => GetSmallImage("RibbonViewSmallIcon", null);
        public static Drawing.Image RibbonViewTileIconLarge => GetLargeImage("RibbonViewTileIcon", null);
        public static Drawing.Image RibbonViewTileIconSmall => GetSmallImage("RibbonViewTileIcon", null);
        public static Drawing.Image RibbonViewTreeIconLarge => GetLargeImage("RibbonViewTreeIcon", null);
        public static Drawing.Image RibbonViewTreeIconSmall => GetSmallImage("RibbonViewTreeIcon", null);
        public static Drawing.Image RibbonVMWareLarge => GetLargeImage("RibbonVMWare", null);
        public static Drawing.Image RibbonVMWareSmall => GetSmallImage("RibbonVMWare", null);
        /// <summary>
        /// The VMRC console properties reuse the "RibbonVMWare" key, so they return the same image
        /// as RibbonVMWareLarge and RibbonVMWareSmall. Giving the console its own icon means
        /// changing the key on these two lines.
        /// </summary>
        public static Drawing.Image RibbonVMWareVmrcConsoleLarge => GetLargeImage("RibbonVMWare", null);
        public static Drawing.Image RibbonVMWareVmrcConsoleSmall => GetSmallImage("RibbonVMWare", null);
        public static Drawing.Image RibbonVNCLarge => GetLargeImage("RibbonVNC", null);
        public static Drawing.Image RibbonVNCSmall => GetSmallImage("RibbonVNC", null);
        public static Drawing.Image RibbonVPNCloseLarge => GetLargeImage("RibbonVPNClose", null);
        public static Drawing.Image RibbonVPNCloseSmall => GetSmallImage("RibbonVPNClose", null);
        public static Drawing.Image RibbonVPNLarge => GetLargeImage("RibbonVPN", null);
        /// <summary>
        /// The VPN states (plain, No, Open, Close) each have their own key and both sizes. Code
        /// that switches icons by connection state reads a different property, and so a different
        /// key, for each state.
        /// </summary>
        public static Drawing.Image RibbonVPNNoLarge => GetLargeImage("RibbonVPNNo", null);
        public static Drawing.Image RibbonVPNNoSmall => GetSmallImage("RibbonVPNNo", null);
        public static Drawing.Image RibbonVPNOpenLarge => GetLargeImage("RibbonVPNOpen", null);
        public static Drawing.Image RibbonVPNOpenSmall => GetSmallImage("RibbonVPNOpen", null);
        public static Drawing.Image RibbonVPNSmall => GetSmallImage("RibbonVPN", null);
        public static Drawing.Image RibbonWakeOnLanLarge => GetLargeImage("RibbonWakeOnLan", null);
        public static Drawing.Image RibbonWakeOnLanSmall => GetSmallImage("RibbonWakeOnLan", null);
        /// <summary>
        /// The Web API help page properties read the generic "RibbonHelp" key, so they always show
        /// the same image as any other property that uses that key.
        /// </summary>
        public static Drawing.Image RibbonWebApiHelpPageLarge => GetLargeImage("RibbonHelp", null);
        public static Drawing.Image RibbonWebApiHelpPageSmall => GetSmallImage("RibbonHelp", null);
        public static Drawing.Image RibbonWebLarge => GetLargeImage("RibbonWeb", null);
        public static Drawing.Image RibbonWebSmall => GetSmallImage("RibbonWeb", null);
        public static Drawing.Image RibbonWhatsNewLarge => GetLargeImage("RibbonWhatsNew", null);
        public static Drawing.Image RibbonWhatsNewSmall => GetSmallImage("RibbonWhatsNew", null);
        public static Drawing.Image RibbonWifiLarge => GetLargeImage("RibbonWifi", null);
        public static Drawing.Image RibbonWifiSmall => GetSmallImage("RibbonWifi", null);
        public static Drawing.Image RibbonWindowNextLarge => GetLargeImage("RibbonWindowNext", null);
        public static Drawing.Image RibbonWindowNextSmall => GetSmallImage("RibbonWindowNext", null);
        public static Drawing.Image RibbonWindowPreviousLarge => GetLargeImage("RibbonWindowPrevious", null);
        public static Drawing.Image RibbonWindowPreviousSmall => GetSmallImage("RibbonWindowPrevious", null);
        public static Drawing.Image RibbonWindowsLarge => GetLargeImage("RibbonWindows", null);
        public static Drawing.Image RibbonWindowsSmall => GetSmallImage("RibbonWindows", null);
        public static Drawing.Image RibbonWindowSwitchLarge => GetLargeImage("RibbonWindowSwitch", null);
        public static Drawing.Image RibbonWindowSwitchSmall => GetSmallImage("RibbonWindowSwitch", null);
        public static Drawing.Image RibbonWorkAreaLarge => GetLargeImage("RibbonWorkArea", null);
        public static Drawing.Image RibbonWorkAreaSmall => GetSmallImage("RibbonWorkArea", null);
        public static Drawing.Image RibbonXenServerLarge => GetLargeImage("RibbonXenServer", null);
        public static Drawing.Image RibbonXenServerSmall => GetSmallImage("RibbonXenServer", null);
        public static Drawing.Image RibbonYoutubeLarge => GetLargeImage("RibbonYoutube", null);
        public static Drawing.Image RibbonYoutubeSmall => GetSmallImage("RibbonYoutube", null);
        /// <summary>
        /// RibbonYubikey is large only. A caller that needs the small size has no property to read
        /// for it in this list.
        /// </summary>
        public static Drawing.Image RibbonYubikeyLarge => GetLargeImage("RibbonYubikey", null);
        public static Drawing.Image RibbonZoomFitFullLarge => GetLargeImage("RibbonZoomFitFull", null);
        public static Drawing.Image RibbonZoomFitFullSmall => GetSmallImage("RibbonZoomFitFull", null);
        public static Drawing.Image RibbonZoomFitWidthLarge => GetLargeImage("RibbonZoomFitWidth", null);
        public static Drawing.Image RibbonZoomFitWidthSmall => GetSmallImage("RibbonZoomFitWidth", null);
        /// <summary>
        /// Section images are mostly large only. Small variants exist for just a few keys, such as
        /// SectionEventSubscription, SectionHelp, SectionInformation, SectionRoot and
        /// SectionTemplateGroup.
        /// </summary>
        public static Drawing.Image SectionAddOnLarge => GetLargeImage("SectionAddOn", null);
        public static Drawing.Image SectionAttachmentLarge => GetLargeImage("SectionAttachment", null);
        public static Drawing.Image SectionAuthentificationLarge => GetLargeImage("SectionAuthentification", null);
        public static Drawing.Image SectionAzureStorageLarge => GetLargeImage("SectionAzureStorage", null);
        public static Drawing.Image SectionCertificateLarge => GetLargeImage("SectionCertificate", null);
        public static Drawing.Image SectionCitrixLarge => GetLargeImage("SectionCitrix", null);
        /// <summary>
        /// "SectionCommandLine" is also read by SectionProgramLarge, so both properties return the
        /// same image.
        /// </summary>
        public static Drawing.Image SectionCommandLineLarge => GetLargeImage("SectionCommandLine", null);
        public static Drawing.Image SectionContactLarge => GetLargeImage("SectionContact", null);
        public static Drawing.Image SectionCredentialsLarge => GetLargeImage("SectionCredentials", null);
        public static Drawing.Image SectionCustomFieldLarge => GetLargeImage("SectionCustomField", null);
        public static Drawing.Image SectionDatabaseLarge => GetLargeImage("SectionDatabase", null);
        /// <summary>
        /// SectionDataEntryLarge reads the "SectionAccount" key, not a key built from its own name.
        /// </summary>
        public static Drawing.Image SectionDataEntryLarge => GetLargeImage("SectionAccount", null);
        public static Drawing.Image SectionDatasourcePermissionsLarge => GetLargeImage("SectionDatasourcePermissions", null);
        /// <summary>
        /// The property name is plural but the key is singular ("SectionDataSource").
        /// </summary>
        public static Drawing.Image SectionDataSourcesLarge => GetLargeImage("SectionDataSource", null);
        /// <summary>
        /// SectionDesktopSizeLarge reads "SectionSession", the same key as SectionSessionLarge, so
        /// desktop-size and session sections show the same image.
        /// </summary>
        public static Drawing.Image SectionDesktopSizeLarge => GetLargeImage("SectionSession", null);
        public static Drawing.Image SectionDetailsLarge => GetLargeImage("SectionDetails", null);
        public static Drawing.Image SectionDisplayLarge => GetLargeImage("SectionDisplay", null);
        public static Drawing.Image SectionDocumentLarge => GetLargeImage("SectionDocument", null);
        public static Drawing.Image SectionDPSLarge => GetLargeImage("SectionDPS", null);
        public static Drawing.Image SectionDriveLarge => GetLargeImage("SectionDrive", null);
        public static Drawing.Image SectionEncodingLarge => GetLargeImage("SectionEncoding", null);
        public static Drawing.Image SectionEntryInformationLarge => GetLargeImage("SectionEntryInformation", null);
        public static Drawing.Image SectionEventSubscriptionLarge => GetLargeImage("SectionEventSubscription", null);
        public static Drawing.Image SectionEventSubscriptionSmall => GetSmallImage("SectionEventSubscription", null);
        public static Drawing.Image SectionFolderLarge => GetLargeImage("SectionFolder", null);
        public static Drawing.Image SectionFtpLarge => GetLargeImage("SectionFtp", null);
        /// <summary>
        /// "SectionGateway" is shared with SectionRDPGatewayLarge, so both gateway sections show
        /// the same image.
        /// </summary>
        public static Drawing.Image SectionGatewayLarge => GetLargeImage("SectionGateway", null);
        public static Drawing.Image SectionGeneralLarge => GetLargeImage("SectionGeneral", null);
        /// <summary>
        /// The two hardware sizes come from different sources. The large one is an SVG drawn
        /// through SectionLarge in the Section palette, while the small one is looked up by the
        /// "SectionHardware" key, so restyling one size leaves the other unchanged.
        /// </summary>
        public static Drawing.Image SectionHardwareLarge => SectionLarge(SvgNames.Hardware);
        public static Drawing.Image SectionHardwareSmall => GetSmallImage("SectionHardware", null);
        public static Drawing.Image SectionHelpLarge => GetLargeImage("SectionHelp", null);
        public static Drawing.Image SectionHelpSmall => GetSmallImage("SectionHelp", null);
        public static Drawing.Image SectionHostLarge => GetLargeImage("SectionHost", null);
        /// <summary>
        /// The short property name maps to a spelled-out key, "SectionHPIntegratedLightsOut", and
        /// it is this key, not the property name, that must match the image.
        /// </summary>
        public static Drawing.Image SectionHPILOLarge => GetLargeImage("SectionHPIntegratedLightsOut", null);
        public static Drawing.Image SectionImportLarge => GetLargeImage("SectionImport", null);
        public static Drawing.Image SectionInformationLarge => GetLargeImage("SectionInformation", null);
        public static Drawing.Image SectionInformationSmall => GetSmallImage("SectionInformation", null);
        public static Drawing.Image SectionInventoryReportLarge => GetLargeImage("SectionInventoryReport", null);
        public static Drawing.Image SectionInvoiceLarge => GetLargeImage("SectionInvoice", null);
        public static Drawing.Image SectionJournalLarge => GetLargeImage("SectionJournal", null);
        public static Drawing.Image SectionKeyboardLarge => GetLargeImage("SectionKeyboard", null);
        public static Drawing.Image SectionKeyboardRedirectLarge => GetLargeImage("SectionKeyboardRedirect", null);
        public static Drawing.Image SectionLockLarge => GetLargeImage("SectionLock", null);
        public static Drawing.Image SectionLogLarge => GetLargeImage("SectionLog", null);
        public static Drawing.Image SectionLogMeInLarge => GetLargeImage("SectionLogMeIn", null);
        public static Drawing.Image SectionLogonLarge => GetLargeImage("SectionLogon", null);
        public static Drawing.Image SectionMacroLarge => GetLargeImage("SectionMacro", null);
        /// <summary>
        /// SectionMacroScriptLarge reads "SectionSessionTool" rather than a macro key, so it does
        /// not share an image with SectionMacroLarge.
        /// </summary>
        public static Drawing.Image SectionMacroScriptLarge => GetLargeImage("SectionSessionTool", null);
        public static Drawing.Image SectionMemoryLarge => GetLargeImage("SectionMemory", null);
        public static Drawing.Image SectionMoreLarge => GetLargeImage("SectionMore", null);
        public static Drawing.Image SectionMouseLarge => GetLargeImage("SectionMouse", null);
        public static Drawing.Image SectionNetworkLarge => GetLargeImage("SectionNetwork", null);
        public static Drawing.Image SectionNoteLarge => GetLargeImage("SectionNote", null);
        public static Drawing.Image SectionOptionsLarge => GetLargeImage("SectionOptions", null);
        public static Drawing.Image SectionOTPLarge => GetLargeImage("SectionOTP", null);
        /// <summary>
        /// SectionPasswordAgo is small only, one of the few section images with no large property.
        /// </summary>
        public static Drawing.Image SectionPasswordAgoSmall => GetSmallImage("SectionPasswordAgo", null);
        public static Drawing.Image SectionPasswordComplexityLarge => GetLargeImage("SectionPasswordComplexity", null);
        public static Drawing.Image SectionPerformanceLarge => GetLargeImage("SectionPerformance", null);
        public static Drawing.Image SectionPhoneLarge => GetLargeImage("SectionPhone", null);
        public static Drawing.Image SectionPlayListLarge => GetLargeImage("SectionPlayList", null);
        public static Drawing.Image SectionPortForwardLarge => GetLargeImage("SectionPortForward", null);
        public static Drawing.Image SectionPowerShellLarge => GetLargeImage("SectionPowerShell", null);
        /// <summary>
        /// The printer property reads the shorter key "SectionPrint".
        /// </summary>
        public static Drawing.Image SectionPrinterLarge => GetLargeImage("SectionPrint", null);
        public static Drawing.Image SectionPrivateKeyLarge => GetLargeImage("SectionPrivateKey", null);
        public static Drawing.Image SectionProcessorLarge => GetLargeImage("SectionProcessor", null);
        /// <summary>
        /// SectionProgramLarge reuses "SectionCommandLine", so it always matches
        /// SectionCommandLineLarge.
        /// </summary>
        public static Drawing.Image SectionProgramLarge => GetLargeImage("SectionCommandLine", null);
        public static Drawing.Image SectionProxyLarge => GetLargeImage("SectionProxy", null);
        public static Drawing.Image SectionProxyServerLarge => GetLargeImage("SectionProxyServer", null);
        /// <summary>
        /// This key has no "Section" prefix ("ProxyTunnel"), unlike the keys around it, and it must
        /// stay as written for the lookup to find the same image.
        /// </summary>
        public static Drawing.Image SectionProxyTunnelLarge => GetLargeImage("ProxyTunnel", null);
        public static Drawing.Image SectionPuttyLarge => GetLargeImage("SectionPutty", null);
        public static Drawing.Image SectionQuickConnectLarge => GetLargeImage("SectionQuickConnect", null);
        public static Drawing.Image SectionRDMLarge => GetLargeImage("SectionRDM", null);
        /// <summary>
        /// The RDMO backup icon comes from the SVG path with an SvgNames constant rather than a
        /// raster key, while SectionRDMOLarge below still reads the "SectionRDMO" key.
        /// </summary>
        public static Drawing.Image SectionRDMOBackupLarge => SectionLarge(SvgNames.RDMOBackup);
        public static Drawing.Image SectionRDMOLarge => GetLargeImage("SectionRDMO", null);
        /// <summary>
        /// SectionRDPGatewayLarge shares "SectionGateway" with SectionGatewayLarge.
        /// </summary>
        public static Drawing.Image SectionRDPGatewayLarge => GetLargeImage("SectionGateway", null);
        public static Drawing.Image SectionRDPLarge => GetLargeImage("SectionRDP", null);
        public static Drawing.Image SectionRecordStartLarge => GetLargeImage("SectionRecordStart", null);
        public static Drawing.Image SectionRemoteAppManagerLarge => GetLargeImage("SectionRemoteAppManager", null);
        /// <summary>
        /// The remote-service property reads the plural key "SectionServices".
        /// </summary>
        public static Drawing.Image SectionRemoteServiceLarge => GetLargeImage("SectionServices", null);
        /// <summary>
        /// The report section icon is an SVG in the Section palette, taken through SectionLarge
        /// with SvgNames.Report.
        /// </summary>
        public static Drawing.Image SectionReportLarge => SectionLarge(SvgNames.Report);
        public static Drawing.Image SectionRepositoryLarge => GetLargeImage("SectionRepository", null);
        public static Drawing.Image SectionRootLarge => GetLargeImage("SectionRoot", null);
        public static Drawing.Image SectionRootSmall => GetSmallImage("SectionRoot", null);
        /// <summary>
        /// The key is spelled "SectionSCP" while the property uses "Scp". The key is what the
        /// lookup receives, so only the string casing matters here.
        /// </summary>
        public static Drawing.Image SectionScpLarge => GetLargeImage("SectionSCP", null);
        public static Drawing.Image SectionSearchLarge => GetLargeImage("SectionSearch", null);
        public static Drawing.Image SectionSecurityGroupLarge => GetLargeImage("SectionSecurityGroup", null);
        public static Drawing.Image SectionSecurityLarge => GetLargeImage("SectionSecurity", null);
        public static Drawing.Image SectionSecuritySettingsLarge => GetLargeImage("SectionSecuritySettings", null);
        /// <summary>
        /// The serial property reads the longer key "SectionSerialPort".
        /// </summary>
        public static Drawing.Image SectionSerialLarge => GetLargeImage("SectionSerialPort", null);
        public static Drawing.Image SectionSessionLarge => GetLargeImage("SectionSession", null);
        public static Drawing.Image SectionShareLarge => GetLargeImage("SectionShare", null);
        public static Drawing.Image SectionSNMPLarge => GetLargeImage("SectionSNMP", null);
        public static Drawing.Image SectionSoftwareLarge => GetLargeImage("SectionSoftware", null);
        public static Drawing.Image SectionSoundLarge => GetLargeImage("SectionSound", null);
        public static Drawing.Image SectionSQLiteLarge => GetLargeImage("SectionSQLite", null);
        public static Drawing.Image SectionSshLarge => GetLargeImage("SectionSsh", null);
        public static Drawing.Image SectionSshShellLarge => GetLargeImage("SectionSshShell", null);
        public static Drawing.Image SectionSshTunnelLarge => GetLargeImage("SectionSshTunnel", null);
        public static Drawing.Image SectionStartUpLarge => GetLargeImage("SectionStartUp", null);
        public static Drawing.Image SectionTagsLarge => GetLargeImage("SectionTags", null);
        public static Drawing.Image SectionTeamViewerLarge => GetLargeImage("SectionTeamViewer", null);
        public static Drawing.Image SectionTelnetLarge => GetLargeImage("SectionTelnet", null);
        public static Drawing.Image SectionTemplateGroupLarge => GetLargeImage("SectionTemplateGroup", null);
        public static Drawing.Image SectionTemplateGroupSmall => GetSmallImage("SectionTemplateGroup", null);
        public static Drawing.Image SectionTextAlignLeftLarge => GetLargeImage("SectionTextAlignLeft", null);
        public static Drawing.Image SectionToolboxLarge => GetLargeImage("SectionToolbox", null);
        public static Drawing.Image SectionToolsLarge => GetLargeImage("SectionTools", null);
        public static Drawing.Image SectionUserLarge => GetLargeImage("SectionUser", null);
        public static Drawing.Image SectionVideoLarge => GetLargeImage("SectionVideo", null);
        public static Drawing.Image SectionVPNLarge => GetLargeImage("SectionVPN", null);
        public static Drawing.Image SectionWebDavLarge => GetLargeImage("SectionWebDav", null);
        public static Drawing.Image SectionWebLarge => GetLargeImage("SectionWeb", null);
        public static Drawing.Image SectionXMLLarge => GetLargeImage("SectionXML", null);

        /// <summary>
        /// Fixes the palette to Section and leaves only the SVG name to the caller, so every
        /// section icon drawn this way shares one palette. SectionHardwareLarge,
        /// SectionRDMOBackupLarge and SectionReportLarge go through it with SvgNames constants. The
        /// name is passed on unchanged, with no check for null or empty.
        /// </summary>
        public static Drawing.Image SectionLarge(string svgName)
        {
            return GetSvgLargeImage(svgName, ImagePaletteType.Section);
        }

        /// <summary>
        /// The small counterpart of SectionLarge uses the same Section palette through
        /// GetSvgSmallImage, so one SVG name gives matching small and large section icons.
        /// </summary>
        public static Drawing.Image SectionSmall(string svgName)
        {
            return GetSvgSmallImage(svgName, ImagePaletteType.Section);
        }

        /// <summary>
        /// The add-on-missing icons are aliases. Each getter reads StatusMissingLarge or
        /// StatusMissingSmall on every access, so changing the missing icon changes these as well.
        /// </summary>
        public static Drawing.Image StatusAddOnMissingLarge => StatusMissingLarge;
        public static Drawing.Image StatusAddOnMissingSmall => StatusMissingSmall;
        /// <summary>
        /// StatusCheckLarge and StatusCheckSmall return the success icons, so a "check" status and
        /// a "success" status always look the same.
        /// </summary>
        public static Drawing.Image StatusCheckLarge => StatusSuccessLarge;

        public static Drawing.Image StatusCheckSmall => StatusSuccessSmall;

        /// <summary>
        /// The connected status draws the "Focus" SVG in the Green palette. The large and small
        /// getters repeat the name and palette, so both lines must change together to keep the
        /// sizes matched.
        /// </summary>
        public static Drawing.Image StatusConnectedLarge => GetSvgLargeImage("Focus", ImagePaletteType.Green);
        public static Drawing.Image StatusConnectedSmall => GetSvgSmallImage("Focus", ImagePaletteType.Green);
        /// <summary>
        /// The in-progress status for the custom installer is an SVG in the BlueDark palette, again
        /// with the name and palette repeated on both size lines.
        /// </summary>
        public static Drawing.Image StatusCustomInstallerInProgressLarge => GetSvgLargeImage("CustomInstallerInProgress", ImagePaletteType.BlueDark);
        public static Drawing.Image StatusCustomInstallerInProgressSmall => GetSvgSmallImage("CustomInstallerInProgress", ImagePaletteType.BlueDark);
        /// <summary>
        /// The default status uses the raster key "RibbonStatus" through GetLargeImage and
        /// GetSmallImage, not the SVG lookup that the connected and in-progress states above use.
        /// </summary>
        public static Drawing.Image StatusDefaultLarge => GetLargeImage("RibbonStatus", null);
        public static Drawing.Image StatusDefaultSmall => GetSmallImage("RibbonStatus", null);
        /// <summary>
        /// Deleted entries show the general error image, because these getters return ErrorLarge
        /// and ErrorSmall, so any change to the error icon also changes the deleted status.
        /// </summary>
        public static Drawing.Image StatusDeletedLarge => ErrorLarge;
        public static Drawing.Image StatusDeletedSmall => ErrorSmall;
    }
}
