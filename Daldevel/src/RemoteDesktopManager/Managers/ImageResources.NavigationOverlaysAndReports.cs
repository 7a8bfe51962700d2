/*
 * Exposes named icon images for navigation items, state overlays, reports and ribbon commands as
 * static read-only properties on the shared ImageResources partial class. Each property is a
 * one-line getter that forwards a string key to a size helper. Plain icons go through
 * GetSmallImage, GetMediumImage or GetLargeImage with the key alone. Overlays go through
 * GetSvgImage with the key, a palette, a size type and a pixel edge. No fields or state are
 * declared here, and each read of a property runs its call again, so all lookup and rendering
 * belongs to those helpers.
 */
using Daldevel.Drawing;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ImageResources
    {
        #region Image Concepts - Small

        /// <summary>
        /// The string key, not the property name, is what reaches GetSmallImage. Renaming this
        /// property leaves the image unchanged, while editing "NavSession" changes which image
        /// comes back.
        /// </summary>
        public static Image NavSessionSmall => GetSmallImage("NavSession");

        #endregion Image Concepts - Small

        #region Image Concepts - Large

        /// <summary>
        /// The Large and Small getters for one concept pass the same key to different helpers.
        /// NavSessionTool here and in NavSessionToolSmall below must be edited together to keep
        /// both sizes showing the same icon.
        /// </summary>
        public static Image NavSessionToolLarge => GetLargeImage("NavSessionTool");

        #endregion Image Concepts - Large

        #region Image Concepts - Small

        public static Image NavSessionToolSmall => GetSmallImage("NavSessionTool");

        #endregion Image Concepts - Small

        #region Image Concepts - Large

        /// <summary>
        /// NavSubConnectionLarge and NavSubConnectionSmall both read the NavSubConnection key and
        /// differ only in the helper called.
        /// </summary>
        public static Image NavSubConnectionLarge => GetLargeImage("NavSubConnection");

        #endregion Image Concepts - Large

        #region Image Concepts - Small

        public static Image NavSubConnectionSmall => GetSmallImage("NavSubConnection");

        #endregion Image Concepts - Small

        #region Image Concepts - Large

        /// <summary>
        /// This is an expression-bodied getter, so every read calls GetLargeImage again rather than
        /// storing a result in this class.
        /// </summary>
        public static Image NavSyncLarge => GetLargeImage("NavSync");

        #endregion Image Concepts - Large

        #region Image Concepts - Small

        public static Image NavSyncSmall => GetSmallImage("NavSync");

        #endregion Image Concepts - Small

        #region Image Concepts - Large

        /// <summary>
        /// The key equals the property name without its size suffix. That suffix picks the helper;
        /// it is not part of the key.
        /// </summary>
        public static Image NavTemplateLarge => GetLargeImage("NavTemplate");

        #endregion Image Concepts - Large

        #region Image Concepts - Small

        public static Image NavTemplateSmall => GetSmallImage("NavTemplate");

        #endregion Image Concepts - Small

        #region Image Concepts - Large

        /// <summary>
        /// The key is passed exactly as spelled, so copying it to a new getter must keep the same
        /// casing and wording for both sizes to line up.
        /// </summary>
        public static Image NavTerminalServicesLarge => GetLargeImage("NavTerminalServices");

        #endregion Image Concepts - Large

        #region Image Concepts - Small

        public static Image NavTerminalServicesSmall => GetSmallImage("NavTerminalServices");

        #endregion Image Concepts - Small

        #region Image Concepts - Large

        public static Image NavTodoLarge => GetLargeImage("NavTodo");

        #endregion Image Concepts - Large

        #region Image Concepts - Small

        public static Image NavTodoSmall => GetSmallImage("NavTodo");

        #endregion Image Concepts - Small

        #region Image Concepts - Large

        /// <summary>
        /// NavToolsLarge and NavToolsSmall share the NavTools key, following the
        /// one-key-two-helpers pattern used for each navigation concept here.
        /// </summary>
        public static Image NavToolsLarge => GetLargeImage("NavTools");

        #endregion Image Concepts - Large

        #region Image Concepts - Small

        public static Image NavToolsSmall => GetSmallImage("NavTools");

        #endregion Image Concepts - Small

        #region Image Concepts - Large

        public static Image NavVaultLarge => GetLargeImage("NavVault");

        #endregion Image Concepts - Large

        #region Image Concepts - Small

        public static Image NavVaultSmall => GetSmallImage("NavVault");

        #endregion Image Concepts - Small

        #region Image Concepts - Large

        /// <summary>
        /// NavVMWare keeps its mixed casing in both getters. If the key is reused elsewhere, copy
        /// it as written rather than rebuilding it from the property name.
        /// </summary>
        public static Image NavVMWareLarge => GetLargeImage("NavVMWare");

        #endregion Image Concepts - Large

        #region Image Concepts - Small

        public static Image NavVMWareSmall => GetSmallImage("NavVMWare");

        #endregion Image Concepts - Small

        #region Image Concepts - Large

        public static Image NavVPNLarge => GetLargeImage("NavVPN");

        #endregion Image Concepts - Large

        #region Image Concepts - Small

        public static Image NavVPNSmall => GetSmallImage("NavVPN");

        #endregion Image Concepts - Small

        #region Image Concepts - Large

        public static Image NavWebLarge => GetLargeImage("NavWeb");

        #endregion Image Concepts - Large

        #region Image Concepts - Small

        public static Image NavWebSmall => GetSmallImage("NavWeb");

        #endregion Image Concepts - Small

        #region Image Concepts - Large

        /// <summary>
        /// NavXenServer is the last navigation pair. The overlay getters after it switch from the
        /// size helpers to GetSvgImage.
        /// </summary>
        public static Image NavXenServerLarge => GetLargeImage("NavXenServer");

        #endregion Image Concepts - Large

        #region Image Concepts - Small

        public static Image NavXenServerSmall => GetSmallImage("NavXenServer");

        #endregion Image Concepts - Small

        #region Overlay - Small

        /// <summary>
        /// Overlay getters call GetSvgImage with four arguments: asset key, palette, size type and
        /// pixel edge. This one asks for CheckOutOverlay in Green at ImageSizeType.Small, 16
        /// pixels. Every Small overlay in this file passes 16, and every Large overlay passes 32.
        /// </summary>
        public static Image CheckOutGreenOverlaySmall => GetSvgImage("CheckOutOverlay", ImagePaletteType.Green, ImageSizeType.Small, 16);

        #endregion Overlay - Small

        #region Overlay - 26

        /// <summary>
        /// Every 26-pixel overlay here passes ImageSizeType.Custom, and the 26 argument carries the
        /// edge. Neither the Small pairing (16) nor the Large pairing (32) matches that size.
        /// </summary>
        public static Image CheckOutOverlayGreen26 => GetSvgImage("CheckOutOverlay", ImagePaletteType.Green, ImageSizeType.Custom, 26);

        /// <summary>
        /// This uses the same SVG key, size type and edge as CheckOutOverlayGreen26. Only the
        /// palette argument differs, so one asset yields both the green and the red check-out
        /// marks.
        /// </summary>
        public static Image CheckOutOverlayRed26 => GetSvgImage("CheckOutOverlay", ImagePaletteType.Red, ImageSizeType.Custom, 26);

        #endregion Overlay - 26

        #region Overlay - Small

        /// <summary>
        /// This is the red counterpart of CheckOutGreenOverlaySmall: the key, size type and
        /// 16-pixel edge are identical, and only ImagePaletteType.Red changes.
        /// </summary>
        public static Image CheckOutRedOverlaySmall => GetSvgImage("CheckOutOverlay", ImagePaletteType.Red, ImageSizeType.Small, 16);

        #endregion Overlay - Small

        #region Overlay - 26

        /// <summary>
        /// FavoriteOverlay is the key behind all three favorite variants (Both, Local and plain),
        /// which are told apart only by palette. The Both variant passes Green at 26, Large 32 and
        /// Small 16.
        /// </summary>
        public static Image FavoriteBothOverlay26 => GetSvgImage("FavoriteOverlay", ImagePaletteType.Green, ImageSizeType.Custom, 26);

        #endregion Overlay - 26

        #region Overlay - Large

        /// <summary>
        /// This is the same Green palette as FavoriteBothOverlay26, at ImageSizeType.Large with a
        /// 32-pixel edge.
        /// </summary>
        public static Image FavoriteBothOverlayLarge => GetSvgImage("FavoriteOverlay", ImagePaletteType.Green, ImageSizeType.Large, 32);

        #endregion Overlay - Large

        #region Overlay - Small

        /// <summary>
        /// This is the Small, 16-pixel Green favorite, matching the palette of the other two Both
        /// getters.
        /// </summary>
        public static Image FavoriteBothOverlaySmall => GetSvgImage("FavoriteOverlay", ImagePaletteType.Green, ImageSizeType.Small, 16);

        #endregion Overlay - Small

        #region Overlay - 26

        /// <summary>
        /// The Local variant passes Yellow at 26 pixels, while its Large and Small getters below
        /// pass Blue. Each size's color comes only from its own palette argument, so editing one
        /// line recolors only that size.
        /// </summary>
        public static Image FavoriteLocalOverlay26 => GetSvgImage("FavoriteOverlay", ImagePaletteType.Yellow, ImageSizeType.Custom, 26);

        #endregion Overlay - 26

        #region Overlay - Large

        /// <summary>
        /// This is the Local favorite at Large, 32 pixels, in Blue. FavoriteLocalOverlaySmall uses
        /// the same palette, and FavoriteLocalOverlay26 does not.
        /// </summary>
        public static Image FavoriteLocalOverlayLarge => GetSvgImage("FavoriteOverlay", ImagePaletteType.Blue, ImageSizeType.Large, 32);

        #endregion Overlay - Large

        #region Overlay - Small

        /// <summary>
        /// This is the Small, 16-pixel Local favorite in Blue.
        /// </summary>
        public static Image FavoriteLocalOverlaySmall => GetSvgImage("FavoriteOverlay", ImagePaletteType.Blue, ImageSizeType.Small, 16);

        #endregion Overlay - Small

        #region Overlay - 26

        /// <summary>
        /// The plain favorite passes BlueDevo at 26 pixels, while its Large and Small getters pass
        /// Yellow. As with the Local variant, palette is chosen separately for each size.
        /// </summary>
        public static Image FavoriteOverlay26 => GetSvgImage("FavoriteOverlay", ImagePaletteType.BlueDevo, ImageSizeType.Custom, 26);

        #endregion Overlay - 26

        #region Overlay - Large

        /// <summary>
        /// This is the plain favorite at Large, 32 pixels, in Yellow. That is the same palette
        /// FavoriteLocalOverlay26 passes at 26.
        /// </summary>
        public static Image FavoriteOverlayLarge => GetSvgImage("FavoriteOverlay", ImagePaletteType.Yellow, ImageSizeType.Large, 32);

        #endregion Overlay - Large

        #region Overlay - Small

        /// <summary>
        /// This is the plain favorite at Small, 16 pixels, in Yellow, matching
        /// FavoriteOverlayLarge.
        /// </summary>
        public static Image FavoriteOverlaySmall => GetSvgImage("FavoriteOverlay", ImagePaletteType.Yellow, ImageSizeType.Small, 16);

        #endregion Overlay - Small

        #region Overlay - Small

        /// <summary>
        /// JumpOverlay is requested in Green at Small with a 16-pixel edge.
        /// </summary>
        public static Image JumpOverlaySmall => GetSvgImage("JumpOverlay", ImagePaletteType.Green, ImageSizeType.Small, 16);

        #endregion Overlay - Small

        #region Overlay - 26

        /// <summary>
        /// LockEditOverlay is Red at both sizes given here: ImageSizeType.Custom with 26 in this
        /// getter, and ImageSizeType.Small with 16 in the next.
        /// </summary>
        public static Image LockEditOverlay26 => GetSvgImage("LockEditOverlay", ImagePaletteType.Red, ImageSizeType.Custom, 26);

        #endregion Overlay - 26

        #region Overlay - Small

        public static Image LockEditOverlaySmall => GetSvgImage("LockEditOverlay", ImagePaletteType.Red, ImageSizeType.Small, 16);

        #endregion Overlay - Small

        #region Overlay - Small

        /// <summary>
        /// RecordingOverlay and RepositoryOverlay below both pass Red at Small, 16 pixels. They
        /// differ only in their key.
        /// </summary>
        public static Image RecordingOverlaySmall => GetSvgImage("RecordingOverlay", ImagePaletteType.Red, ImageSizeType.Small, 16);

        #endregion Overlay - Small

        #region Overlay - Small

        public static Image RepositoryOverlaySmall => GetSvgImage("RepositoryOverlay", ImagePaletteType.Red, ImageSizeType.Small, 16);

        #endregion Overlay - Small

        #region Overlay - 26

        /// <summary>
        /// RunningOverlay passes BlueDevo at both 26 and 16 pixels. A palette change has to be made
        /// in both getters to keep the two sizes matched.
        /// </summary>
        public static Image RunningOverlay26 => GetSvgImage("RunningOverlay", ImagePaletteType.BlueDevo, ImageSizeType.Custom, 26);

        #endregion Overlay - 26

        #region Overlay - Small

        public static Image RunningOverlaySmall => GetSvgImage("RunningOverlay", ImagePaletteType.BlueDevo, ImageSizeType.Small, 16);

        #endregion Overlay - Small

        #region Overlay - 26

        /// <summary>
        /// ShortcutOverlay follows the same BlueDevo pattern as RunningOverlay, at 26 (Custom) and
        /// 16 (Small).
        /// </summary>
        public static Image ShortcutOverlay26 => GetSvgImage("ShortcutOverlay", ImagePaletteType.BlueDevo, ImageSizeType.Custom, 26);

        #endregion Overlay - 26

        #region Overlay - Small

        public static Image ShortcutOverlaySmall => GetSvgImage("ShortcutOverlay", ImagePaletteType.BlueDevo, ImageSizeType.Small, 16);

        #endregion Overlay - Small

        #region Reports - Large

        /// <summary>
        /// Report icons return to the plain size helpers. The key spells Datasource with a
        /// lower-case s, unlike the property's DataSource, and it is passed exactly as spelled.
        /// </summary>
        public static Image ReportDataSourcePermissionsLarge => GetLargeImage("ReportDatasourcePermissions");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportDataSourcePermissionsSmall => GetSmallImage("ReportDatasourcePermissions");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// ReportRepositoryLarge and ReportRepositorySmall share the ReportRepository key.
        /// </summary>
        public static Image ReportRepositoryLarge => GetLargeImage("ReportRepository");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportRepositorySmall => GetSmallImage("ReportRepository");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// ReportTrash is used by this Large getter and its Small twin. No palette or pixel size is
        /// passed, so the size comes entirely from the helper chosen.
        /// </summary>
        public static Image ReportTrashLarge => GetLargeImage("ReportTrash");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportTrashSmall => GetSmallImage("ReportTrash");

        #endregion Reports - Small

        #region Reports - Large

        public static Image ReportRolesLarge => GetLargeImage("ReportRoles");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportRolesSmall => GetSmallImage("ReportRoles");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// The property says Users, but the key is the singular ReportUser. A key built from the
        /// property name would not match it.
        /// </summary>
        public static Image ReportUsersLarge => GetLargeImage("ReportUser");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportUsersSmall => GetSmallImage("ReportUser");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// ReportCheckOut is a separate key from the CheckOutOverlay SVG used by the overlays
        /// above. The two are unrelated calls.
        /// </summary>
        public static Image ReportCheckOutLarge => GetLargeImage("ReportCheckOut");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportCheckOutSmall => GetSmallImage("ReportCheckOut");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// ReportExpirationSchedule is passed unchanged to both size helpers.
        /// </summary>
        public static Image ReportExpirationScheduleLarge => GetLargeImage("ReportExpirationSchedule");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportExpirationScheduleSmall => GetSmallImage("ReportExpirationSchedule");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// ReportEntryValidity is passed unchanged to both size helpers.
        /// </summary>
        public static Image ReportEntryValidityLarge => GetLargeImage("ReportEntryValidity");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportEntryValiditySmall => GetSmallImage("ReportEntryValidity");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// The connection last-usage report reuses the ReportSharedLog key, the same key
        /// ReportSharedConnectionLog passes further down. Both reports therefore resolve through
        /// identical calls, and changing either key splits them.
        /// </summary>
        public static Image ReportConnectionLastUsageLogLarge => GetLargeImage("ReportSharedLog");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportConnectionLastUsageLogSmall => GetSmallImage("ReportSharedLog");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// The credential usage report reads ReportCredentials, not a key derived from
        /// CredentialUsage.
        /// </summary>
        public static Image ReportCredentialUsageLarge => GetLargeImage("ReportCredentials");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportCredentialUsageSmall => GetSmallImage("ReportCredentials");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// The key drops the Entry part of the property name: ReportDuplicate.
        /// </summary>
        public static Image ReportDuplicateEntryLarge => GetLargeImage("ReportDuplicate");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportDuplicateEntrySmall => GetSmallImage("ReportDuplicate");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// Entry information is drawn from the ReportHardware key at both sizes.
        /// </summary>
        public static Image ReportEntryInformationLarge => GetLargeImage("ReportHardware");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportEntryInformationSmall => GetSmallImage("ReportHardware");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// The entry list report uses ReportRoot. The ribbon's all-entries getters below use the
        /// different key RibbonRoot, so the two are independent.
        /// </summary>
        public static Image ReportEntryListLarge => GetLargeImage("ReportRoot");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportEntryListSmall => GetSmallImage("ReportRoot");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// ReportEntryStatusLarge and ReportEntryStatusSmall read the shorter key ReportStatus.
        /// </summary>
        public static Image ReportEntryStatusLarge => GetLargeImage("ReportStatus");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportEntryStatusSmall => GetSmallImage("ReportStatus");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// Expired entries map to the ReportCalendar key. The other expired reports that follow
        /// each have their own key: ReportPassport, ReportSoftware and ReportWarranty.
        /// </summary>
        public static Image ReportExpiredEntryLarge => GetLargeImage("ReportCalendar");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportExpiredEntrySmall => GetSmallImage("ReportCalendar");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// The expired passport report reads ReportPassport at both sizes.
        /// </summary>
        public static Image ReportExpiredPassportLarge => GetLargeImage("ReportPassport");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportExpiredPassportSmall => GetSmallImage("ReportPassport");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// The expired software report reads ReportSoftware at both sizes.
        /// </summary>
        public static Image ReportExpiredSoftwareLarge => GetLargeImage("ReportSoftware");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportExpiredSoftwareSmall => GetSmallImage("ReportSoftware");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// The expired warranty report reads ReportWarranty at both sizes.
        /// </summary>
        public static Image ReportExpiredWarrantyLarge => GetLargeImage("ReportWarranty");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportExpiredWarrantySmall => GetSmallImage("ReportWarranty");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// The login attempt report reads the ReportLogin key.
        /// </summary>
        public static Image ReportLoginAttemptLarge => GetLargeImage("ReportLogin");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportLoginAttemptSmall => GetSmallImage("ReportLogin");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// ReportEntrySecurityAnalyzer matches its property stem exactly, unlike the password
        /// analyzer key just below.
        /// </summary>
        public static Image ReportEntrySecurityAnalyzerLarge => GetLargeImage("ReportEntrySecurityAnalyzer");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportEntrySecurityAnalyzerSmall => GetSmallImage("ReportEntrySecurityAnalyzer");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// The key is spelled ReportPasswordAnalyser, with an s, while the properties use Analyzer.
        /// Pass the key as spelled when reusing it.
        /// </summary>
        public static Image ReportPasswordAnalyzerLarge => GetLargeImage("ReportPasswordAnalyser");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportPasswordAnalyzerSmall => GetSmallImage("ReportPasswordAnalyser");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// ReportPasswordComplexity is passed unchanged to both size helpers.
        /// </summary>
        public static Image ReportPasswordComplexityLarge => GetLargeImage("ReportPasswordComplexity");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportPasswordComplexitySmall => GetSmallImage("ReportPasswordComplexity");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// Password usage is drawn from the ReportViewPassword key.
        /// </summary>
        public static Image ReportPasswordUsageLarge => GetLargeImage("ReportViewPassword");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportPasswordUsageSmall => GetSmallImage("ReportViewPassword");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// ReportSecurityGroup is passed unchanged to both size helpers.
        /// </summary>
        public static Image ReportSecurityGroupLarge => GetLargeImage("ReportSecurityGroup");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportSecurityGroupSmall => GetSmallImage("ReportSecurityGroup");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// This is the second report on ReportSharedLog, alongside ReportConnectionLastUsageLog
        /// above. All four getters on that key produce the same pair of calls.
        /// </summary>
        public static Image ReportSharedConnectionLogLarge => GetLargeImage("ReportSharedLog");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportSharedConnectionLogSmall => GetSmallImage("ReportSharedLog");

        #endregion Reports - Small

        #region Reports - Large

        /// <summary>
        /// The VPN group report uses ReportVPNOpen, while the VPN usage report below uses
        /// ReportVPN. The two keys differ only by the Open suffix.
        /// </summary>
        public static Image ReportVPNGroupLarge => GetLargeImage("ReportVPNOpen");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportVPNGroupSmall => GetSmallImage("ReportVPNOpen");

        #endregion Reports - Small

        #region Reports - Large

        public static Image ReportVPNUsageLarge => GetLargeImage("ReportVPN");

        #endregion Reports - Large

        #region Reports - Small

        public static Image ReportVPNUsageSmall => GetSmallImage("ReportVPN");

        #endregion Reports - Small

        #region Ribbon - Large

        /// <summary>
        /// The About icon is one of four concepts here with a Medium getter; the others are
        /// RibbonAllEntries, RibbonAutofill and RibbonCancel. All three sizes pass
        /// RibbonInformation, and Medium goes through GetMediumImage.
        /// </summary>
        public static Image RibbonAboutLarge => GetLargeImage("RibbonInformation");

        #endregion Ribbon - Large

        #region Ribbon - Medium

        /// <summary>
        /// This is the Medium About icon, on the same RibbonInformation key as the Large and Small
        /// getters around it.
        /// </summary>
        public static Image RibbonAboutMedium => GetMediumImage("RibbonInformation");

        #endregion Ribbon - Medium

        #region Ribbon - Small

        public static Image RibbonAboutSmall => GetSmallImage("RibbonInformation");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonActiveDirectoryConsole is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonActiveDirectoryConsoleLarge => GetLargeImage("RibbonActiveDirectoryConsole");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonActiveDirectoryConsoleSmall => GetSmallImage("RibbonActiveDirectoryConsole");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonDaldevelKnowledgeBase is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonDaldevelKnowledgeBaseLarge => GetLargeImage("RibbonDaldevelKnowledgeBase");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonDaldevelKnowledgeBaseSmall => GetSmallImage("RibbonDaldevelKnowledgeBase");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonAdd, RibbonAddOn and RibbonAddonManager are three separate keys. Their Large and
        /// Small getters are interleaved rather than kept in pairs, so look up by key when changing
        /// one size.
        /// </summary>
        public static Image RibbonAddLarge => GetLargeImage("RibbonAdd");

        #endregion Ribbon - Large

        #region Ribbon - Large

        public static Image RibbonAddOnLarge => GetLargeImage("RibbonAddOn");

        #endregion Ribbon - Large

        #region Ribbon - Large

        /// <summary>
        /// The key spells Addon with a lower-case o, unlike the AddOn in both property names.
        /// </summary>
        public static Image RibbonAddOnManagerLarge => GetLargeImage("RibbonAddonManager");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonAddOnManagerSmall => GetSmallImage("RibbonAddonManager");

        #endregion Ribbon - Small

        #region Ribbon - Small

        /// <summary>
        /// This is the small partner of RibbonAddOnLarge, on the RibbonAddOn key, which is distinct
        /// from RibbonAddonManager.
        /// </summary>
        public static Image RibbonAddOnSmall => GetSmallImage("RibbonAddOn");

        #endregion Ribbon - Small

        #region Ribbon - Small

        /// <summary>
        /// This is the small partner of RibbonAddLarge, declared after the add-on getters.
        /// </summary>
        public static Image RibbonAddSmall => GetSmallImage("RibbonAdd");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonAdministrationLog is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonAdministrationLogLarge => GetLargeImage("RibbonAdministrationLog");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonAdministrationLogSmall => GetSmallImage("RibbonAdministrationLog");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonAdvanced and RibbonAdvancedSearch are distinct keys. RibbonAdvancedSmall is
        /// declared after the search pair.
        /// </summary>
        public static Image RibbonAdvancedLarge => GetLargeImage("RibbonAdvanced");

        #endregion Ribbon - Large

        #region Ribbon - Large

        public static Image RibbonAdvancedSearchLarge => GetLargeImage("RibbonAdvancedSearch");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonAdvancedSearchSmall => GetSmallImage("RibbonAdvancedSearch");

        #endregion Ribbon - Small

        #region Ribbon - Small

        public static Image RibbonAdvancedSmall => GetSmallImage("RibbonAdvanced");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// The all-entries icon reads RibbonRoot at Large, Medium and Small.
        /// </summary>
        public static Image RibbonAllEntriesLarge => GetLargeImage("RibbonRoot");

        #endregion Ribbon - Large

        #region Ribbon - Medium

        public static Image RibbonAllEntriesMedium => GetMediumImage("RibbonRoot");

        #endregion Ribbon - Medium

        #region Ribbon - Small

        public static Image RibbonAllEntriesSmall => GetSmallImage("RibbonRoot");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonAltF4 is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonAltF4Large => GetLargeImage("RibbonAltF4");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonAltF4Small => GetSmallImage("RibbonAltF4");

        #endregion Ribbon - Small

        #region Ribbon - Large

        public static Image RibbonAndroidLarge => GetLargeImage("RibbonAndroid");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonAndroidSmall => GetSmallImage("RibbonAndroid");

        #endregion Ribbon - Small

        #region Ribbon - Large

        public static Image RibbonAppBarLarge => GetLargeImage("RibbonAppBar");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonAppBarSmall => GetSmallImage("RibbonAppBar");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonAppleRemoteDesktop is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonAppleRemoteDesktopLarge => GetLargeImage("RibbonAppleRemoteDesktop");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonAppleRemoteDesktopSmall => GetSmallImage("RibbonAppleRemoteDesktop");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonRustDesk and RibbonDBeaver below each pass their own key to both size helpers.
        /// </summary>
        public static Image RibbonRustDeskLarge => GetLargeImage("RibbonRustDesk");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonRustDeskSmall => GetSmallImage("RibbonRustDesk");

        #endregion Ribbon - Small

        #region Ribbon - Large

        public static Image RibbonDBeaverLarge => GetLargeImage("RibbonDBeaver");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonDBeaverSmall => GetSmallImage("RibbonDBeaver");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// This getter passes RibbonDaldevelGateway to the Large helper.
        /// </summary>
        public static Image RibbonDaldevelGatewayLarge => GetLargeImage("RibbonDaldevelGateway");

        #endregion Ribbon - Large

        #region Ribbon - Large

        public static Image RibbonAppSwitchLarge => GetLargeImage("RibbonAppSwitch");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonAppSwitchSmall => GetSmallImage("RibbonAppSwitch");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// The four window-arrangement concepts (cascade, icons, tile horizontal, tile vertical)
        /// each pass a dedicated key to both size helpers.
        /// </summary>
        public static Image RibbonArrangeCascadeLarge => GetLargeImage("RibbonArrangeCascade");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonArrangeCascadeSmall => GetSmallImage("RibbonArrangeCascade");

        #endregion Ribbon - Small

        #region Ribbon - Large

        public static Image RibbonArrangeIconsLarge => GetLargeImage("RibbonArrangeIcons");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonArrangeIconsSmall => GetSmallImage("RibbonArrangeIcons");

        #endregion Ribbon - Small

        #region Ribbon - Large

        public static Image RibbonArrangeTileHorizontalLarge => GetLargeImage("RibbonArrangeTileHorizontal");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonArrangeTileHorizontalSmall => GetSmallImage("RibbonArrangeTileHorizontal");

        #endregion Ribbon - Small

        #region Ribbon - Large

        public static Image RibbonArrangeTileVerticalLarge => GetLargeImage("RibbonArrangeTileVertical");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonArrangeTileVerticalSmall => GetSmallImage("RibbonArrangeTileVertical");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonAttachment is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonAttachmentLarge => GetLargeImage("RibbonAttachment");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonAttachmentSmall => GetSmallImage("RibbonAttachment");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// Autofill's second getter in this file is Medium, through GetMediumImage, on the same
        /// RibbonAutofill key.
        /// </summary>
        public static Image RibbonAutofillLarge => GetLargeImage("RibbonAutofill");

        #endregion Ribbon - Large

        #region Ribbon - Medium

        public static Image RibbonAutofillMedium => GetMediumImage("RibbonAutofill");

        #endregion Ribbon - Medium

        #region Ribbon - Large

        /// <summary>
        /// Deleting an Azure VM role reuses the generic RibbonDelete key, so these two getters
        /// return whatever that key yields.
        /// </summary>
        public static Image RibbonAzureDeleteVMRoleLarge => GetLargeImage("RibbonDelete");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonAzureDeleteVMRoleSmall => GetSmallImage("RibbonDelete");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonAzure is a separate key from the RibbonDelete used just above.
        /// </summary>
        public static Image RibbonAzureLarge => GetLargeImage("RibbonAzure");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonAzureSmall => GetSmallImage("RibbonAzure");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonBackgroundServices is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonBackgroundServicesLarge => GetLargeImage("RibbonBackgroundServices");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonBackgroundServicesSmall => GetSmallImage("RibbonBackgroundServices");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonBackup and RibbonBackupOff are distinct keys, each with its own Large and Small
        /// getter. The two small getters are declared in reverse order.
        /// </summary>
        public static Image RibbonBackupLarge => GetLargeImage("RibbonBackup");

        #endregion Ribbon - Large

        #region Ribbon - Large

        public static Image RibbonBackupOffLarge => GetLargeImage("RibbonBackupOff");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonBackupOffSmall => GetSmallImage("RibbonBackupOff");

        #endregion Ribbon - Small

        #region Ribbon - Small

        public static Image RibbonBackupSmall => GetSmallImage("RibbonBackup");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonBackward is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonBackwardLarge => GetLargeImage("RibbonBackward");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonBackwardSmall => GetSmallImage("RibbonBackward");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// The BeyondTrust check-in request reuses RibbonCheckIn, the same key that
        /// RibbonCheckInLarge and RibbonCheckInSmall pass at the end of this class. All four
        /// getters resolve through identical calls.
        /// </summary>
        public static Image RibbonBeyondTrustPasswordSafeConsoleCheckInRequestLarge => GetLargeImage("RibbonCheckIn");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonBeyondTrustPasswordSafeConsoleCheckInRequestSmall => GetSmallImage("RibbonCheckIn");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// The open-directly and open-through-proxy getters use dedicated keys spelled out in full,
        /// unlike the check-in request above.
        /// </summary>
        public static Image RibbonBeyondTrustPasswordSafeConsoleOpenDirectlyLarge => GetLargeImage("RibbonBeyondTrustPasswordSafeConsoleOpenDirectly");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonBeyondTrustPasswordSafeConsoleOpenDirectlySmall => GetSmallImage("RibbonBeyondTrustPasswordSafeConsoleOpenDirectly");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// The key matches the full property stem, so both sizes of this command resolve
        /// independently of the open-directly pair.
        /// </summary>
        public static Image RibbonBeyondTrustPasswordSafeConsoleOpenThroughProxyLarge => GetLargeImage("RibbonBeyondTrustPasswordSafeConsoleOpenThroughProxy");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonBeyondTrustPasswordSafeConsoleOpenThroughProxySmall => GetSmallImage("RibbonBeyondTrustPasswordSafeConsoleOpenThroughProxy");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonBlog is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonBlogLarge => GetLargeImage("RibbonBlog");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonBlogSmall => GetSmallImage("RibbonBlog");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonBookmarkAdd and RibbonBookmark are separate keys, each passed to both size
        /// helpers.
        /// </summary>
        public static Image RibbonBookmarkAddLarge => GetLargeImage("RibbonBookmarkAdd");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonBookmarkAddSmall => GetSmallImage("RibbonBookmarkAdd");

        #endregion Ribbon - Small

        #region Ribbon - Large

        public static Image RibbonBookmarkLarge => GetLargeImage("RibbonBookmark");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonBookmarkSmall => GetSmallImage("RibbonBookmark");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonBroadcastCommand is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonBroadcastCommandLarge => GetLargeImage("RibbonBroadcastCommand");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonBroadcastCommandSmall => GetSmallImage("RibbonBroadcastCommand");

        #endregion Ribbon - Small

        #region Ribbon - Small

        /// <summary>
        /// This getter passes RibbonCalls to the Small helper.
        /// </summary>
        public static Image RibbonCallsSmall => GetSmallImage("RibbonCalls");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// Cancel has Large, Medium and Small getters, all on the RibbonCancel key.
        /// </summary>
        public static Image RibbonCancelLarge => GetLargeImage("RibbonCancel");

        #endregion Ribbon - Large

        #region Ribbon - Medium

        public static Image RibbonCancelMedium => GetMediumImage("RibbonCancel");

        #endregion Ribbon - Medium

        #region Ribbon - Small

        public static Image RibbonCancelSmall => GetSmallImage("RibbonCancel");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonCategory is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonCategoryLarge => GetLargeImage("RibbonCategory");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonCategorySmall => GetSmallImage("RibbonCategory");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonCertificate is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonCertificateLarge => GetLargeImage("RibbonCertificate");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonCertificateSmall => GetSmallImage("RibbonCertificate");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonChangeHistory is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonChangeHistoryLarge => GetLargeImage("RibbonChangeHistory");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonChangeHistorySmall => GetSmallImage("RibbonChangeHistory");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// The change monitor reads the RibbonSession key, not a key named after the property.
        /// </summary>
        public static Image RibbonChangeMonitorLarge => GetLargeImage("RibbonSession");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonChangeMonitorSmall => GetSmallImage("RibbonSession");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonChangePassword is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonChangePasswordLarge => GetLargeImage("RibbonChangePassword");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonChangePasswordSmall => GetSmallImage("RibbonChangePassword");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// RibbonCharms is passed unchanged to both size helpers.
        /// </summary>
        public static Image RibbonCharmsLarge => GetLargeImage("RibbonCharms");

        #endregion Ribbon - Large

        #region Ribbon - Small

        public static Image RibbonCharmsSmall => GetSmallImage("RibbonCharms");

        #endregion Ribbon - Small

        #region Ribbon - Small

        /// <summary>
        /// This getter passes RibbonChat to the Small helper.
        /// </summary>
        public static Image RibbonChatSmall => GetSmallImage("RibbonChat");

        #endregion Ribbon - Small

        #region Ribbon - Large

        /// <summary>
        /// This getter shares RibbonCheckIn with the BeyondTrust check-in request getters above.
        /// Editing the key here changes only this pair, not those.
        /// </summary>
        public static Image RibbonCheckInLarge => GetLargeImage("RibbonCheckIn");

        #endregion Ribbon - Large

        #region Ribbon - Small

        /// <summary>
        /// This is the small check-in icon, on the same RibbonCheckIn key as RibbonCheckInLarge and
        /// RibbonBeyondTrustPasswordSafeConsoleCheckInRequestSmall.
        /// </summary>
        public static Image RibbonCheckInSmall => GetSmallImage("RibbonCheckIn");

        #endregion Ribbon - Small
    }
}
