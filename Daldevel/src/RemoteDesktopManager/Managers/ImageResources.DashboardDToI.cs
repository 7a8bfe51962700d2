/*This file is generated, do not modified it*/
using Daldevel.Drawing;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ImageResources
    {

        /// <summary>
        /// Exposes read-only static image properties on the partial ImageResources class, and each
        /// getter hands a fixed key string to either GetSmallImage or GetLargeImage, with null as
        /// the second argument, returning whatever that helper yields. Callers pick an image by
        /// property name and never see the key, so the string literal alone decides which picture
        /// comes back. Most keys are shared by a Large and a Small property, though several
        /// properties reuse another entry's key or exist in one size only. No result is stored
        /// here, so every read goes back through a helper.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDeleteSmall { get { return GetSmallImage("DashboardDelete", null); } }

        /// <summary>
        /// The property says Snapshot but the key says ScreenshotDelete. Only the string literal
        /// reaches GetLargeImage, so renaming this property leaves the image unchanged, while
        /// editing the string changes the image without any change to callers.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDeleteSnapshotLarge { get { return GetLargeImage("DashboardScreenshotDelete", null); } }

        /// <summary>
        /// Passes the same key as the large property above, only to GetSmallImage. Keep the two
        /// literals identical so both sizes show one design; a typo in either one still compiles
        /// and surfaces only when the helper resolves it.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDeleteSnapshotSmall { get { return GetSmallImage("DashboardScreenshotDelete", null); } }

        /// <summary>
        /// This is the usual pattern here: drop the size suffix from the property name to get the
        /// key. For example, DashboardDescriptionLarge becomes "DashboardDescription", which goes
        /// to GetLargeImage, and the Small property sends that same string to GetSmallImage.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDescriptionLarge { get { return GetLargeImage("DashboardDescription", null); } }

        public static Daldevel.Drawing.Image DashboardDescriptionSmall { get { return GetSmallImage("DashboardDescription", null); } }

        public static Daldevel.Drawing.Image DashboardDetailsLarge { get { return GetLargeImage("DashboardDetails", null); } }

        public static Daldevel.Drawing.Image DashboardDetailsSmall { get { return GetSmallImage("DashboardDetails", null); } }

        /// <summary>
        /// This pair follows the same pattern as the entries around it: the key is the property
        /// name without Large or Small, passed with null to the matching size helper.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDaldevelKnowledgeBaseLarge { get { return GetLargeImage("DashboardDaldevelKnowledgeBase", null); } }

        public static Daldevel.Drawing.Image DashboardDaldevelKnowledgeBaseSmall { get { return GetSmallImage("DashboardDaldevelKnowledgeBase", null); } }

        public static Daldevel.Drawing.Image DashboardDiagnosticLarge { get { return GetLargeImage("DashboardDiagnostic", null); } }

        public static Daldevel.Drawing.Image DashboardDiagnosticSmall { get { return GetSmallImage("DashboardDiagnostic", null); } }

        /// <summary>
        /// The disable and enable synchronizer pairs (see the Enable entries further down) use
        /// separate keys. If the literals were swapped, the UI would show the image for the
        /// opposite state, and nothing at compile time would flag it.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDisableSynchronizerLarge { get { return GetLargeImage("DashboardDisableSynchronizer", null); } }

        public static Daldevel.Drawing.Image DashboardDisableSynchronizerSmall { get { return GetSmallImage("DashboardDisableSynchronizer", null); } }

        public static Daldevel.Drawing.Image DashboardDisableUserLarge { get { return GetLargeImage("DashboardDisableUser", null); } }

        public static Daldevel.Drawing.Image DashboardDisableUserSmall { get { return GetSmallImage("DashboardDisableUser", null); } }

        /// <summary>
        /// The keys DashboardDisconnected and DashboardDisconnect differ only by their ending, and
        /// the next pair uses the shorter one. Check the exact literal when copying either pair,
        /// because each resolves to its own image.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDisconnectedLarge { get { return GetLargeImage("DashboardDisconnected", null); } }

        public static Daldevel.Drawing.Image DashboardDisconnectedSmall { get { return GetSmallImage("DashboardDisconnected", null); } }

        public static Daldevel.Drawing.Image DashboardDisconnectLarge { get { return GetLargeImage("DashboardDisconnect", null); } }

        public static Daldevel.Drawing.Image DashboardDisconnectSmall { get { return GetSmallImage("DashboardDisconnect", null); } }

        public static Daldevel.Drawing.Image DashboardDockLarge { get { return GetLargeImage("DashboardDock", null); } }

        public static Daldevel.Drawing.Image DashboardDockSmall { get { return GetSmallImage("DashboardDock", null); } }

        public static Daldevel.Drawing.Image DashboardDocumentLarge { get { return GetLargeImage("DashboardDocument", null); } }

        public static Daldevel.Drawing.Image DashboardDocumentSmall { get { return GetSmallImage("DashboardDocument", null); } }

        /// <summary>
        /// This entry is declared here in the large size only, so this partial class has no small
        /// property that reads DashboardDocumentUpload. Adding one means a new GetSmallImage getter
        /// with the same literal.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDocumentUploadLarge { get { return GetLargeImage("DashboardDocumentUpload", null); } }

        /// <summary>
        /// The key is the property name without its size suffix, in capitals as written. Keep the
        /// casing exactly as it stands, because the helper receives the literal unchanged.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDODLarge { get { return GetLargeImage("DashboardDOD", null); } }

        public static Daldevel.Drawing.Image DashboardDODSmall { get { return GetSmallImage("DashboardDOD", null); } }

        public static Daldevel.Drawing.Image DashboardDoorLarge { get { return GetLargeImage("DashboardDoor", null); } }

        public static Daldevel.Drawing.Image DashboardDoorSmall { get { return GetSmallImage("DashboardDoor", null); } }

        public static Daldevel.Drawing.Image DashboardDownArrowLarge { get { return GetLargeImage("DashboardDownArrow", null); } }

        public static Daldevel.Drawing.Image DashboardDownArrowSmall { get { return GetSmallImage("DashboardDownArrow", null); } }

        public static Daldevel.Drawing.Image DashboardDPSLarge { get { return GetLargeImage("DashboardDPS", null); } }

        public static Daldevel.Drawing.Image DashboardDPSSmall { get { return GetSmallImage("DashboardDPS", null); } }

        public static Daldevel.Drawing.Image DashboardDropBoxLarge { get { return GetLargeImage("DashboardDropBox", null); } }

        public static Daldevel.Drawing.Image DashboardDropBoxSmall { get { return GetSmallImage("DashboardDropBox", null); } }

        /// <summary>
        /// The large and small properties for the DashboardDuo key are not next to each other.
        /// Ordering by full property name puts the Phone, Push and SelectDevice pairs between
        /// DashboardDuoLarge and DashboardDuoSmall further down, but both still send the same key.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDuoLarge { get { return GetLargeImage("DashboardDuo", null); } }

        public static Daldevel.Drawing.Image DashboardDuoPhoneLarge { get { return GetLargeImage("DashboardDuoPhone", null); } }

        public static Daldevel.Drawing.Image DashboardDuoPhoneSmall { get { return GetSmallImage("DashboardDuoPhone", null); } }

        public static Daldevel.Drawing.Image DashboardDuoPushLarge { get { return GetLargeImage("DashboardDuoPush", null); } }

        public static Daldevel.Drawing.Image DashboardDuoPushSmall { get { return GetSmallImage("DashboardDuoPush", null); } }

        /// <summary>
        /// This select-device pair does not use a key of its own. It reads DashboardFocus, the same
        /// string as the Focus pair further down, so changing that image changes both pairs, and
        /// giving this pair its own image means a new key here.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDuoSelectDeviceLarge { get { return GetLargeImage("DashboardFocus", null); } }

        public static Daldevel.Drawing.Image DashboardDuoSelectDeviceSmall { get { return GetSmallImage("DashboardFocus", null); } }

        /// <summary>
        /// This is the small counterpart of the DashboardDuo large property, placed after the Duo
        /// sub-entries by name order. It passes the identical key to GetSmallImage.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardDuoSmall { get { return GetSmallImage("DashboardDuo", null); } }

        public static Daldevel.Drawing.Image DashboardDuoSmsLarge { get { return GetLargeImage("DashboardDuoSms", null); } }

        public static Daldevel.Drawing.Image DashboardDuoSmsSmall { get { return GetSmallImage("DashboardDuoSms", null); } }

        public static Daldevel.Drawing.Image DashboardDuplicateLarge { get { return GetLargeImage("DashboardDuplicate", null); } }

        public static Daldevel.Drawing.Image DashboardDuplicateSmall { get { return GetSmallImage("DashboardDuplicate", null); } }

        public static Daldevel.Drawing.Image DashboardEditBatchLarge { get { return GetLargeImage("DashboardEditBatch", null); } }

        public static Daldevel.Drawing.Image DashboardEditBatchSmall { get { return GetSmallImage("DashboardEditBatch", null); } }

        public static Daldevel.Drawing.Image DashboardEditGroupLarge { get { return GetLargeImage("DashboardEditGroup", null); } }

        public static Daldevel.Drawing.Image DashboardEditGroupSmall { get { return GetSmallImage("DashboardEditGroup", null); } }

        public static Daldevel.Drawing.Image DashboardEditLarge { get { return GetLargeImage("DashboardEdit", null); } }

        public static Daldevel.Drawing.Image DashboardEditSmall { get { return GetSmallImage("DashboardEdit", null); } }

        public static Daldevel.Drawing.Image DashboardEditTagsLarge { get { return GetLargeImage("DashboardEditTags", null); } }

        public static Daldevel.Drawing.Image DashboardEditTagsSmall { get { return GetSmallImage("DashboardEditTags", null); } }

        public static Daldevel.Drawing.Image DashboardEmbeddedLarge { get { return GetLargeImage("DashboardEmbedded", null); } }

        public static Daldevel.Drawing.Image DashboardEmbeddedSmall { get { return GetSmallImage("DashboardEmbedded", null); } }

        /// <summary>
        /// This is the enable counterpart of the disable synchronizer pair, with a key that differs
        /// only in its verb. The user enable/disable pairs just below follow the same split.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardEnableSynchronizerLarge { get { return GetLargeImage("DashboardEnableSynchronizer", null); } }

        public static Daldevel.Drawing.Image DashboardEnableSynchronizerSmall { get { return GetSmallImage("DashboardEnableSynchronizer", null); } }

        public static Daldevel.Drawing.Image DashboardEnableUserLarge { get { return GetLargeImage("DashboardEnableUser", null); } }

        public static Daldevel.Drawing.Image DashboardEnableUserSmall { get { return GetSmallImage("DashboardEnableUser", null); } }

        /// <summary>
        /// The Enter property maps to DashboardFullscreenWhiteArrows, without the word Enter, while
        /// the Exit pair below uses DashboardExitFullscreenWhiteArrows, and the plain Fullscreen
        /// pair uses DashboardFullscreen. That makes three separate keys for the fullscreen family,
        /// so check which one you mean when editing.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardEnterFullscreenWhiteArrowsLarge { get { return GetLargeImage("DashboardFullscreenWhiteArrows", null); } }

        public static Daldevel.Drawing.Image DashboardEnterFullscreenWhiteArrowsSmall { get { return GetSmallImage("DashboardFullscreenWhiteArrows", null); } }

        /// <summary>
        /// The EntryHistory properties read DashboardHistory, the same key as the plain History
        /// pair further down. Both pairs return the same image for a given size, and replacing that
        /// image affects both.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardEntryHistoryLarge { get { return GetLargeImage("DashboardHistory", null); } }

        public static Daldevel.Drawing.Image DashboardEntryHistorySmall { get { return GetSmallImage("DashboardHistory", null); } }

        public static Daldevel.Drawing.Image DashboardEntrySecurityAnalyzerLarge { get { return GetLargeImage("DashboardEntrySecurityAnalyzer", null); } }

        public static Daldevel.Drawing.Image DashboardEntrySecurityAnalyzerSmall { get { return GetSmallImage("DashboardEntrySecurityAnalyzer", null); } }

        public static Daldevel.Drawing.Image DashboardEntryStatesLarge { get { return GetLargeImage("DashboardEntryStates", null); } }

        public static Daldevel.Drawing.Image DashboardEntryStatesSmall { get { return GetSmallImage("DashboardEntryStates", null); } }

        /// <summary>
        /// The property name ends in Report, but the key is DashboardEntryValidity without that
        /// word, so stripping the size suffix does not give the key here.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardEntryValidityReportLarge { get { return GetLargeImage("DashboardEntryValidity", null); } }

        public static Daldevel.Drawing.Image DashboardEntryValidityReportSmall { get { return GetSmallImage("DashboardEntryValidity", null); } }

        /// <summary>
        /// The two event subscription pairs use separate keys, DashboardEventSubscriptionConsole
        /// and DashboardEventSubscription. The longer key is not derived from the shorter one, so
        /// each image stands alone.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardEventSubscriptionConsoleLarge { get { return GetLargeImage("DashboardEventSubscriptionConsole", null); } }

        public static Daldevel.Drawing.Image DashboardEventSubscriptionConsoleSmall { get { return GetSmallImage("DashboardEventSubscriptionConsole", null); } }

        public static Daldevel.Drawing.Image DashboardEventSubscriptionLarge { get { return GetLargeImage("DashboardEventSubscription", null); } }

        public static Daldevel.Drawing.Image DashboardEventSubscriptionSmall { get { return GetSmallImage("DashboardEventSubscription", null); } }

        public static Daldevel.Drawing.Image DashboardEventViewerLarge { get { return GetLargeImage("DashboardEventViewer", null); } }

        public static Daldevel.Drawing.Image DashboardEventViewerSmall { get { return GetSmallImage("DashboardEventViewer", null); } }

        public static Daldevel.Drawing.Image DashboardExcelLarge { get { return GetLargeImage("DashboardExcel", null); } }

        public static Daldevel.Drawing.Image DashboardExcelSmall { get { return GetSmallImage("DashboardExcel", null); } }

        /// <summary>
        /// The ExecuteAgainstOpened properties read the key DashboardRun, which no name in this
        /// class spells out. Anything that looks for where the run image is used should search for
        /// the string, not the property name.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardExecuteAgainstOpenedLarge { get { return GetLargeImage("DashboardRun", null); } }

        public static Daldevel.Drawing.Image DashboardExecuteAgainstOpenedSmall { get { return GetSmallImage("DashboardRun", null); } }

        public static Daldevel.Drawing.Image DashboardExecuteMacroLarge { get { return GetLargeImage("DashboardExecuteMacro", null); } }

        public static Daldevel.Drawing.Image DashboardExecuteMacroSmall { get { return GetSmallImage("DashboardExecuteMacro", null); } }

        public static Daldevel.Drawing.Image DashboardExitFullscreenWhiteArrowsLarge { get { return GetLargeImage("DashboardExitFullscreenWhiteArrows", null); } }

        public static Daldevel.Drawing.Image DashboardExitFullscreenWhiteArrowsSmall { get { return GetSmallImage("DashboardExitFullscreenWhiteArrows", null); } }

        public static Daldevel.Drawing.Image DashboardExitLarge { get { return GetLargeImage("DashboardExit", null); } }

        public static Daldevel.Drawing.Image DashboardExitSmall { get { return GetSmallImage("DashboardExit", null); } }

        public static Daldevel.Drawing.Image DashboardExpandAllLarge { get { return GetLargeImage("DashboardExpandAll", null); } }

        public static Daldevel.Drawing.Image DashboardExpandAllSmall { get { return GetSmallImage("DashboardExpandAll", null); } }

        public static Daldevel.Drawing.Image DashboardExpirationScheduleLarge { get { return GetLargeImage("DashboardExpirationSchedule", null); } }

        public static Daldevel.Drawing.Image DashboardExpirationScheduleSmall { get { return GetSmallImage("DashboardExpirationSchedule", null); } }

        public static Daldevel.Drawing.Image DashboardExplorerLarge { get { return GetLargeImage("DashboardExplorer", null); } }

        public static Daldevel.Drawing.Image DashboardExplorerSmall { get { return GetSmallImage("DashboardExplorer", null); } }

        public static Daldevel.Drawing.Image DashboardExportCsvLarge { get { return GetLargeImage("DashboardExportCsv", null); } }

        public static Daldevel.Drawing.Image DashboardExportCsvSmall { get { return GetSmallImage("DashboardExportCsv", null); } }

        public static Daldevel.Drawing.Image DashboardExportHostCsvLarge { get { return GetLargeImage("DashboardExportHostCsv", null); } }

        public static Daldevel.Drawing.Image DashboardExportHostCsvSmall { get { return GetSmallImage("DashboardExportHostCsv", null); } }

        public static Daldevel.Drawing.Image DashboardExportHtmlLarge { get { return GetLargeImage("DashboardExportHtml", null); } }

        public static Daldevel.Drawing.Image DashboardExportHtmlSmall { get { return GetSmallImage("DashboardExportHtml", null); } }

        /// <summary>
        /// DashboardExportLarge and DashboardExportSmall are split by the ExportRDP pair because of
        /// name order. Both still pass DashboardExport, and the Csv, HostCsv, Html, Xls and Xml
        /// variants around them each have their own key.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardExportLarge { get { return GetLargeImage("DashboardExport", null); } }

        public static Daldevel.Drawing.Image DashboardExportRDPLarge { get { return GetLargeImage("DashboardExportRDP", null); } }

        public static Daldevel.Drawing.Image DashboardExportRDPSmall { get { return GetSmallImage("DashboardExportRDP", null); } }

        public static Daldevel.Drawing.Image DashboardExportSmall { get { return GetSmallImage("DashboardExport", null); } }

        public static Daldevel.Drawing.Image DashboardExportXlsLarge { get { return GetLargeImage("DashboardExportXls", null); } }

        public static Daldevel.Drawing.Image DashboardExportXlsSmall { get { return GetSmallImage("DashboardExportXls", null); } }

        public static Daldevel.Drawing.Image DashboardExportXmlLarge { get { return GetLargeImage("DashboardExportXml", null); } }

        public static Daldevel.Drawing.Image DashboardExportXmlSmall { get { return GetSmallImage("DashboardExportXml", null); } }

        public static Daldevel.Drawing.Image DashboardExtensionManagerLarge { get { return GetLargeImage("DashboardExtensionManager", null); } }

        public static Daldevel.Drawing.Image DashboardExtensionManagerSmall { get { return GetSmallImage("DashboardExtensionManager", null); } }

        public static Daldevel.Drawing.Image DashboardExternalLarge { get { return GetLargeImage("DashboardExternal", null); } }

        public static Daldevel.Drawing.Image DashboardExternalSmall { get { return GetSmallImage("DashboardExternal", null); } }

        public static Daldevel.Drawing.Image DashboardExtractContactLarge { get { return GetLargeImage("DashboardExtractContact", null); } }

        public static Daldevel.Drawing.Image DashboardExtractContactSmall { get { return GetSmallImage("DashboardExtractContact", null); } }

        public static Daldevel.Drawing.Image DashboardExtractCredentialsLarge { get { return GetLargeImage("DashboardExtractCredentials", null); } }

        public static Daldevel.Drawing.Image DashboardExtractCredentialsSmall { get { return GetSmallImage("DashboardExtractCredentials", null); } }

        public static Daldevel.Drawing.Image DashboardExtractInformationLarge { get { return GetLargeImage("DashboardExtractInformation", null); } }

        public static Daldevel.Drawing.Image DashboardExtractInformationSmall { get { return GetSmallImage("DashboardExtractInformation", null); } }

        public static Daldevel.Drawing.Image DashboardExtractVPNLarge { get { return GetLargeImage("DashboardExtractVPN", null); } }

        public static Daldevel.Drawing.Image DashboardExtractVPNSmall { get { return GetSmallImage("DashboardExtractVPN", null); } }

        public static Daldevel.Drawing.Image DashboardFacebookLarge { get { return GetLargeImage("DashboardFacebook", null); } }

        public static Daldevel.Drawing.Image DashboardFacebookSmall { get { return GetSmallImage("DashboardFacebook", null); } }

        public static Daldevel.Drawing.Image DashboardFavoritesLarge { get { return GetLargeImage("DashboardFavorites", null); } }

        /// <summary>
        /// FavoritesLocal reads DashboardFavorites, the same key as the plain Favorites pair, so
        /// local and plain favorites show one image per size. A separate local image needs a new
        /// literal in both getters.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardFavoritesLocalLarge { get { return GetLargeImage("DashboardFavorites", null); } }

        public static Daldevel.Drawing.Image DashboardFavoritesLocalSmall { get { return GetSmallImage("DashboardFavorites", null); } }

        public static Daldevel.Drawing.Image DashboardFavoritesSmall { get { return GetSmallImage("DashboardFavorites", null); } }

        /// <summary>
        /// The key DashboardFeaturesChecked is not a variant the helpers build from
        /// DashboardFeatures. It is a separate string passed as given, so the checked and unchecked
        /// images are looked up on their own.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardFeaturesCheckedLarge { get { return GetLargeImage("DashboardFeaturesChecked", null); } }

        public static Daldevel.Drawing.Image DashboardFeaturesCheckedSmall { get { return GetSmallImage("DashboardFeaturesChecked", null); } }

        public static Daldevel.Drawing.Image DashboardFeaturesLarge { get { return GetLargeImage("DashboardFeatures", null); } }

        public static Daldevel.Drawing.Image DashboardFeaturesSmall { get { return GetSmallImage("DashboardFeatures", null); } }

        public static Daldevel.Drawing.Image DashboardFeedbackLarge { get { return GetLargeImage("DashboardFeedback", null); } }

        public static Daldevel.Drawing.Image DashboardFeedbackSmall { get { return GetSmallImage("DashboardFeedback", null); } }

        public static Daldevel.Drawing.Image DashboardFilterLarge { get { return GetLargeImage("DashboardFilter", null); } }

        public static Daldevel.Drawing.Image DashboardFilterSmall { get { return GetSmallImage("DashboardFilter", null); } }

        public static Daldevel.Drawing.Image DashboardFindLarge { get { return GetLargeImage("DashboardFind", null); } }

        public static Daldevel.Drawing.Image DashboardFindSmall { get { return GetSmallImage("DashboardFind", null); } }

        public static Daldevel.Drawing.Image DashboardFixSQLLoginLarge { get { return GetLargeImage("DashboardFixSQLLogin", null); } }

        public static Daldevel.Drawing.Image DashboardFixSQLLoginSmall { get { return GetSmallImage("DashboardFixSQLLogin", null); } }

        public static Daldevel.Drawing.Image DashboardFlagFavoriteLarge { get { return GetLargeImage("DashboardFlagFavorite", null); } }

        public static Daldevel.Drawing.Image DashboardFlagFavoriteSmall { get { return GetSmallImage("DashboardFlagFavorite", null); } }

        /// <summary>
        /// This Focus pair shares DashboardFocus with the select-device pair above. Any change to
        /// that key string or its image affects both.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardFocusLarge { get { return GetLargeImage("DashboardFocus", null); } }

        public static Daldevel.Drawing.Image DashboardFocusSmall { get { return GetSmallImage("DashboardFocus", null); } }

        /// <summary>
        /// Fonts is declared in the large size only. It has no small getter in this class.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardFontsLarge { get { return GetLargeImage("DashboardFonts", null); } }

        /// <summary>
        /// The footer pane has its own key, DashboardFooterPane. The header pane further down does
        /// not: it reuses DashboardEmbedded.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardFooterPaneLarge { get { return GetLargeImage("DashboardFooterPane", null); } }

        public static Daldevel.Drawing.Image DashboardFooterPaneSmall { get { return GetSmallImage("DashboardFooterPane", null); } }

        public static Daldevel.Drawing.Image DashboardForumLarge { get { return GetLargeImage("DashboardForum", null); } }

        public static Daldevel.Drawing.Image DashboardForumSmall { get { return GetSmallImage("DashboardForum", null); } }

        /// <summary>
        /// The Forward properties read DashboardRightArrow instead of a key named after Forward.
        /// The down-arrow pair above uses DashboardDownArrow, so the arrow images are separate
        /// keys.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardForwardLarge { get { return GetLargeImage("DashboardRightArrow", null); } }

        public static Daldevel.Drawing.Image DashboardForwardSmall { get { return GetSmallImage("DashboardRightArrow", null); } }

        public static Daldevel.Drawing.Image DashboardFtpLarge { get { return GetLargeImage("DashboardFtp", null); } }

        public static Daldevel.Drawing.Image DashboardFtpSmall { get { return GetSmallImage("DashboardFtp", null); } }

        public static Daldevel.Drawing.Image DashboardFullscreenLarge { get { return GetLargeImage("DashboardFullscreen", null); } }

        public static Daldevel.Drawing.Image DashboardFullscreenSmall { get { return GetSmallImage("DashboardFullscreen", null); } }

        public static Daldevel.Drawing.Image DashboardGatewayLarge { get { return GetLargeImage("DashboardGateway", null); } }

        public static Daldevel.Drawing.Image DashboardGatewaySmall { get { return GetSmallImage("DashboardGateway", null); } }

        public static Daldevel.Drawing.Image DashboardGoOfflineLarge { get { return GetLargeImage("DashboardGoOffline", null); } }

        public static Daldevel.Drawing.Image DashboardGoOfflineSmall { get { return GetSmallImage("DashboardGoOffline", null); } }

        public static Daldevel.Drawing.Image DashboardGoogleAuthenticatorLarge { get { return GetLargeImage("DashboardGoogleAuthenticator", null); } }

        public static Daldevel.Drawing.Image DashboardGoogleAuthenticatorSmall { get { return GetSmallImage("DashboardGoogleAuthenticator", null); } }

        public static Daldevel.Drawing.Image DashboardGoogleCloudLarge { get { return GetLargeImage("DashboardGoogleCloud", null); } }

        public static Daldevel.Drawing.Image DashboardGoogleCloudSmall { get { return GetSmallImage("DashboardGoogleCloud", null); } }

        public static Daldevel.Drawing.Image DashboardGoogleDriveLarge { get { return GetLargeImage("DashboardGoogleDrive", null); } }

        public static Daldevel.Drawing.Image DashboardGoogleDriveSmall { get { return GetSmallImage("DashboardGoogleDrive", null); } }

        public static Daldevel.Drawing.Image DashboardGoOnlineLarge { get { return GetLargeImage("DashboardGoOnline", null); } }

        public static Daldevel.Drawing.Image DashboardGoOnlineSmall { get { return GetSmallImage("DashboardGoOnline", null); } }

        public static Daldevel.Drawing.Image DashboardGoToAssistLarge { get { return GetLargeImage("DashboardGoToAssist", null); } }

        public static Daldevel.Drawing.Image DashboardGoToAssistSmall { get { return GetSmallImage("DashboardGoToAssist", null); } }

        /// <summary>
        /// DashboardGrabLarge and DashboardGrabSmall sit apart because of the GrabOff pair between
        /// them. Grab and GrabOff use different keys, so the on and off states each resolve to
        /// their own image.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardGrabLarge { get { return GetLargeImage("DashboardGrab", null); } }

        public static Daldevel.Drawing.Image DashboardGrabOffLarge { get { return GetLargeImage("DashboardGrabOff", null); } }

        public static Daldevel.Drawing.Image DashboardGrabOffSmall { get { return GetSmallImage("DashboardGrabOff", null); } }

        public static Daldevel.Drawing.Image DashboardGrabSmall { get { return GetSmallImage("DashboardGrab", null); } }

        public static Daldevel.Drawing.Image DashboardGroupedBarLarge { get { return GetLargeImage("DashboardGroupedBar", null); } }

        public static Daldevel.Drawing.Image DashboardGroupedBarSmall { get { return GetSmallImage("DashboardGroupedBar", null); } }

        public static Daldevel.Drawing.Image DashboardGroupedTabPaneLarge { get { return GetLargeImage("DashboardGroupedTabPane", null); } }

        public static Daldevel.Drawing.Image DashboardGroupedTabPaneSmall { get { return GetSmallImage("DashboardGroupedTabPane", null); } }

        /// <summary>
        /// The Group properties pass DashboardFolder, so the group image is whatever is stored
        /// under that folder key. Searching for a DashboardGroup key finds nothing.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardGroupLarge { get { return GetLargeImage("DashboardFolder", null); } }

        public static Daldevel.Drawing.Image DashboardGroupSmall { get { return GetSmallImage("DashboardFolder", null); } }

        /// <summary>
        /// Declared in the large size only, with the key equal to the property name minus Large.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardHashiCorpVaultLarge { get { return GetLargeImage("DashboardHashiCorpVault", null); } }

        /// <summary>
        /// HeaderPane reuses DashboardEmbedded, the key of the Embedded pair above, so both pairs
        /// return the same image in each size. The footer pane, by contrast, has a key of its own.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardHeaderPaneLarge { get { return GetLargeImage("DashboardEmbedded", null); } }

        public static Daldevel.Drawing.Image DashboardHeaderPaneSmall { get { return GetSmallImage("DashboardEmbedded", null); } }

        public static Daldevel.Drawing.Image DashboardHelpLarge { get { return GetLargeImage("DashboardHelp", null); } }

        public static Daldevel.Drawing.Image DashboardHelpSmall { get { return GetSmallImage("DashboardHelp", null); } }

        public static Daldevel.Drawing.Image DashboardHideLarge { get { return GetLargeImage("DashboardHide", null); } }

        public static Daldevel.Drawing.Image DashboardHideSmall { get { return GetSmallImage("DashboardHide", null); } }

        /// <summary>
        /// The History pair shares DashboardHistory with the EntryHistory pair above. Both reads
        /// pass the identical literal to the same helper.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardHistoryLarge { get { return GetLargeImage("DashboardHistory", null); } }

        public static Daldevel.Drawing.Image DashboardHistorySmall { get { return GetSmallImage("DashboardHistory", null); } }

        /// <summary>
        /// The Home and HomeManagement pairs use separate keys, and HomeManagement falls between
        /// DashboardHomeLarge and DashboardHomeSmall by name order.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardHomeLarge { get { return GetLargeImage("DashboardHome", null); } }

        public static Daldevel.Drawing.Image DashboardHomeManagementLarge { get { return GetLargeImage("DashboardHomeManagement", null); } }

        public static Daldevel.Drawing.Image DashboardHomeManagementSmall { get { return GetSmallImage("DashboardHomeManagement", null); } }

        public static Daldevel.Drawing.Image DashboardHomeSmall { get { return GetSmallImage("DashboardHome", null); } }

        public static Daldevel.Drawing.Image DashboardHorizontalLineLarge { get { return GetLargeImage("DashboardHorizontalLine", null); } }

        public static Daldevel.Drawing.Image DashboardHorizontalLineSmall { get { return GetSmallImage("DashboardHorizontalLine", null); } }

        /// <summary>
        /// The available and unavailable host images use separate keys that differ by the Un
        /// prefix. The HostTag pair between them has a key of its own.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardHostAvailableLarge { get { return GetLargeImage("DashboardHostAvailable", null); } }

        public static Daldevel.Drawing.Image DashboardHostAvailableSmall { get { return GetSmallImage("DashboardHostAvailable", null); } }

        public static Daldevel.Drawing.Image DashboardHostTagLarge { get { return GetLargeImage("DashboardHostTag", null); } }

        public static Daldevel.Drawing.Image DashboardHostTagSmall { get { return GetSmallImage("DashboardHostTag", null); } }

        public static Daldevel.Drawing.Image DashboardHostUnavailableLarge { get { return GetLargeImage("DashboardHostUnavailable", null); } }

        public static Daldevel.Drawing.Image DashboardHostUnavailableSmall { get { return GetSmallImage("DashboardHostUnavailable", null); } }

        /// <summary>
        /// Html is declared in the large size only, and its key DashboardHtml is separate from
        /// DashboardExportHtml used by the export pair above.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardHtmlLarge { get { return GetLargeImage("DashboardHtml", null); } }

        /// <summary>
        /// The Hub large and small getters share DashboardHub. HubPersonal, placed between them,
        /// has only a large getter and its own key.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardHubLarge { get { return GetLargeImage("DashboardHub", null); } }

        public static Daldevel.Drawing.Image DashboardHubPersonalLarge { get { return GetLargeImage("DashboardHubPersonal", null); } }

        public static Daldevel.Drawing.Image DashboardHubSmall { get { return GetSmallImage("DashboardHub", null); } }

        /// <summary>
        /// This property is large only, like the other entries here with no small getter, and
        /// passes its name minus Large as the key.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardHuduLarge { get { return GetLargeImage("DashboardHudu", null); } }

        /// <summary>
        /// The HyperVConsole and HyperV pairs use separate keys. The longer one is listed first
        /// because the pairs are ordered by full property name.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardHyperVConsoleLarge { get { return GetLargeImage("DashboardHyperVConsole", null); } }

        public static Daldevel.Drawing.Image DashboardHyperVConsoleSmall { get { return GetSmallImage("DashboardHyperVConsole", null); } }

        public static Daldevel.Drawing.Image DashboardHyperVLarge { get { return GetLargeImage("DashboardHyperV", null); } }

        public static Daldevel.Drawing.Image DashboardHyperVSmall { get { return GetSmallImage("DashboardHyperV", null); } }

        /// <summary>
        /// The key is DashboardiCloud with a lowercase i, while the property name capitalizes it.
        /// The helper receives the literal as written, so keep that casing unless the image lookup
        /// is changed to match.
        /// </summary>
        public static Daldevel.Drawing.Image DashboardICloudLarge { get { return GetLargeImage("DashboardiCloud", null); } }

        public static Daldevel.Drawing.Image DashboardICloudSmall { get { return GetSmallImage("DashboardiCloud", null); } }

    }
}
