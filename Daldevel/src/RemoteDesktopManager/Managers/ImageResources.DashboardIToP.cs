/*
 * Exposes dashboard icons as static read-only properties, each a one-line getter that passes a
 * fixed string key to GetLargeImage, GetMediumImage or GetSmallImage and returns the Drawing.Image
 * that call gives back. No field or other state is kept here. Every read of a property runs its
 * getter again and calls the helper anew, so any caching, sharing or disposal of the returned
 * images is settled inside those helpers, not by the properties or their callers. Most keys equal
 * the property name without its size suffix, but several properties pass another icon's key, so
 * replacing the image behind one key changes every property that names it. The properties have no
 * required order of calls and can be read in any sequence.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ImageResources
    {
        #region DashboardImage

        /// <summary>
        /// Only a large size is exposed for this key. A small one would need its own property
        /// passing the same "DashboardImage" string to GetSmallImage.
        /// </summary>
        public static Drawing.Image DashboardImageLarge { get { return GetLargeImage("DashboardImage"); } }

        #endregion

        #region DashboardImportComputer

        /// <summary>
        /// The key is a plain string literal, so a mistyped key still compiles and the mismatch
        /// only shows when the property is read at run time. Keep the key in step with the name the
        /// helpers look up.
        /// </summary>
        public static Drawing.Image DashboardImportComputerLarge { get { return GetLargeImage("DashboardImportComputer"); } }

        /// <summary>
        /// The Large and Small members use the same key, and the size is chosen only by which
        /// helper is called. When renaming a key, change both strings together, or the two sizes
        /// will point at different entries.
        /// </summary>
        public static Drawing.Image DashboardImportComputerSmall { get { return GetSmallImage("DashboardImportComputer"); } }

        #endregion

        #region DashboardImportHostCsv

        /// <summary>
        /// The key keeps the "Csv" casing used in the property name. Whether the helper's lookup
        /// cares about case is decided inside GetLargeImage, so copying the key exactly is the safe
        /// rule.
        /// </summary>
        public static Drawing.Image DashboardImportHostCsvLarge { get { return GetLargeImage("DashboardImportHostCsv"); } }

        public static Drawing.Image DashboardImportHostCsvSmall { get { return GetSmallImage("DashboardImportHostCsv"); } }

        #endregion

        #region DashboardImport

        /// <summary>
        /// The small counterpart of this key, DashboardImportSmall, sits further down in a second
        /// region that also carries the DashboardImport name. Repeated region names are allowed in
        /// C# and have no effect on the compiled class, so both regions belong to the same key.
        /// </summary>
        public static Drawing.Image DashboardImportLarge { get { return GetLargeImage("DashboardImport"); } }

        #endregion

        #region DashboardImportNetworkScan

        /// <summary>
        /// Large and Small for this key sit together in one region, unlike DashboardImport, whose
        /// two sizes are split across two regions.
        /// </summary>
        public static Drawing.Image DashboardImportNetworkScanLarge { get { return GetLargeImage("DashboardImportNetworkScan"); } }

        public static Drawing.Image DashboardImportNetworkScanSmall { get { return GetSmallImage("DashboardImportNetworkScan"); } }

        #endregion

        #region DashboardImportRDP

        /// <summary>
        /// The key keeps "RDP" in capitals, matching the property name. A lower-case variant would
        /// be a different string passed to the helper.
        /// </summary>
        public static Drawing.Image DashboardImportRDPLarge { get { return GetLargeImage("DashboardImportRDP"); } }

        public static Drawing.Image DashboardImportRDPSmall { get { return GetSmallImage("DashboardImportRDP"); } }

        #endregion

        #region DashboardImport

        /// <summary>
        /// Second region named DashboardImport, holding only the small size; the large size sits in
        /// the earlier region of the same name.
        /// </summary>
        public static Drawing.Image DashboardImportSmall { get { return GetSmallImage("DashboardImport"); } }

        #endregion

        #region DashboardImportSpiceworks

        public static Drawing.Image DashboardImportSpiceworksLarge { get { return GetLargeImage("DashboardImportSpiceworks"); } }

        public static Drawing.Image DashboardImportSpiceworksSmall { get { return GetSmallImage("DashboardImportSpiceworks"); } }

        #endregion

        #region DashboardInformation

        /// <summary>
        /// A plain pair in which both sizes fetch the key that matches the property name. Most
        /// members of this class follow this shape.
        /// </summary>
        public static Drawing.Image DashboardInformationLarge { get { return GetLargeImage("DashboardInformation"); } }

        public static Drawing.Image DashboardInformationSmall { get { return GetSmallImage("DashboardInformation"); } }

        #endregion

        #region DashboardInsertLogComment

        public static Drawing.Image DashboardInsertLogCommentLarge { get { return GetLargeImage("DashboardInsertLogComment"); } }

        public static Drawing.Image DashboardInsertLogCommentSmall { get { return GetSmallImage("DashboardInsertLogComment"); } }

        #endregion

        #region DashboardIntelAMT

        /// <summary>
        /// The key keeps the "AMT" capitals from the property name, and both sizes pass the
        /// identical string.
        /// </summary>
        public static Drawing.Image DashboardIntelAMTLarge { get { return GetLargeImage("DashboardIntelAMT"); } }

        public static Drawing.Image DashboardIntelAMTSmall { get { return GetSmallImage("DashboardIntelAMT"); } }

        #endregion

        #region DashboardInventoryExport

        public static Drawing.Image DashboardInventoryExportLarge { get { return GetLargeImage("DashboardInventoryExport"); } }

        public static Drawing.Image DashboardInventoryExportSmall { get { return GetSmallImage("DashboardInventoryExport"); } }

        #endregion

        #region DashboardInventoryImport

        public static Drawing.Image DashboardInventoryImportLarge { get { return GetLargeImage("DashboardInventoryImport"); } }

        public static Drawing.Image DashboardInventoryImportSmall { get { return GetSmallImage("DashboardInventoryImport"); } }

        #endregion

        #region DashboardInventoryReport

        public static Drawing.Image DashboardInventoryReportLarge { get { return GetLargeImage("DashboardInventoryReport"); } }

        public static Drawing.Image DashboardInventoryReportSmall { get { return GetSmallImage("DashboardInventoryReport"); } }

        #endregion

        #region DashboardITGlue

        /// <summary>
        /// Only a large size is exposed here. The key keeps "IT" in capitals and is a separate
        /// string from the DashboardITPortal key just below.
        /// </summary>
        public static Drawing.Image DashboardITGlueLarge { get { return GetLargeImage("DashboardITGlue"); } }

        #endregion

        #region DashboardITPortal

        /// <summary>
        /// Large only; there is no small property for this key in this class.
        /// </summary>
        public static Drawing.Image DashboardITPortalLarge { get { return GetLargeImage("DashboardITPortal"); } }

        #endregion

        #region DashboardJump

        public static Drawing.Image DashboardJumpLarge { get { return GetLargeImage("DashboardJump"); } }

        public static Drawing.Image DashboardJumpSmall { get { return GetSmallImage("DashboardJump"); } }

        #endregion

        #region DashboardKaspersky

        /// <summary>
        /// Large only. Callers wanting a small icon for this key have no property here to read.
        /// </summary>
        public static Drawing.Image DashboardKasperskyLarge { get { return GetLargeImage("DashboardKaspersky"); } }

        #endregion

        #region DashboardKeepass

        public static Drawing.Image DashboardKeepassLarge { get { return GetLargeImage("DashboardKeepass"); } }

        public static Drawing.Image DashboardKeepassSmall { get { return GetSmallImage("DashboardKeepass"); } }

        #endregion

        #region DashboardKeeper

        public static Drawing.Image DashboardKeeperLarge { get { return GetLargeImage("DashboardKeeper"); } }

        public static Drawing.Image DashboardKeeperSmall { get { return GetSmallImage("DashboardKeeper"); } }

        #endregion

        #region DashboardKeepTab

        /// <summary>
        /// The key is "DashboardPin", not "DashboardKeepTab", so this property returns the same
        /// image as DashboardPinLarge further down. Changing the Pin image changes this one as
        /// well.
        /// </summary>
        public static Drawing.Image DashboardKeepTabLarge { get { return GetLargeImage("DashboardPin"); } }

        /// <summary>
        /// Also reads the "DashboardPin" key, so it matches DashboardPinSmall.
        /// </summary>
        public static Drawing.Image DashboardKeepTabSmall { get { return GetSmallImage("DashboardPin"); } }

        #endregion

        #region DashboardKeyAgentManager

        public static Drawing.Image DashboardKeyAgentManagerLarge { get { return GetLargeImage("DashboardKeyAgentManager"); } }

        public static Drawing.Image DashboardKeyAgentManagerSmall { get { return GetSmallImage("DashboardKeyAgentManager"); } }

        #endregion

        #region DashboardKeyboardArrowKeys

        public static Drawing.Image DashboardKeyboardArrowKeysLarge { get { return GetLargeImage("DashboardKeyboardArrowKeys"); } }

        public static Drawing.Image DashboardKeyboardArrowKeysSmall { get { return GetSmallImage("DashboardKeyboardArrowKeys"); } }

        #endregion

        #region DashboardKeyboardBackspace

        public static Drawing.Image DashboardKeyboardBackspaceLarge { get { return GetLargeImage("DashboardKeyboardBackspace"); } }

        public static Drawing.Image DashboardKeyboardBackspaceSmall { get { return GetSmallImage("DashboardKeyboardBackspace"); } }

        #endregion

        #region DashboardKeyboard


        /// <summary>
        /// The small size for this key, DashboardKeyboardSmall, sits in a second DashboardKeyboard
        /// region further down. The same key is also read by the DashboardKeyboardRedirect pair, so
        /// three more properties depend on this string.
        /// </summary>
        public static Drawing.Image DashboardKeyboardLarge { get { return GetLargeImage("DashboardKeyboard"); } }

        #endregion

        #region DashboardKeyboardRedirect

        /// <summary>
        /// No "DashboardKeyboardRedirect" key is used. Both Redirect sizes pass
        /// "DashboardKeyboard", so they show the same images as DashboardKeyboardLarge and
        /// DashboardKeyboardSmall.
        /// </summary>
        public static Drawing.Image DashboardKeyboardRedirectLarge { get { return GetLargeImage("DashboardKeyboard"); } }

        /// <summary>
        /// Same key as DashboardKeyboardSmall, so the two properties are interchangeable as far as
        /// this code goes.
        /// </summary>
        public static Drawing.Image DashboardKeyboardRedirectSmall { get { return GetSmallImage("DashboardKeyboard"); } }

        #endregion

        #region DashboardKeyboardRedo

        public static Drawing.Image DashboardKeyboardRedoLarge { get { return GetLargeImage("DashboardKeyboardRedo"); } }

        public static Drawing.Image DashboardKeyboardRedoSmall { get { return GetSmallImage("DashboardKeyboardRedo"); } }

        #endregion

        #region DashboardKeyboardReturn

        public static Drawing.Image DashboardKeyboardReturnLarge { get { return GetLargeImage("DashboardKeyboardReturn"); } }

        public static Drawing.Image DashboardKeyboardReturnSmall { get { return GetSmallImage("DashboardKeyboardReturn"); } }

        #endregion

        #region DashboardKeyboard

        /// <summary>
        /// Second region named DashboardKeyboard, holding only the small size. The large size and
        /// the Redirect pair read the same key.
        /// </summary>
        public static Drawing.Image DashboardKeyboardSmall { get { return GetSmallImage("DashboardKeyboard"); } }

        #endregion

        #region DashboardKeyboardUndo

        public static Drawing.Image DashboardKeyboardUndoLarge { get { return GetLargeImage("DashboardKeyboardUndo"); } }

        public static Drawing.Image DashboardKeyboardUndoSmall { get { return GetSmallImage("DashboardKeyboardUndo"); } }

        #endregion

        #region DashboardKeyboardWindowsMenu

        public static Drawing.Image DashboardKeyboardWindowsMenuLarge { get { return GetLargeImage("DashboardKeyboardWindowsMenu"); } }

        public static Drawing.Image DashboardKeyboardWindowsMenuSmall { get { return GetSmallImage("DashboardKeyboardWindowsMenu"); } }

        #endregion

        #region DashboardLastPass

        /// <summary>
        /// A plain pair in which both sizes fetch the key named after the property.
        /// </summary>
        public static Drawing.Image DashboardLastPassLarge { get { return GetLargeImage("DashboardLastPass"); } }

        public static Drawing.Image DashboardLastPassSmall { get { return GetSmallImage("DashboardLastPass"); } }

        #endregion

        #region DashboardLayout

        public static Drawing.Image DashboardLayoutLarge { get { return GetLargeImage("DashboardLayout"); } }

        public static Drawing.Image DashboardLayoutSmall { get { return GetSmallImage("DashboardLayout"); } }

        #endregion

        #region DashboardLeftArrow


        /// <summary>
        /// The blank line before this member has no effect; the region still holds only the Large
        /// and Small members for this key.
        /// </summary>
        public static Drawing.Image DashboardLeftArrowLarge { get { return GetLargeImage("DashboardLeftArrow"); } }

        public static Drawing.Image DashboardLeftArrowSmall { get { return GetSmallImage("DashboardLeftArrow"); } }

        #endregion

        #region DashboardLinkedin

        public static Drawing.Image DashboardLinkedinLarge { get { return GetLargeImage("DashboardLinkedin"); } }

        public static Drawing.Image DashboardLinkedinSmall { get { return GetSmallImage("DashboardLinkedin"); } }

        #endregion

        #region DashboardListSession

        public static Drawing.Image DashboardListSessionLarge { get { return GetLargeImage("DashboardListSession"); } }

        public static Drawing.Image DashboardListSessionSmall { get { return GetSmallImage("DashboardListSession"); } }

        #endregion

        #region DashboardLocalLog

        public static Drawing.Image DashboardLocalLogLarge { get { return GetLargeImage("DashboardLocalLog"); } }

        public static Drawing.Image DashboardLocalLogSmall { get { return GetSmallImage("DashboardLocalLog"); } }

        #endregion

        #region DashboardLocalSpecific

        public static Drawing.Image DashboardLocalSpecificLarge { get { return GetLargeImage("DashboardLocalSpecific"); } }

        public static Drawing.Image DashboardLocalSpecificSmall { get { return GetSmallImage("DashboardLocalSpecific"); } }

        #endregion

        #region DashboardLockEdit

        /// <summary>
        /// LockEdit passes "DashboardLock", the same key as the DashboardLock pair just below.
        /// Editing the Lock image changes both pairs.
        /// </summary>
        public static Drawing.Image DashboardLockEditLarge { get { return GetLargeImage("DashboardLock"); } }

        /// <summary>
        /// Same key as DashboardLockSmall.
        /// </summary>
        public static Drawing.Image DashboardLockEditSmall { get { return GetSmallImage("DashboardLock"); } }

        #endregion

        #region DashboardLock

        public static Drawing.Image DashboardLockLarge { get { return GetLargeImage("DashboardLock"); } }

        public static Drawing.Image DashboardLockSmall { get { return GetSmallImage("DashboardLock"); } }

        #endregion

        #region DashboardLogin

        public static Drawing.Image DashboardLoginLarge { get { return GetLargeImage("DashboardLogin"); } }

        public static Drawing.Image DashboardLoginSmall { get { return GetSmallImage("DashboardLogin"); } }

        #endregion

        #region DashboardLog

        /// <summary>
        /// Only the large size sits in this region. DashboardLogSmall is in a second DashboardLog
        /// region after DashboardLogOff.
        /// </summary>
        public static Drawing.Image DashboardLogLarge { get { return GetLargeImage("DashboardLog"); } }

        #endregion

        #region DashboardLogOff

        public static Drawing.Image DashboardLogOffLarge { get { return GetLargeImage("DashboardLogOff"); } }

        public static Drawing.Image DashboardLogOffSmall { get { return GetSmallImage("DashboardLogOff"); } }

        #endregion

        #region DashboardLog

        /// <summary>
        /// Second region named DashboardLog, holding the small size for the key whose large size
        /// appears above.
        /// </summary>
        public static Drawing.Image DashboardLogSmall { get { return GetSmallImage("DashboardLog"); } }

        #endregion

        #region DashboardMacro

        /// <summary>
        /// Large size only in this region. DashboardMacroSmall follows in a later region that
        /// shares this name, after DashboardMacroScript.
        /// </summary>
        public static Drawing.Image DashboardMacroLarge { get { return GetLargeImage("DashboardMacro"); } }

        #endregion

        #region DashboardMacroManager

        public static Drawing.Image DashboardMacroManagerLarge { get { return GetLargeImage("DashboardMacroManager"); } }

        public static Drawing.Image DashboardMacroManagerSmall { get { return GetSmallImage("DashboardMacroManager"); } }

        #endregion

        #region DashboardMacroScript

        /// <summary>
        /// MacroScript reads the "DashboardSessionTool" key, not a key named after itself. No
        /// property in this class is named after that key, so this pair is its only use here.
        /// </summary>
        public static Drawing.Image DashboardMacroScriptLarge { get { return GetLargeImage("DashboardSessionTool"); } }

        /// <summary>
        /// Same "DashboardSessionTool" key as the large property above, at the small size.
        /// </summary>
        public static Drawing.Image DashboardMacroScriptSmall { get { return GetSmallImage("DashboardSessionTool"); } }

        #endregion

        #region DashboardMacro

        /// <summary>
        /// Second region named DashboardMacro; the large size for this key is in the first one.
        /// </summary>
        public static Drawing.Image DashboardMacroSmall { get { return GetSmallImage("DashboardMacro"); } }

        #endregion

        #region DashboardMail

        public static Drawing.Image DashboardMailLarge { get { return GetLargeImage("DashboardMail"); } }

        public static Drawing.Image DashboardMailSmall { get { return GetSmallImage("DashboardMail"); } }

        #endregion

        #region DashboardMap

        public static Drawing.Image DashboardMapLarge { get { return GetLargeImage("DashboardMap"); } }

        public static Drawing.Image DashboardMapSmall { get { return GetSmallImage("DashboardMap"); } }

        #endregion

        #region DashboardMariaDB

        public static Drawing.Image DashboardMariaDBLarge { get { return GetLargeImage("DashboardMariaDB"); } }

        public static Drawing.Image DashboardMariaDBSmall { get { return GetSmallImage("DashboardMariaDB"); } }

        #endregion

        #region DashboardMatesoPasswordSafe

        /// <summary>
        /// Both sizes pass the same key, which matches the property name.
        /// </summary>
        public static Drawing.Image DashboardMatesoPasswordSafeLarge { get { return GetLargeImage("DashboardMatesoPasswordSafe"); } }

        public static Drawing.Image DashboardMatesoPasswordSafeSmall { get { return GetSmallImage("DashboardMatesoPasswordSafe"); } }

        #endregion

        #region DashboardMicrosoftAuthenticator

        public static Drawing.Image DashboardMicrosoftAuthenticatorLarge { get { return GetLargeImage("DashboardMicrosoftAuthenticator"); } }

        public static Drawing.Image DashboardMicrosoftAuthenticatorSmall { get { return GetSmallImage("DashboardMicrosoftAuthenticator"); } }

        #endregion

        #region DashboardMigrateDatabase

        /// <summary>
        /// Only a large size is exposed for this key.
        /// </summary>
        public static Drawing.Image DashboardMigrateDatabaseLarge { get { return GetLargeImage("DashboardMigrateDatabase"); } }

        #endregion

        #region DashboardMinimize

        public static Drawing.Image DashboardMinimizeLarge { get { return GetLargeImage("DashboardMinimize"); } }

        public static Drawing.Image DashboardMinimizeSmall { get { return GetSmallImage("DashboardMinimize"); } }

        #endregion

        #region DashboardMore

        /// <summary>
        /// This key serves three sizes here and also backs the DashboardOther pair further down.
        /// Changing its image changes both groups.
        /// </summary>
        public static Drawing.Image DashboardMoreLarge { get { return GetLargeImage("DashboardMore"); } }

        /// <summary>
        /// One of only two keys in this class with a middle size, fetched through GetMediumImage.
        /// The other is DashboardMultiVaultAdvancedSearch.
        /// </summary>
        public static Drawing.Image DashboardMoreMedium { get { return GetMediumImage("DashboardMore"); } }

        /// <summary>
        /// Small size of the same key, completing the large, medium and small set.
        /// </summary>
        public static Drawing.Image DashboardMoreSmall { get { return GetSmallImage("DashboardMore"); } }

        #endregion

        #region DashboardMoveFolder

        public static Drawing.Image DashboardMoveFolderLarge { get { return GetLargeImage("DashboardMoveFolder"); } }

        public static Drawing.Image DashboardMoveFolderSmall { get { return GetSmallImage("DashboardMoveFolder"); } }

        #endregion

        #region DashboardMouse

        /// <summary>
        /// Large only; there is no small or medium property for this key.
        /// </summary>
        public static Drawing.Image DashboardMouseLarge { get { return GetLargeImage("DashboardMouse"); } }

        #endregion

        #region DashboardMRU

        /// <summary>
        /// The key keeps "MRU" in capitals, and both sizes pass the identical string.
        /// </summary>
        public static Drawing.Image DashboardMRULarge { get { return GetLargeImage("DashboardMRU"); } }

        public static Drawing.Image DashboardMRUSmall { get { return GetSmallImage("DashboardMRU"); } }

        #endregion

        #region DashboardMstsc

        public static Drawing.Image DashboardMstscLarge { get { return GetLargeImage("DashboardMstsc"); } }

        public static Drawing.Image DashboardMstscSmall { get { return GetSmallImage("DashboardMstsc"); } }

        #endregion

        #region DashboardMultiVaultAdvancedSearch

        public static Drawing.Image DashboardMultiVaultAdvancedSearchLarge { get { return GetLargeImage("DashboardMultiVaultAdvancedSearch"); } }

        /// <summary>
        /// The second key in this class with a GetMediumImage property, alongside DashboardMore.
        /// All other keys use only the large and small helpers.
        /// </summary>
        public static Drawing.Image DashboardMultiVaultAdvancedSearchMedium { get { return GetMediumImage("DashboardMultiVaultAdvancedSearch"); } }

        public static Drawing.Image DashboardMultiVaultAdvancedSearchSmall { get { return GetSmallImage("DashboardMultiVaultAdvancedSearch"); } }

        #endregion

        #region DashboardMyAccountInfo

        public static Drawing.Image DashboardMyAccountInfoLarge { get { return GetLargeImage("DashboardMyAccountInfo"); } }

        public static Drawing.Image DashboardMyAccountInfoSmall { get { return GetSmallImage("DashboardMyAccountInfo"); } }

        #endregion

        #region DashboardMyDataSourceInfo

        public static Drawing.Image DashboardMyDataSourceInfoLarge { get { return GetLargeImage("DashboardMyDataSourceInfo"); } }

        public static Drawing.Image DashboardMyDataSourceInfoSmall { get { return GetSmallImage("DashboardMyDataSourceInfo"); } }

        #endregion

        #region DashboardMyPersonalCredentials

        public static Drawing.Image DashboardMyPersonalCredentialsLarge { get { return GetLargeImage("DashboardMyPersonalCredentials"); } }

        public static Drawing.Image DashboardMyPersonalCredentialsSmall { get { return GetSmallImage("DashboardMyPersonalCredentials"); } }

        #endregion

        #region DashboardMyPersonalPrivateKey

        public static Drawing.Image DashboardMyPersonalPrivateKeyLarge { get { return GetLargeImage("DashboardMyPersonalPrivateKey"); } }

        public static Drawing.Image DashboardMyPersonalPrivateKeySmall { get { return GetSmallImage("DashboardMyPersonalPrivateKey"); } }

        #endregion

        #region DashboardMySQL

        /// <summary>
        /// Both sizes pass the "DashboardMySQL" key spelled exactly as in the property name.
        /// </summary>
        public static Drawing.Image DashboardMySQLLarge { get { return GetLargeImage("DashboardMySQL"); } }

        public static Drawing.Image DashboardMySQLSmall { get { return GetSmallImage("DashboardMySQL"); } }

        #endregion

        #region DashboardNavigation

        public static Drawing.Image DashboardNavigationLarge { get { return GetLargeImage("DashboardNavigation"); } }

        public static Drawing.Image DashboardNavigationSmall { get { return GetSmallImage("DashboardNavigation"); } }

        #endregion

        #region DashboardNetStat

        public static Drawing.Image DashboardNetStatLarge { get { return GetLargeImage("DashboardNetStat"); } }

        public static Drawing.Image DashboardNetStatSmall { get { return GetSmallImage("DashboardNetStat"); } }

        #endregion

        #region DashboardNewDocument

        public static Drawing.Image DashboardNewDocumentLarge { get { return GetLargeImage("DashboardNewDocument"); } }

        public static Drawing.Image DashboardNewDocumentSmall { get { return GetSmallImage("DashboardNewDocument"); } }

        #endregion

        #region DashboardNewFolder

        public static Drawing.Image DashboardNewFolderLarge { get { return GetLargeImage("DashboardNewFolder"); } }

        public static Drawing.Image DashboardNewFolderSmall { get { return GetSmallImage("DashboardNewFolder"); } }

        #endregion

        #region DashboardNew

        /// <summary>
        /// DashboardNew reads the "DashboardAdd" key, not a key named "DashboardNew". Its image
        /// follows whatever is stored under that key.
        /// </summary>
        public static Drawing.Image DashboardNewLarge { get { return GetLargeImage("DashboardAdd"); } }

        /// <summary>
        /// Also reads "DashboardAdd", so both sizes of DashboardNew change together with that key.
        /// </summary>
        public static Drawing.Image DashboardNewSmall { get { return GetSmallImage("DashboardAdd"); } }

        #endregion

        #region DashboardNoConsoleNoCredential

        /// <summary>
        /// A plain pair in which both sizes fetch the key that matches the property name.
        /// </summary>
        public static Drawing.Image DashboardNoConsoleNoCredentialLarge { get { return GetLargeImage("DashboardNoConsoleNoCredential"); } }

        public static Drawing.Image DashboardNoConsoleNoCredentialSmall { get { return GetSmallImage("DashboardNoConsoleNoCredential"); } }

        #endregion

        #region DashboardNoCredential

        public static Drawing.Image DashboardNoCredentialLarge { get { return GetLargeImage("DashboardNoCredential"); } }

        public static Drawing.Image DashboardNoCredentialSmall { get { return GetSmallImage("DashboardNoCredential"); } }

        #endregion

        #region DashboardNote

        public static Drawing.Image DashboardNoteLarge { get { return GetLargeImage("DashboardNote"); } }

        public static Drawing.Image DashboardNoteSmall { get { return GetSmallImage("DashboardNote"); } }

        #endregion

        #region DashboardNotification

        public static Drawing.Image DashboardNotificationLarge { get { return GetLargeImage("DashboardNotification"); } }

        public static Drawing.Image DashboardNotificationSmall { get { return GetSmallImage("DashboardNotification"); } }

        #endregion

        #region DashboardOneDrive

        /// <summary>
        /// Both sizes pass the key named after the property; nothing here is aliased.
        /// </summary>
        public static Drawing.Image DashboardOneDriveLarge { get { return GetLargeImage("DashboardOneDrive"); } }

        public static Drawing.Image DashboardOneDriveSmall { get { return GetSmallImage("DashboardOneDrive"); } }

        #endregion

        #region DashboardOnePassword

        public static Drawing.Image DashboardOnePasswordLarge { get { return GetLargeImage("DashboardOnePassword"); } }

        public static Drawing.Image DashboardOnePasswordSmall { get { return GetSmallImage("DashboardOnePassword"); } }

        #endregion

        #region DashboardOnlineHelp

        /// <summary>
        /// OnlineHelp passes "DashboardHelp", not a key named after itself, so it shows the image
        /// stored under that key.
        /// </summary>
        public static Drawing.Image DashboardOnlineHelpLarge { get { return GetLargeImage("DashboardHelp"); } }

        /// <summary>
        /// Same "DashboardHelp" key at the small size.
        /// </summary>
        public static Drawing.Image DashboardOnlineHelpSmall { get { return GetSmallImage("DashboardHelp"); } }

        #endregion

        #region DashboardOpened

        /// <summary>
        /// DashboardOpened reads the "DashboardRun" key. It does not reuse any of the
        /// DashboardOpen... keys that follow, despite the similar name.
        /// </summary>
        public static Drawing.Image DashboardOpenedLarge { get { return GetLargeImage("DashboardRun"); } }

        /// <summary>
        /// Same "DashboardRun" key as the large property above.
        /// </summary>
        public static Drawing.Image DashboardOpenedSmall { get { return GetSmallImage("DashboardRun"); } }

        #endregion

        #region DashboardOpenHost

        public static Drawing.Image DashboardOpenHostLarge { get { return GetLargeImage("DashboardOpenHost"); } }

        public static Drawing.Image DashboardOpenHostSmall { get { return GetSmallImage("DashboardOpenHost"); } }

        #endregion

        #region DashboardOpen

        /// <summary>
        /// This pair reads "DashboardOpen" and is separate from the DashboardOpened pair above,
        /// which reads "DashboardRun".
        /// </summary>
        public static Drawing.Image DashboardOpenLarge { get { return GetLargeImage("DashboardOpen"); } }

        public static Drawing.Image DashboardOpenSmall { get { return GetSmallImage("DashboardOpen"); } }

        #endregion

        #region DashboardOpenWeb

        public static Drawing.Image DashboardOpenWebLarge { get { return GetLargeImage("DashboardOpenWeb"); } }

        public static Drawing.Image DashboardOpenWebSmall { get { return GetSmallImage("DashboardOpenWeb"); } }

        #endregion

        #region DashboardOpenWithoutVPN

        /// <summary>
        /// The key keeps "VPN" in capitals, and both sizes pass the identical string.
        /// </summary>
        public static Drawing.Image DashboardOpenWithoutVPNLarge { get { return GetLargeImage("DashboardOpenWithoutVPN"); } }

        public static Drawing.Image DashboardOpenWithoutVPNSmall { get { return GetSmallImage("DashboardOpenWithoutVPN"); } }

        #endregion

        #region DashboardOptions

        public static Drawing.Image DashboardOptionsLarge { get { return GetLargeImage("DashboardOptions"); } }

        public static Drawing.Image DashboardOptionsSmall { get { return GetSmallImage("DashboardOptions"); } }

        #endregion

        #region DashboardOther
        /// <summary>
        /// DashboardOther reuses the "DashboardMore" key, so it returns the same images as
        /// DashboardMoreLarge and DashboardMoreSmall. Unlike DashboardMore, no medium property is
        /// exposed under this name.
        /// </summary>
        public static Drawing.Image DashboardOtherLarge { get { return GetLargeImage("DashboardMore"); } }

        /// <summary>
        /// Same "DashboardMore" key at the small size.
        /// </summary>
        public static Drawing.Image DashboardOtherSmall { get { return GetSmallImage("DashboardMore"); } }

        #endregion

        #region DashboardOTP

        /// <summary>
        /// Only a large size is exposed for this key.
        /// </summary>
        public static Drawing.Image DashboardOTPLarge { get { return GetLargeImage("DashboardOTP"); } }

        #endregion

        #region DashboardPackDataSource

        public static Drawing.Image DashboardPackDataSourceLarge { get { return GetLargeImage("DashboardPackDataSource"); } }

        public static Drawing.Image DashboardPackDataSourceSmall { get { return GetSmallImage("DashboardPackDataSource"); } }

        #endregion

        #region DashboardPAM

        /// <summary>
        /// The property is spelled "Pam", while the key and the region use "PAM". C# identifiers
        /// are case-sensitive, so callers must use this exact spelling. The string passed to the
        /// helper is "DashboardPAM", the same spelling used by the DashboardPAMVault key.
        /// </summary>
        public static Drawing.Image DashboardPamLarge { get { return GetLargeImage("DashboardPAM"); } }

        #endregion

        #region DashboardPAMVault

        /// <summary>
        /// Here the property name keeps "PAM" in capitals, unlike DashboardPamLarge just above.
        /// </summary>
        public static Drawing.Image DashboardPAMVaultLarge { get { return GetLargeImage("DashboardPAMVault"); } }

        public static Drawing.Image DashboardPAMVaultSmall { get { return GetSmallImage("DashboardPAMVault"); } }

        #endregion

        #region DashboardPassPortal

        public static Drawing.Image DashboardPassPortalLarge { get { return GetLargeImage("DashboardPassPortal"); } }

        public static Drawing.Image DashboardPassPortalSmall { get { return GetSmallImage("DashboardPassPortal"); } }

        #endregion

        #region DashboardPasswordAge

        public static Drawing.Image DashboardPasswordAgeLarge { get { return GetLargeImage("DashboardPasswordAge"); } }

        public static Drawing.Image DashboardPasswordAgeSmall { get { return GetSmallImage("DashboardPasswordAge"); } }

        #endregion

        #region DashboardPasswordAnalyser

        public static Drawing.Image DashboardPasswordAnalyserLarge { get { return GetLargeImage("DashboardPasswordAnalyser"); } }

        public static Drawing.Image DashboardPasswordAnalyserSmall { get { return GetSmallImage("DashboardPasswordAnalyser"); } }

        #endregion

        #region DashboardPasswordBox

        public static Drawing.Image DashboardPasswordBoxLarge { get { return GetLargeImage("DashboardPasswordBox"); } }

        public static Drawing.Image DashboardPasswordBoxSmall { get { return GetSmallImage("DashboardPasswordBox"); } }

        #endregion

        #region DashboardPasswordComplexity

        public static Drawing.Image DashboardPasswordComplexityLarge { get { return GetLargeImage("DashboardPasswordComplexity"); } }

        public static Drawing.Image DashboardPasswordComplexitySmall { get { return GetSmallImage("DashboardPasswordComplexity"); } }

        #endregion

        #region DashboardPasswordGenerator

        public static Drawing.Image DashboardPasswordGeneratorLarge { get { return GetLargeImage("DashboardPasswordGenerator"); } }

        public static Drawing.Image DashboardPasswordGeneratorSmall { get { return GetSmallImage("DashboardPasswordGenerator"); } }

        #endregion

        #region DashboardPasswordHistory

        public static Drawing.Image DashboardPasswordHistoryLarge { get { return GetLargeImage("DashboardPasswordHistory"); } }

        public static Drawing.Image DashboardPasswordHistorySmall { get { return GetSmallImage("DashboardPasswordHistory"); } }

        #endregion

        #region DashboardPasswordList

        /// <summary>
        /// Large only; there is no small property for this key.
        /// </summary>
        public static Drawing.Image DashboardPasswordListLarge { get { return GetLargeImage("DashboardPasswordList"); } }

        #endregion

        #region DashboardPasswordSafe

        public static Drawing.Image DashboardPasswordSafeLarge { get { return GetLargeImage("DashboardPasswordSafe"); } }

        public static Drawing.Image DashboardPasswordSafeSmall { get { return GetSmallImage("DashboardPasswordSafe"); } }

        #endregion

        #region DashboardPasswordstate

        /// <summary>
        /// The key uses a lower-case "state", exactly as in the property name. Keep that spelling
        /// if the key is edited.
        /// </summary>
        public static Drawing.Image DashboardPasswordstateLarge { get { return GetLargeImage("DashboardPasswordstate"); } }

        public static Drawing.Image DashboardPasswordstateSmall { get { return GetSmallImage("DashboardPasswordstate"); } }

        #endregion

        #region DashboardPasswordTemplate

        public static Drawing.Image DashboardPasswordTemplateLarge { get { return GetLargeImage("DashboardPasswordTemplate"); } }

        public static Drawing.Image DashboardPasswordTemplateSmall { get { return GetSmallImage("DashboardPasswordTemplate"); } }

        #endregion

        #region DashboardPaste

        public static Drawing.Image DashboardPasteLarge { get { return GetLargeImage("DashboardPaste"); } }

        public static Drawing.Image DashboardPasteSmall { get { return GetSmallImage("DashboardPaste"); } }

        #endregion

        #region DashboardPause

        public static Drawing.Image DashboardPauseLarge { get { return GetLargeImage("DashboardPause"); } }

        public static Drawing.Image DashboardPauseSmall { get { return GetSmallImage("DashboardPause"); } }

        #endregion

        #region DashboardPersonalConnection

        public static Drawing.Image DashboardPersonalConnectionLarge { get { return GetLargeImage("DashboardPersonalConnection"); } }

        public static Drawing.Image DashboardPersonalConnectionSmall { get { return GetSmallImage("DashboardPersonalConnection"); } }

        #endregion

        #region DashboardPhone

        public static Drawing.Image DashboardPhoneLarge { get { return GetLargeImage("DashboardPhone"); } }

        public static Drawing.Image DashboardPhoneSmall { get { return GetSmallImage("DashboardPhone"); } }

        #endregion

        #region DashboardPingContinuously

        public static Drawing.Image DashboardPingContinuouslyLarge { get { return GetLargeImage("DashboardPingContinuously"); } }

        public static Drawing.Image DashboardPingContinuouslySmall { get { return GetSmallImage("DashboardPingContinuously"); } }

        #endregion

        #region DashboardPing

        public static Drawing.Image DashboardPingLarge { get { return GetLargeImage("DashboardPing"); } }

        public static Drawing.Image DashboardPingSmall { get { return GetSmallImage("DashboardPing"); } }

        #endregion

        #region DashboardPin

        /// <summary>
        /// The "DashboardPin" key is also read by the DashboardKeepTab pair, so a change to this
        /// image shows up under both names.
        /// </summary>
        public static Drawing.Image DashboardPinLarge { get { return GetLargeImage("DashboardPin"); } }

        /// <summary>
        /// Same key as DashboardKeepTabSmall.
        /// </summary>
        public static Drawing.Image DashboardPinSmall { get { return GetSmallImage("DashboardPin"); } }

        #endregion

        #region DashboardPlayList

        /// <summary>
        /// Large size only in this region. DashboardPlayListSmall sits in a second
        /// DashboardPlayList region after DashboardPlayListNew.
        /// </summary>
        public static Drawing.Image DashboardPlayListLarge { get { return GetLargeImage("DashboardPlayList"); } }

        #endregion

        #region DashboardPlayListNew

        public static Drawing.Image DashboardPlayListNewLarge { get { return GetLargeImage("DashboardPlayListNew"); } }

        public static Drawing.Image DashboardPlayListNewSmall { get { return GetSmallImage("DashboardPlayListNew"); } }

        #endregion

        #region DashboardPlayList

        /// <summary>
        /// Second region named DashboardPlayList, holding the small size for the key whose large
        /// size appears earlier.
        /// </summary>
        public static Drawing.Image DashboardPlayListSmall { get { return GetSmallImage("DashboardPlayList"); } }

        #endregion

        #region DashboardPleasantPasswordServer

        /// <summary>
        /// Both sizes pass the same key, which matches the property name.
        /// </summary>
        public static Drawing.Image DashboardPleasantPasswordServerLarge { get { return GetLargeImage("DashboardPleasantPasswordServer"); } }

        public static Drawing.Image DashboardPleasantPasswordServerSmall { get { return GetSmallImage("DashboardPleasantPasswordServer"); } }

        #endregion

        #region DashboardPMPro

        /// <summary>
        /// Only a large size is exposed for this key. The key keeps "PM" in capitals, as in the
        /// property name.
        /// </summary>
        public static Drawing.Image DashboardPMProLarge { get { return GetLargeImage("DashboardPMPro"); } }

        #endregion
    }
}
