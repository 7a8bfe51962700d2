/*
 * Exposes dashboard icons as static read-only properties. Each property is an expression-bodied
 * getter that passes a fixed string key to GetLargeImage, GetMediumImage or GetSmallImage and
 * returns the resulting Image. The size is chosen by the helper called, never by the key. This
 * class part holds no fields, so every read runs the lookup again. Several properties pass the
 * same key, so different commands can show the same icon. Entries are listed in case-insensitive
 * order by property name, which keeps the sizes of one name next to each other.
 */
using Daldevel.Drawing;

// ReSharper disable once CheckNamespace
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ImageResources
    {
        /// <summary>
        /// Being expression-bodied, this getter calls GetSmallImage on every read instead of
        /// storing a result. Whether two reads return the same Image object depends on that helper,
        /// not on anything declared here.
        /// </summary>
        public static Image DashboardPMProSmall => GetSmallImage("DashboardPMPro");
        /// <summary>
        /// The key holds no size. DashboardPortGeneratorLarge and DashboardPortGeneratorSmall both
        /// pass "DashboardPortGenerator", and only the helper differs. To add a size for an
        /// existing icon, reuse its key with another helper.
        /// </summary>
        public static Image DashboardPortGeneratorLarge => GetLargeImage("DashboardPortGenerator");
        public static Image DashboardPortGeneratorSmall => GetSmallImage("DashboardPortGenerator");
        /// <summary>
        /// Keys are plain string literals, so the compiler cannot check them. A mistyped key such
        /// as "DashboardPortScn" still builds, and the problem only surfaces at run time when this
        /// getter is first read.
        /// </summary>
        public static Image DashboardPortScanLarge => GetLargeImage("DashboardPortScan");
        public static Image DashboardPortScanSmall => GetSmallImage("DashboardPortScan");
        public static Image DashboardPowerShellLarge => GetLargeImage("DashboardPowerShell");
        public static Image DashboardPowerShellSmall => GetSmallImage("DashboardPowerShell");
        /// <summary>
        /// DashboardPrinter, DashboardPrint and DashboardRemotePrinter all pass "DashboardPrint",
        /// so three property pairs show one icon. Changing the key on this line changes only this
        /// pair, not the other two.
        /// </summary>
        public static Image DashboardPrinterLarge => GetLargeImage("DashboardPrint");
        public static Image DashboardPrinterSmall => GetSmallImage("DashboardPrint");
        public static Image DashboardPrintLarge => GetLargeImage("DashboardPrint");
        public static Image DashboardPrintSmall => GetSmallImage("DashboardPrint");
        public static Image DashboardPrivateKeyLarge => GetLargeImage("DashboardPrivateKey");
        public static Image DashboardPrivateKeySmall => GetSmallImage("DashboardPrivateKey");
        public static Image DashboardPrivilegedAccountLarge => GetLargeImage("DashboardPrivilegedAccount");
        public static Image DashboardPrivilegedAccountSmall => GetSmallImage("DashboardPrivilegedAccount");
        public static Image DashboardProfilerLarge => GetLargeImage("DashboardProfiler");
        public static Image DashboardProfilerSmall => GetSmallImage("DashboardProfiler");
        public static Image DashboardPropertiesLarge => GetLargeImage("DashboardProperties");
        public static Image DashboardPropertiesSmall => GetSmallImage("DashboardProperties");
        /// <summary>
        /// DashboardProxyLarge and DashboardProxySmall are not adjacent because "ProxyServer" sorts
        /// between "ProxyLarge" and "ProxySmall". The "DashboardProxy" key is also reused by
        /// DashboardRouteLarge and DashboardRouteSmall further down.
        /// </summary>
        public static Image DashboardProxyLarge => GetLargeImage("DashboardProxy");
        public static Image DashboardProxyServerLarge => GetLargeImage("DashboardProxyServer");
        public static Image DashboardProxyServerSmall => GetSmallImage("DashboardProxyServer");
        public static Image DashboardProxySmall => GetSmallImage("DashboardProxy");
        public static Image DashboardPsonoLarge => GetLargeImage("DashboardPsono");
        public static Image DashboardPuttyManagerLarge => GetLargeImage("DashboardPutty");
        public static Image DashboardPuttyManagerSmall => GetSmallImage("DashboardPutty");
        /// <summary>
        /// The property name and the key differ here: DashboardPVM reads the "DashboardVault"
        /// resource. A search for a key built from the property name would miss this pair.
        /// </summary>
        public static Image DashboardPVMLarge => GetLargeImage("DashboardVault");
        public static Image DashboardPVMSmall => GetSmallImage("DashboardVault");
        public static Image DashboardQuickConnectLarge => GetLargeImage("DashboardQuickConnect");
        public static Image DashboardQuickConnectSmall => GetSmallImage("DashboardQuickConnect");
        public static Image DashboardRadiusLarge => GetLargeImage("DashboardRadius");
        public static Image DashboardRDCommanderLarge => GetLargeImage("DashboardRDCommander");
        public static Image DashboardRDCommanderSmall => GetSmallImage("DashboardRDCommander");
        public static Image DashboardRDMALarge => GetLargeImage("DashboardRDMA");
        public static Image DashboardRDMASmall => GetSmallImage("DashboardRDMA");
        /// <summary>
        /// DashboardRDMLarge and DashboardRDMSmall are far apart because the RDMA and RDMO names
        /// sort between "RDML" and "RDMS". Keeping that order lets a new RDM-prefixed entry be
        /// placed by name alone.
        /// </summary>
        public static Image DashboardRDMLarge => GetLargeImage("DashboardRDM");
        public static Image DashboardRDMOBackupExecuteLarge => GetLargeImage("DashboardRDMOBackupExecute");
        public static Image DashboardRDMOBackupExecuteSmall => GetSmallImage("DashboardRDMOBackupExecute");
        /// <summary>
        /// DashboardRDMOBackupHistory passes "DashboardBackupHistory" rather than an RDMO-prefixed
        /// key, the same key that DashboardServerBackupLarge and DashboardServerBackupSmall use.
        /// Editing it affects only this pair.
        /// </summary>
        public static Image DashboardRDMOBackupHistoryLarge => GetLargeImage("DashboardBackupHistory");
        public static Image DashboardRDMOBackupHistorySmall => GetSmallImage("DashboardBackupHistory");
        public static Image DashboardRDMOBackupInfoLarge => GetLargeImage("DashboardRDMOBackupInfo");
        public static Image DashboardRDMOBackupInfoSmall => GetSmallImage("DashboardRDMOBackupInfo");
        public static Image DashboardRDMOBackupLarge => GetLargeImage("DashboardRDMOBackup");
        public static Image DashboardRDMOBackupRestoreLarge => GetLargeImage("DashboardRDMOBackupRestore");
        public static Image DashboardRDMOBackupRestoreSmall => GetSmallImage("DashboardRDMOBackupRestore");
        public static Image DashboardRDMOBackupSmall => GetSmallImage("DashboardRDMOBackup");
        public static Image DashboardRDMOLarge => GetLargeImage("DashboardRDMO");
        public static Image DashboardRDMOSmall => GetSmallImage("DashboardRDMO");
        public static Image DashboardRDMSmall => GetSmallImage("DashboardRDM");
        public static Image DashboardRDPLarge => GetLargeImage("DashboardRDP");
        public static Image DashboardRDPSmall => GetSmallImage("DashboardRDP");
        public static Image DashboardReconnectLarge => GetLargeImage("DashboardReconnect");
        /// <summary>
        /// A Medium getter, through GetMediumImage, appears here only for Reconnect, Refresh, Run,
        /// Save and Search. Each keeps the Large, Medium, Small order that follows from sorting by
        /// name.
        /// </summary>
        public static Image DashboardReconnectMedium => GetMediumImage("DashboardReconnect");
        public static Image DashboardReconnectSmall => GetSmallImage("DashboardReconnect");
        public static Image DashboardRecordLarge => GetLargeImage("DashboardRecord");
        public static Image DashboardRecordSmall => GetSmallImage("DashboardRecord");
        public static Image DashboardRecordStartLarge => GetLargeImage("DashboardRecordStart");
        public static Image DashboardRecordStartSmall => GetSmallImage("DashboardRecordStart");
        public static Image DashboardRecordStopLarge => GetLargeImage("DashboardRecordStop");
        public static Image DashboardRecordStopSmall => GetSmallImage("DashboardRecordStop");
        public static Image DashboardRefactorParentLarge => GetLargeImage("DashboardRefactorParent");
        public static Image DashboardRefactorParentSmall => GetSmallImage("DashboardRefactorParent");
        /// <summary>
        /// Of the four refactor entries, only Parent and UnParent pass keys matching their property
        /// names. Template reads "DashboardTemplate" and Type reads "DashboardSession", which is
        /// the same icon as DashboardSessionLarge and DashboardSessionSmall.
        /// </summary>
        public static Image DashboardRefactorTemplateLarge => GetLargeImage("DashboardTemplate");
        public static Image DashboardRefactorTemplateSmall => GetSmallImage("DashboardTemplate");
        public static Image DashboardRefactorTypeLarge => GetLargeImage("DashboardSession");
        public static Image DashboardRefactorTypeSmall => GetSmallImage("DashboardSession");
        public static Image DashboardRefactorUnParentLarge => GetLargeImage("DashboardRefactorUnParent");
        public static Image DashboardRefactorUnParentSmall => GetSmallImage("DashboardRefactorUnParent");
        public static Image DashboardRefreshLarge => GetLargeImage("DashboardRefresh");
        public static Image DashboardRefreshMedium => GetMediumImage("DashboardRefresh");
        public static Image DashboardRefreshSmall => GetSmallImage("DashboardRefresh");
        public static Image DashboardRegisterVersionLarge => GetLargeImage("DashboardRegisterVersion");
        public static Image DashboardRegisterVersionSmall => GetSmallImage("DashboardRegisterVersion");
        public static Image DashboardRemoteAppManagerLarge => GetLargeImage("DashboardRemoteAppManager");
        public static Image DashboardRemoteAppManagerSmall => GetSmallImage("DashboardRemoteAppManager");
        /// <summary>
        /// DashboardRemoteEvent reads "DashboardEventViewer". The name and key share no common
        /// stem, so the icon is found by key, not by property name.
        /// </summary>
        public static Image DashboardRemoteEventLarge => GetLargeImage("DashboardEventViewer");
        public static Image DashboardRemoteEventSmall => GetSmallImage("DashboardEventViewer");
        /// <summary>
        /// A third pair on "DashboardPrint", alongside DashboardPrinter and DashboardPrint above.
        /// All three always show the same printer image at each size.
        /// </summary>
        public static Image DashboardRemotePrinterLarge => GetLargeImage("DashboardPrint");
        public static Image DashboardRemotePrinterSmall => GetSmallImage("DashboardPrint");
        /// <summary>
        /// Most Remote-prefixed entries drop "Remote" from their key. Process reads
        /// "DashboardProcess", Program reads "DashboardCommandLine" and Registry reads
        /// "DashboardRegistry".
        /// </summary>
        public static Image DashboardRemoteProcessLarge => GetLargeImage("DashboardProcess");
        public static Image DashboardRemoteProcessSmall => GetSmallImage("DashboardProcess");
        public static Image DashboardRemoteProgramLarge => GetLargeImage("DashboardCommandLine");
        public static Image DashboardRemoteProgramSmall => GetSmallImage("DashboardCommandLine");
        public static Image DashboardRemoteRegistryLarge => GetLargeImage("DashboardRegistry");
        public static Image DashboardRemoteRegistrySmall => GetSmallImage("DashboardRegistry");
        /// <summary>
        /// DashboardRemoteService passes "DashboardServices", the same key as
        /// DashboardServicesLarge and DashboardServicesSmall. The plural in the key is part of the
        /// literal and must match exactly.
        /// </summary>
        public static Image DashboardRemoteServiceLarge => GetLargeImage("DashboardServices");
        public static Image DashboardRemoteServiceSmall => GetSmallImage("DashboardServices");
        /// <summary>
        /// DashboardRemoteShare passes "DashboardShare", identical to DashboardShareLarge and
        /// DashboardShareSmall, so two property pairs resolve to one icon.
        /// </summary>
        public static Image DashboardRemoteShareLarge => GetLargeImage("DashboardShare");
        public static Image DashboardRemoteShareSmall => GetSmallImage("DashboardShare");
        public static Image DashboardRenameLarge => GetLargeImage("DashboardRename");
        public static Image DashboardRenameSmall => GetSmallImage("DashboardRename");
        /// <summary>
        /// The snapshot rename and restore entries read Screenshot-prefixed keys,
        /// "DashboardScreenshotRename" and "DashboardScreenshotRestore". DashboardSaveSnapshot
        /// instead passes "DashboardSaveSnapshot", so the snapshot entries do not follow one key
        /// pattern.
        /// </summary>
        public static Image DashboardRenameSnapshotLarge => GetLargeImage("DashboardScreenshotRename");
        public static Image DashboardRenameSnapshotSmall => GetSmallImage("DashboardScreenshotRename");
        public static Image DashboardReorderLarge => GetLargeImage("DashboardReorder");
        public static Image DashboardReorderSmall => GetSmallImage("DashboardReorder");
        public static Image DashboardReportLarge => GetLargeImage("DashboardReport");
        public static Image DashboardReportSmall => GetSmallImage("DashboardReport");
        public static Image DashboardRepositoryLarge => GetLargeImage("DashboardRepository");
        public static Image DashboardRepositorySmall => GetSmallImage("DashboardRepository");
        public static Image DashboardResetLayoutLarge => GetLargeImage("DashboardResetLayout");
        public static Image DashboardResetLayoutSmall => GetSmallImage("DashboardResetLayout");
        public static Image DashboardResetPasswordLarge => GetLargeImage("DashboardResetPassword");
        public static Image DashboardResetPasswordSmall => GetSmallImage("DashboardResetPassword");
        public static Image DashboardResetServerCacheLarge => GetLargeImage("DashboardResetServerCache");
        public static Image DashboardResetServerCacheSmall => GetSmallImage("DashboardResetServerCache");
        public static Image DashboardResetTerminalLarge => GetLargeImage("DashboardResetTerminal");
        public static Image DashboardResetTerminalSmall => GetSmallImage("DashboardResetTerminal");
        /// <summary>
        /// DashboardRestart and DashboardRestartService both pass "DashboardRestart". Their four
        /// getters interleave as RestartLarge, RestartServiceLarge, RestartServiceSmall,
        /// RestartSmall because "RestartS" sorts after "RestartL".
        /// </summary>
        public static Image DashboardRestartLarge => GetLargeImage("DashboardRestart");
        public static Image DashboardRestartServiceLarge => GetLargeImage("DashboardRestart");
        public static Image DashboardRestartServiceSmall => GetSmallImage("DashboardRestart");
        public static Image DashboardRestartSmall => GetSmallImage("DashboardRestart");
        public static Image DashboardRestoreSnapshotLarge => GetLargeImage("DashboardScreenshotRestore");
        public static Image DashboardRestoreSnapshotSmall => GetSmallImage("DashboardScreenshotRestore");
        public static Image DashboardRevertLarge => GetLargeImage("DashboardRevert");
        public static Image DashboardRevertSmall => GetSmallImage("DashboardRevert");
        public static Image DashboardRightArrowLarge => GetLargeImage("DashboardRightArrow");
        public static Image DashboardRightArrowSmall => GetSmallImage("DashboardRightArrow");
        public static Image DashboardRoboFormLarge => GetLargeImage("DashboardRoboForm");
        public static Image DashboardRoboFormSmall => GetSmallImage("DashboardRoboForm");
        public static Image DashboardRolesLarge => GetLargeImage("DashboardRoles");
        public static Image DashboardRolesSmall => GetSmallImage("DashboardRoles");
        public static Image DashboardRootLarge => GetLargeImage("DashboardRoot");
        public static Image DashboardRootSmall => GetSmallImage("DashboardRoot");
        /// <summary>
        /// DashboardRoute reuses "DashboardProxy", so a route entry and a proxy entry show the same
        /// image at each size.
        /// </summary>
        public static Image DashboardRouteLarge => GetLargeImage("DashboardProxy");
        public static Image DashboardRouteSmall => GetSmallImage("DashboardProxy");
        public static Image DashboardRoyalTSLarge => GetLargeImage("DashboardRoyalTS");
        public static Image DashboardRoyalTSSmall => GetSmallImage("DashboardRoyalTS");
        public static Image DashboardRSASecurIDLarge => GetLargeImage("DashboardRSASecurID");
        public static Image DashboardRSASecurIDSmall => GetSmallImage("DashboardRSASecurID");
        public static Image DashboardRSSLarge => GetLargeImage("DashboardRSS");
        public static Image DashboardRSSSmall => GetSmallImage("DashboardRSS");
        public static Image DashboardRunLarge => GetLargeImage("DashboardRun");
        /// <summary>
        /// Run is one of the few names with a medium getter. GetMediumImage receives the same
        /// "DashboardRun" key that the Large and Small getters use.
        /// </summary>
        public static Image DashboardRunMedium => GetMediumImage("DashboardRun");
        public static Image DashboardRunSmall => GetSmallImage("DashboardRun");
        public static Image DashboardRustDeskLarge => GetLargeImage("DashboardRustDesk");
        public static Image DashboardRustDeskSmall => GetSmallImage("DashboardRustDesk");
        public static Image DashboardS3Large => GetLargeImage("DashboardS3");
        public static Image DashboardS3Small => GetSmallImage("DashboardS3");
        public static Image DashboardSaveAsLarge => GetLargeImage("DashboardSaveAs");
        public static Image DashboardSaveAsSmall => GetSmallImage("DashboardSaveAs");
        public static Image DashboardSaveAsTemplateLarge => GetLargeImage("DashboardSaveAsTemplate");
        public static Image DashboardSaveAsTemplateSmall => GetSmallImage("DashboardSaveAsTemplate");
        public static Image DashboardSaveLarge => GetLargeImage("DashboardSave");
        /// <summary>
        /// Save likewise has three sizes on one key, "DashboardSave". DashboardSaveAs and
        /// DashboardSaveAsTemplate sort before it because "SaveA" precedes "SaveL".
        /// </summary>
        public static Image DashboardSaveMedium => GetMediumImage("DashboardSave");
        public static Image DashboardSaveSmall => GetSmallImage("DashboardSave");
        public static Image DashboardSaveSnapshotLarge => GetLargeImage("DashboardSaveSnapshot");
        public static Image DashboardSaveSnapshotSmall => GetSmallImage("DashboardSaveSnapshot");
        public static Image DashboardScreenConnectLarge => GetLargeImage("DashboardScreenConnect");
        public static Image DashboardScreenConnectSmall => GetSmallImage("DashboardScreenConnect");
        /// <summary>
        /// The screenshot family uses keys that match the property stems exactly: Clipboard, Open
        /// and Save. DashboardScreenshotSmall comes after DashboardScreenshotSave because "Sa"
        /// sorts before "Sm".
        /// </summary>
        public static Image DashboardScreenshotClipboardLarge => GetLargeImage("DashboardScreenshotClipboard");
        public static Image DashboardScreenshotClipboardSmall => GetSmallImage("DashboardScreenshotClipboard");
        public static Image DashboardScreenshotLarge => GetLargeImage("DashboardScreenshot");
        public static Image DashboardScreenshotOpenLarge => GetLargeImage("DashboardScreenshotOpen");
        public static Image DashboardScreenshotOpenSmall => GetSmallImage("DashboardScreenshotOpen");
        public static Image DashboardScreenshotSaveLarge => GetLargeImage("DashboardScreenshotSave");
        public static Image DashboardScreenshotSaveSmall => GetSmallImage("DashboardScreenshotSave");
        public static Image DashboardScreenshotSmall => GetSmallImage("DashboardScreenshot");
        public static Image DashboardSearchLarge => GetLargeImage("DashboardSearch");
        public static Image DashboardSearchMedium => GetMediumImage("DashboardSearch");
        public static Image DashboardSearchSmall => GetSmallImage("DashboardSearch");
        public static Image DashboardSecretServerLarge => GetLargeImage("DashboardSecretServer");
        public static Image DashboardSecretServerSmall => GetSmallImage("DashboardSecretServer");
        public static Image DashboardSecurityGroupLarge => GetLargeImage("DashboardSecurityGroup");
        public static Image DashboardSecurityGroupSmall => GetSmallImage("DashboardSecurityGroup");
        /// <summary>
        /// DashboardSecurityLarge and DashboardSecuritySmall bracket the SecurityProvider pair for
        /// the same sorting reason. Each still passes its own "DashboardSecurity" key.
        /// </summary>
        public static Image DashboardSecurityLarge => GetLargeImage("DashboardSecurity");
        public static Image DashboardSecurityProviderLarge => GetLargeImage("DashboardSecurityProvider");
        public static Image DashboardSecurityProviderSmall => GetSmallImage("DashboardSecurityProvider");
        public static Image DashboardSecuritySmall => GetSmallImage("DashboardSecurity");
        public static Image DashboardSelectAllLarge => GetLargeImage("DashboardSelectAll");
        public static Image DashboardSelectAllSmall => GetSmallImage("DashboardSelectAll");
        public static Image DashboardSelectInvertLarge => GetLargeImage("DashboardSelectInvert");
        public static Image DashboardSelectInvertSmall => GetSmallImage("DashboardSelectInvert");
        public static Image DashboardSelectNoneLarge => GetLargeImage("DashboardSelectNone");
        public static Image DashboardSelectNoneSmall => GetSmallImage("DashboardSelectNone");
        public static Image DashboardSendMessageLarge => GetLargeImage("DashboardSendMessage");
        public static Image DashboardSendMessageSmall => GetSmallImage("DashboardSendMessage");
        /// <summary>
        /// DashboardServerBackup reads "DashboardBackupHistory", so server backup and RDMO backup
        /// history show one icon.
        /// </summary>
        public static Image DashboardServerBackupLarge => GetLargeImage("DashboardBackupHistory");
        public static Image DashboardServerBackupSmall => GetSmallImage("DashboardBackupHistory");
        /// <summary>
        /// DashboardServerLarge, DashboardServerLog and DashboardServerSmall interleave because
        /// "ServerLa" sorts before "ServerLo". The Server and ServerLog pairs each keep their own
        /// key.
        /// </summary>
        public static Image DashboardServerLarge => GetLargeImage("DashboardServer");
        public static Image DashboardServerLogLarge => GetLargeImage("DashboardServerLog");
        public static Image DashboardServerLogSmall => GetSmallImage("DashboardServerLog");
        public static Image DashboardServerSmall => GetSmallImage("DashboardServer");
        public static Image DashboardServicesLarge => GetLargeImage("DashboardServices");
        public static Image DashboardServicesSmall => GetSmallImage("DashboardServices");
        public static Image DashboardSessionLarge => GetLargeImage("DashboardSession");
        public static Image DashboardSessionSmall => GetSmallImage("DashboardSession");
        public static Image DashboardSessionToolLarge => GetLargeImage("DashboardSessionTool");
        public static Image DashboardSessionToolSmall => GetSmallImage("DashboardSessionTool");
        /// <summary>
        /// DashboardSetAsDefault passes "DashboardSuccess", a key named for a result rather than
        /// the action. Any property that later reuses "DashboardSuccess" will show this same image.
        /// </summary>
        public static Image DashboardSetAsDefaultLarge => GetLargeImage("DashboardSuccess");
        public static Image DashboardSetAsDefaultSmall => GetSmallImage("DashboardSuccess");
        public static Image DashboardSFtpLarge => GetLargeImage("DashboardSFtp");
        public static Image DashboardSFtpSmall => GetSmallImage("DashboardSFtp");
        public static Image DashboardSharedLogLarge => GetLargeImage("DashboardSharedLog");
        public static Image DashboardSharedLogSmall => GetSmallImage("DashboardSharedLog");
        /// <summary>
        /// This pair and DashboardRemoteShare read one resource, so replacing the "DashboardShare"
        /// image changes both.
        /// </summary>
        public static Image DashboardShareLarge => GetLargeImage("DashboardShare");
        public static Image DashboardShareSmall => GetSmallImage("DashboardShare");
        public static Image DashboardShortcutLarge => GetLargeImage("DashboardShortcut");
        public static Image DashboardShortcutSmall => GetSmallImage("DashboardShortcut");
        public static Image DashboardShutdownLarge => GetLargeImage("DashboardShutdown");
        public static Image DashboardShutdownSmall => GetSmallImage("DashboardShutdown");
        public static Image DashboardSkypeLarge => GetLargeImage("DashboardSkype");
        public static Image DashboardSkypeSmall => GetSmallImage("DashboardSkype");
        public static Image DashboardSmartResolutionLarge => GetLargeImage("DashboardSmartResolution");
        public static Image DashboardSmartResolutionSmall => GetSmallImage("DashboardSmartResolution");
        /// <summary>
        /// Smart sizing and smart resolution have separate keys, "DashboardSmartSizing" and
        /// "DashboardSmartResolution". They can differ visually even though their names are close.
        /// </summary>
        public static Image DashboardSmartSizingLarge => GetLargeImage("DashboardSmartSizing");
        public static Image DashboardSmartSizingSmall => GetSmallImage("DashboardSmartSizing");
        public static Image DashboardSmsLarge => GetLargeImage("DashboardSms");
        public static Image DashboardSmsSmall => GetSmallImage("DashboardSms");
        /// <summary>
        /// Last entry in name order. A new icon added here or earlier should keep that order, so
        /// its Large, Medium and Small getters stay adjacent and duplicates of an existing name are
        /// easy to spot.
        /// </summary>
        public static Image DashboardSnapLarge => GetLargeImage("DashboardSnap");
        public static Image DashboardSnapSmall => GetSmallImage("DashboardSnap");
    }
}
