/*
 * Maps ribbon image names to images: each static read-only property passes a fixed name string to
 * GetLargeImage, GetMediumImage or GetSmallImage and returns whatever that call yields. The helper
 * sets the size and the string sets the artwork. The properties keep no state of their own and
 * need no call order; every read makes the helper call again. A property's string is usually its
 * own name without the size suffix, but many properties pass a differently named string and
 * several distinct properties share one, so editing a string changes every property that passes
 * it.
 */
using System.Resources;

using Daldevel.Drawing;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ImageResources
    {
        /// <summary>
        /// The size suffix of each property name decides the helper: Large calls GetLargeImage,
        /// Small calls GetSmallImage and Medium calls GetMediumImage. For example,
        /// RibbonMyAccountInfoSmall passes "RibbonMyAccountInfo" to GetSmallImage, so it and
        /// RibbonMyAccountInfoLarge differ only in the helper they call. When renaming the image,
        /// change the string in both getters of a pair together.
        /// </summary>
        public static Image RibbonMyAccountInfoLarge { get { return GetLargeImage("RibbonMyAccountInfo"); } }
        public static Image RibbonMyAccountInfoSmall { get { return GetSmallImage("RibbonMyAccountInfo"); } }
        /// <summary>
        /// No getter reads another property or any field, so adding, removing or reordering a pair
        /// affects nothing else in this class.
        /// </summary>
        public static Image RibbonMyDataSourceInfoLarge { get { return GetLargeImage("RibbonMyDataSourceInfo"); } }
        public static Image RibbonMyDataSourceInfoSmall { get { return GetSmallImage("RibbonMyDataSourceInfo"); } }
        /// <summary>
        /// "RibbonMyPersonalCredentials" and "RibbonMyPersonalPrivateKey" are separate strings.
        /// These two personal pairs are not aliases of each other.
        /// </summary>
        public static Image RibbonMyPersonalCredentialsLarge { get { return GetLargeImage("RibbonMyPersonalCredentials"); } }
        public static Image RibbonMyPersonalCredentialsSmall { get { return GetSmallImage("RibbonMyPersonalCredentials"); } }
        public static Image RibbonMyPersonalPrivateKeyLarge { get { return GetLargeImage("RibbonMyPersonalPrivateKey"); } }
        public static Image RibbonMyPersonalPrivateKeySmall { get { return GetSmallImage("RibbonMyPersonalPrivateKey"); } }
        public static Image RibbonNavigationLarge { get { return GetLargeImage("RibbonNavigation"); } }
        public static Image RibbonNavigationSmall { get { return GetSmallImage("RibbonNavigation"); } }
        public static Image RibbonNetStatLarge { get { return GetLargeImage("RibbonNetStat"); } }
        public static Image RibbonNetStatSmall { get { return GetSmallImage("RibbonNetStat"); } }
        /// <summary>
        /// The string is first used inside the getter. Any effect of a misspelt string can
        /// therefore appear only when the property is read, not when the class is first touched.
        /// </summary>
        public static Image RibbonNewDocumentLarge { get { return GetLargeImage("RibbonNewDocument"); } }
        public static Image RibbonNewDocumentSmall { get { return GetSmallImage("RibbonNewDocument"); } }
        public static Image RibbonNewFolderLarge { get { return GetLargeImage("RibbonNewFolder"); } }
        public static Image RibbonNewFolderSmall { get { return GetSmallImage("RibbonNewFolder"); } }
        /// <summary>
        /// Name and string diverge here: RibbonNewLarge and RibbonNewSmall pass "RibbonAdd", not
        /// "RibbonNew". They return the same artwork as any other property that passes that string.
        /// </summary>
        public static Image RibbonNewLarge { get { return GetLargeImage("RibbonAdd"); } }
        public static Image RibbonNewSmall { get { return GetSmallImage("RibbonAdd"); } }
        /// <summary>
        /// "RibbonNoConsoleNoCredential" and "RibbonNoCredential" are distinct strings. These two
        /// pairs can yield different images even though their names overlap.
        /// </summary>
        public static Image RibbonNoConsoleNoCredentialLarge { get { return GetLargeImage("RibbonNoConsoleNoCredential"); } }
        public static Image RibbonNoConsoleNoCredentialSmall { get { return GetSmallImage("RibbonNoConsoleNoCredential"); } }
        public static Image RibbonNoCredentialLarge { get { return GetLargeImage("RibbonNoCredential"); } }
        public static Image RibbonNoCredentialSmall { get { return GetSmallImage("RibbonNoCredential"); } }
        public static Image RibbonNoteLarge { get { return GetLargeImage("RibbonNote"); } }
        public static Image RibbonNoteSmall { get { return GetSmallImage("RibbonNote"); } }
        public static Image RibbonNotificationLarge { get { return GetLargeImage("RibbonNotification"); } }
        public static Image RibbonNotificationSmall { get { return GetSmallImage("RibbonNotification"); } }
        /// <summary>
        /// The online help pair passes the shorter "RibbonHelp". The word Online appears only in
        /// the property names.
        /// </summary>
        public static Image RibbonOnlineHelpLarge { get { return GetLargeImage("RibbonHelp"); } }
        public static Image RibbonOnlineHelpSmall { get { return GetSmallImage("RibbonHelp"); } }
        /// <summary>
        /// RibbonOpened passes "RibbonRun", the same string the Run getters pass at the end of this
        /// class. An opened item and the run command therefore get matching images, and changing
        /// the string here breaks that match.
        /// </summary>
        public static Image RibbonOpenedLarge { get { return GetLargeImage("RibbonRun"); } }
        public static Image RibbonOpenedSmall { get { return GetSmallImage("RibbonRun"); } }
        public static Image RibbonOpenHostLarge { get { return GetLargeImage("RibbonOpenHost"); } }
        public static Image RibbonOpenHostSmall { get { return GetSmallImage("RibbonOpenHost"); } }
        public static Image RibbonOpenLarge { get { return GetLargeImage("RibbonOpen"); } }
        public static Image RibbonOpenSmall { get { return GetSmallImage("RibbonOpen"); } }
        public static Image RibbonOpenWebLarge { get { return GetLargeImage("RibbonOpenWeb"); } }
        public static Image RibbonOpenWebSmall { get { return GetSmallImage("RibbonOpenWeb"); } }
        /// <summary>
        /// Options is one of the names with three sizes. Its Medium getter passes the same string
        /// as Large and Small and differs only by calling GetMediumImage. PersonalConnection,
        /// Reconnect, Rename and Run follow the same three-size pattern.
        /// </summary>
        public static Image RibbonOptionsLarge { get { return GetLargeImage("RibbonOptions"); } }
        public static Image RibbonOptionsMedium { get { return GetMediumImage("RibbonOptions"); } }
        public static Image RibbonOptionsSmall { get { return GetSmallImage("RibbonOptions"); } }
        /// <summary>
        /// RibbonOTP has a Large and a Medium getter but no RibbonOTPSmall property in this class,
        /// so no small OTP image is exposed here.
        /// </summary>
        public static Image RibbonOTPLarge { get { return GetLargeImage("RibbonOTP"); } }
        public static Image RibbonOTPMedium { get { return GetMediumImage("RibbonOTP"); } }
        public static Image RibbonPackDataSourceLarge { get { return GetLargeImage("RibbonPackDataSource"); } }
        public static Image RibbonPackDataSourceSmall { get { return GetSmallImage("RibbonPackDataSource"); } }
        public static Image RibbonPAMVaultLarge { get { return GetLargeImage("RibbonPAMVault"); } }
        public static Image RibbonPAMVaultSmall { get { return GetSmallImage("RibbonPAMVault"); } }
        public static Image RibbonPasswordAgoLarge { get { return GetLargeImage("RibbonPasswordAgo"); } }
        public static Image RibbonPasswordAgoSmall { get { return GetSmallImage("RibbonPasswordAgo"); } }
        /// <summary>
        /// The EntrySecurityAnalyzer pair splits the password analyser pair: this Large getter
        /// comes first and its Small partner follows two lines later. Placement has no effect,
        /// because each getter stands alone.
        /// </summary>
        public static Image RibbonPasswordAnalyserLarge { get { return GetLargeImage("RibbonPasswordAnalyser"); } }
        /// <summary>
        /// "RibbonEntrySecurityAnalyzer" is spelled with a z, while the password pair passes
        /// "RibbonPasswordAnalyser" with an s. They are distinct strings, so making the two
        /// spellings match changes which image one of the pairs requests.
        /// </summary>
        public static Image RibbonEntrySecurityAnalyzerSmall { get { return GetSmallImage("RibbonEntrySecurityAnalyzer"); } }
        public static Image RibbonEntrySecurityAnalyzerLarge {get{ return GetLargeImage("RibbonEntrySecurityAnalyzer"); } }
        public static Image RibbonPasswordAnalyserSmall { get { return GetSmallImage("RibbonPasswordAnalyser"); } }
        public static Image RibbonPasswordComplexityLarge { get { return GetLargeImage("RibbonPasswordComplexity"); } }
        public static Image RibbonPasswordComplexitySmall { get { return GetSmallImage("RibbonPasswordComplexity"); } }
        public static Image RibbonPasswordForbiddenLarge { get { return GetLargeImage("RibbonPasswordForbidden"); } }
        public static Image RibbonPasswordForbiddenSmall { get { return GetSmallImage("RibbonPasswordForbidden"); } }
        public static Image RibbonPasswordGeneratorLarge { get { return GetLargeImage("RibbonPasswordGenerator"); } }
        public static Image RibbonPasswordGeneratorSmall { get { return GetSmallImage("RibbonPasswordGenerator"); } }
        public static Image RibbonPasswordHistoryLarge { get { return GetLargeImage("RibbonPasswordHistory"); } }
        public static Image RibbonPasswordHistorySmall { get { return GetSmallImage("RibbonPasswordHistory"); } }
        public static Image RibbonPasswordListLarge { get { return GetLargeImage("RibbonPasswordList"); } }
        public static Image RibbonPasswordListSmall { get { return GetSmallImage("RibbonPasswordList"); } }
        public static Image RibbonPasswordTemplateLarge { get { return GetLargeImage("RibbonPasswordTemplate"); } }
        public static Image RibbonPasswordTemplateSmall { get { return GetSmallImage("RibbonPasswordTemplate"); } }
        public static Image RibbonPasteLarge { get { return GetLargeImage("RibbonPaste"); } }
        public static Image RibbonPasteSmall { get { return GetSmallImage("RibbonPaste"); } }
        public static Image RibbonPauseLarge { get { return GetLargeImage("RibbonPause"); } }
        public static Image RibbonPauseSmall { get { return GetSmallImage("RibbonPause"); } }
        public static Image RibbonPeripheralDevicesLarge { get { return GetLargeImage("RibbonPeripheralDevices"); } }
        public static Image RibbonPeripheralDevicesSmall { get { return GetSmallImage("RibbonPeripheralDevices"); } }
        public static Image RibbonPersonalConnectionLarge { get { return GetLargeImage("RibbonPersonalConnection"); } }
        public static Image RibbonPersonalConnectionMedium { get { return GetMediumImage("RibbonPersonalConnection"); } }
        public static Image RibbonPersonalConnectionSmall { get { return GetSmallImage("RibbonPersonalConnection"); } }
        public static Image RibbonPhoneLarge { get { return GetLargeImage("RibbonPhone"); } }
        public static Image RibbonPhoneSmall { get { return GetSmallImage("RibbonPhone"); } }
        public static Image RibbonPingLarge { get { return GetLargeImage("RibbonPing"); } }
        public static Image RibbonPingSmall { get { return GetSmallImage("RibbonPing"); } }
        /// <summary>
        /// RibbonPing and RibbonPin differ by one letter in both property name and string. Each
        /// pair passes its own string, so they are not aliases.
        /// </summary>
        public static Image RibbonPinLarge { get { return GetLargeImage("RibbonPin"); } }
        public static Image RibbonPinSmall { get { return GetSmallImage("RibbonPin"); } }
        /// <summary>
        /// The PlayList getters are interleaved: the PlayList Large getter, then the PlayListNew
        /// pair, then the PlayList Small getter. Each still passes the string that matches its own
        /// name.
        /// </summary>
        public static Image RibbonPlayListLarge { get { return GetLargeImage("RibbonPlayList"); } }
        public static Image RibbonPlayListNewLarge { get { return GetLargeImage("RibbonPlayListNew"); } }
        public static Image RibbonPlayListNewSmall { get { return GetSmallImage("RibbonPlayListNew"); } }
        public static Image RibbonPlayListSmall { get { return GetSmallImage("RibbonPlayList"); } }
        public static Image RibbonPortGeneratorLarge { get { return GetLargeImage("RibbonPortGenerator"); } }
        public static Image RibbonPortGeneratorSmall { get { return GetSmallImage("RibbonPortGenerator"); } }
        public static Image RibbonPortScanLarge { get { return GetLargeImage("RibbonPortScan"); } }
        public static Image RibbonPortScanSmall { get { return GetSmallImage("RibbonPortScan"); } }
        public static Image RibbonPowerShellLarge { get { return GetLargeImage("RibbonPowerShell"); } }
        public static Image RibbonPowerShellSmall { get { return GetSmallImage("RibbonPowerShell"); } }
        /// <summary>
        /// RibbonPrinter passes "RibbonPrint", the same string as the RibbonPrint pair below and
        /// the RibbonRemotePrinter pair further on. All three pairs yield one shared image per
        /// size.
        /// </summary>
        public static Image RibbonPrinterLarge { get { return GetLargeImage("RibbonPrint"); } }
        public static Image RibbonPrinterSmall { get { return GetSmallImage("RibbonPrint"); } }
        public static Image RibbonPrintLarge { get { return GetLargeImage("RibbonPrint"); } }
        public static Image RibbonPrintSmall { get { return GetSmallImage("RibbonPrint"); } }
        /// <summary>
        /// "RibbonPrivateKey" is separate from "RibbonMyPersonalPrivateKey" used earlier, so the
        /// two private-key properties need not show the same image.
        /// </summary>
        public static Image RibbonPrivateKeyLarge { get { return GetLargeImage("RibbonPrivateKey"); } }
        public static Image RibbonPrivateKeySmall { get { return GetSmallImage("RibbonPrivateKey"); } }
        public static Image RibbonPrivilegedAccountLarge { get { return GetLargeImage("RibbonPrivilegedAccount"); } }
        public static Image RibbonPrivilegedAccountSmall { get { return GetSmallImage("RibbonPrivilegedAccount"); } }
        public static Image RibbonProfilerLarge { get { return GetLargeImage("RibbonProfiler"); } }
        public static Image RibbonProfilerSmall { get { return GetSmallImage("RibbonProfiler"); } }
        public static Image RibbonProviderLarge { get { return GetLargeImage("RibbonProvider"); } }
        public static Image RibbonProviderSmall { get { return GetSmallImage("RibbonProvider"); } }
        /// <summary>
        /// "RibbonProxy" and "RibbonProxyServer" are distinct strings, and the proxy pair's Small
        /// getter sits after the server pair. The "RibbonProxy" string is also passed by the Route
        /// pair near the end.
        /// </summary>
        public static Image RibbonProxyLarge { get { return GetLargeImage("RibbonProxy"); } }
        public static Image RibbonProxyServerLarge { get { return GetLargeImage("RibbonProxyServer"); } }
        public static Image RibbonProxyServerSmall { get { return GetSmallImage("RibbonProxyServer"); } }
        public static Image RibbonProxySmall { get { return GetSmallImage("RibbonProxy"); } }
        /// <summary>
        /// The PuTTY manager pair passes "RibbonPutty", without Manager, so the string is shorter
        /// than the property name.
        /// </summary>
        public static Image RibbonPuttyManagerLarge { get { return GetLargeImage("RibbonPutty"); } }
        public static Image RibbonPuttyManagerSmall { get { return GetSmallImage("RibbonPutty"); } }
        public static Image RibbonQuickConnectLarge { get { return GetLargeImage("RibbonQuickConnect"); } }
        public static Image RibbonQuickConnectSmall { get { return GetSmallImage("RibbonQuickConnect"); } }
        public static Image RibbonRDCommanderLarge { get { return GetLargeImage("RibbonRDCommander"); } }
        public static Image RibbonRDCommanderSmall { get { return GetSmallImage("RibbonRDCommander"); } }
        public static Image RibbonRDMALarge { get { return GetLargeImage("RibbonRDMA"); } }
        public static Image RibbonRDMASmall { get { return GetSmallImage("RibbonRDMA"); } }
        /// <summary>
        /// Of the RDMO backup pairs, Execute, Info, Restore and the plain Backup pass strings that
        /// match their own names. History is the exception.
        /// </summary>
        public static Image RibbonRDMOBackupExecuteLarge { get { return GetLargeImage("RibbonRDMOBackupExecute"); } }
        public static Image RibbonRDMOBackupExecuteSmall { get { return GetSmallImage("RibbonRDMOBackupExecute"); } }
        /// <summary>
        /// RibbonRDMOBackupHistory passes "RibbonBackupHistory", with no RDMO in it. It shares
        /// whatever that string yields with any other property passing it.
        /// </summary>
        public static Image RibbonRDMOBackupHistoryLarge { get { return GetLargeImage("RibbonBackupHistory"); } }
        public static Image RibbonRDMOBackupHistorySmall { get { return GetSmallImage("RibbonBackupHistory"); } }
        public static Image RibbonRDMOBackupInfoLarge { get { return GetLargeImage("RibbonRDMOBackupInfo"); } }
        public static Image RibbonRDMOBackupInfoSmall { get { return GetSmallImage("RibbonRDMOBackupInfo"); } }
        public static Image RibbonRDMOBackupLarge { get { return GetLargeImage("RibbonRDMOBackup"); } }
        public static Image RibbonRDMOBackupRestoreLarge { get { return GetLargeImage("RibbonRDMOBackupRestore"); } }
        public static Image RibbonRDMOBackupRestoreSmall { get { return GetSmallImage("RibbonRDMOBackupRestore"); } }
        public static Image RibbonRDMOBackupSmall { get { return GetSmallImage("RibbonRDMOBackup"); } }
        public static Image RibbonRDMOLarge { get { return GetLargeImage("RibbonRDMO"); } }
        public static Image RibbonRDMOSmall { get { return GetSmallImage("RibbonRDMO"); } }
        public static Image RibbonRDPLarge { get { return GetLargeImage("RibbonRDP"); } }
        public static Image RibbonRDPSmall { get { return GetSmallImage("RibbonRDP"); } }
        public static Image RibbonReconnectLarge { get { return GetLargeImage("RibbonReconnect"); } }
        public static Image RibbonReconnectMedium { get { return GetMediumImage("RibbonReconnect"); } }
        public static Image RibbonReconnectSmall { get { return GetSmallImage("RibbonReconnect"); } }
        public static Image RibbonRecordLarge { get { return GetLargeImage("RibbonRecord"); } }
        public static Image RibbonRecordSmall { get { return GetSmallImage("RibbonRecord"); } }
        public static Image RibbonRecordStartLarge { get { return GetLargeImage("RibbonRecordStart"); } }
        public static Image RibbonRecordStartSmall { get { return GetSmallImage("RibbonRecordStart"); } }
        public static Image RibbonRecordStopLarge { get { return GetLargeImage("RibbonRecordStop"); } }
        public static Image RibbonRecordStopSmall { get { return GetSmallImage("RibbonRecordStop"); } }
        /// <summary>
        /// Of the four refactor pairs, only Parent and UnParent pass strings built from their own
        /// names. Template passes "RibbonTemplate" and Type passes "RibbonSession".
        /// </summary>
        public static Image RibbonRefactorParentLarge { get { return GetLargeImage("RibbonRefactorParent"); } }
        public static Image RibbonRefactorParentSmall { get { return GetSmallImage("RibbonRefactorParent"); } }
        public static Image RibbonRefactorTemplateLarge { get { return GetLargeImage("RibbonTemplate"); } }
        public static Image RibbonRefactorTemplateSmall { get { return GetSmallImage("RibbonTemplate"); } }
        /// <summary>
        /// Changing an entry's type reuses "RibbonSession". Nothing ties that string to the word
        /// Type, so this mapping exists only as written here.
        /// </summary>
        public static Image RibbonRefactorTypeLarge { get { return GetLargeImage("RibbonSession"); } }
        public static Image RibbonRefactorTypeSmall { get { return GetSmallImage("RibbonSession"); } }
        public static Image RibbonRefactorUnParentLarge { get { return GetLargeImage("RibbonRefactorUnParent"); } }
        public static Image RibbonRefactorUnParentSmall { get { return GetSmallImage("RibbonRefactorUnParent"); } }
        /// <summary>
        /// RefreshClean, RefreshFromAD and Refresh pass three distinct strings. None of these
        /// getters falls back to another string.
        /// </summary>
        public static Image RibbonRefreshCleanLarge { get { return GetLargeImage("RibbonRefreshClean"); } }
        public static Image RibbonRefreshCleanSmall { get { return GetSmallImage("RibbonRefreshClean"); } }
        public static Image RibbonRefreshFromADLarge { get { return GetLargeImage("RibbonRefreshFromAD"); } }
        public static Image RibbonRefreshFromADSmall { get { return GetSmallImage("RibbonRefreshFromAD"); } }
        public static Image RibbonRefreshLarge { get { return GetLargeImage("RibbonRefresh"); } }
        public static Image RibbonRefreshSmall { get { return GetSmallImage("RibbonRefresh"); } }
        public static Image RibbonRegisterVersionLarge { get { return GetLargeImage("RibbonRegisterVersion"); } }
        public static Image RibbonRegisterVersionSmall { get { return GetSmallImage("RibbonRegisterVersion"); } }
        public static Image RibbonRemoteAppManagerLarge { get { return GetLargeImage("RibbonRemoteAppManager"); } }
        public static Image RibbonRemoteAppManagerSmall { get { return GetSmallImage("RibbonRemoteAppManager"); } }
        /// <summary>
        /// The remote tool pairs from here to RemoteShare all translate their names. Event passes
        /// "RibbonEventViewer", process passes "RibbonProcess", program passes "RibbonCommandLine",
        /// registry passes "RibbonRegistry", service passes the plural "RibbonServices" and share
        /// passes "RibbonShare". Only RemoteAppManager, just above, keeps its own name as its
        /// string.
        /// </summary>
        public static Image RibbonRemoteEventLarge { get { return GetLargeImage("RibbonEventViewer"); } }
        public static Image RibbonRemoteEventSmall { get { return GetSmallImage("RibbonEventViewer"); } }
        /// <summary>
        /// The remote printer pair is the third user of "RibbonPrint", after RibbonPrinter and
        /// RibbonPrint.
        /// </summary>
        public static Image RibbonRemotePrinterLarge { get { return GetLargeImage("RibbonPrint"); } }
        public static Image RibbonRemotePrinterSmall { get { return GetSmallImage("RibbonPrint"); } }
        public static Image RibbonRemoteProcessLarge { get { return GetLargeImage("RibbonProcess"); } }
        public static Image RibbonRemoteProcessSmall { get { return GetSmallImage("RibbonProcess"); } }
        public static Image RibbonRemoteProgramLarge { get { return GetLargeImage("RibbonCommandLine"); } }
        public static Image RibbonRemoteProgramSmall { get { return GetSmallImage("RibbonCommandLine"); } }
        public static Image RibbonRemoteRegistryLarge { get { return GetLargeImage("RibbonRegistry"); } }
        public static Image RibbonRemoteRegistrySmall { get { return GetSmallImage("RibbonRegistry"); } }
        public static Image RibbonRemoteServiceLarge { get { return GetLargeImage("RibbonServices"); } }
        public static Image RibbonRemoteServiceSmall { get { return GetSmallImage("RibbonServices"); } }
        public static Image RibbonRemoteShareLarge { get { return GetLargeImage("RibbonShare"); } }
        public static Image RibbonRemoteShareSmall { get { return GetSmallImage("RibbonShare"); } }
        public static Image RibbonRenameLarge { get { return GetLargeImage("RibbonRename"); } }
        public static Image RibbonRenameMedium { get { return GetMediumImage("RibbonRename"); } }
        public static Image RibbonRenameSmall { get { return GetSmallImage("RibbonRename"); } }
        /// <summary>
        /// The snapshot pairs pass Screenshot strings with the verb moved to the end. Rename
        /// snapshot passes "RibbonScreenshotRename", and restore snapshot, further down, passes
        /// "RibbonScreenshotRestore".
        /// </summary>
        public static Image RibbonRenameSnapshotLarge { get { return GetLargeImage("RibbonScreenshotRename"); } }
        public static Image RibbonRenameSnapshotSmall { get { return GetSmallImage("RibbonScreenshotRename"); } }
        public static Image RibbonReorderLarge { get { return GetLargeImage("RibbonReorder"); } }
        public static Image RibbonReorderSmall { get { return GetSmallImage("RibbonReorder"); } }
        public static Image RibbonReportLarge { get { return GetLargeImage("RibbonReport"); } }
        public static Image RibbonReportSmall { get { return GetSmallImage("RibbonReport"); } }
        public static Image RibbonRepositoryLarge { get { return GetLargeImage("RibbonRepository"); } }
        public static Image RibbonRepositorySmall { get { return GetSmallImage("RibbonRepository"); } }
        public static Image RibbonResetLayoutLarge { get { return GetLargeImage("RibbonResetLayout"); } }
        public static Image RibbonResetLayoutSmall { get { return GetSmallImage("RibbonResetLayout"); } }
        /// <summary>
        /// Resetting a search passes "RibbonDelete". It shows the same image as any delete command
        /// that passes that string.
        /// </summary>
        public static Image RibbonResetSearchLarge { get { return GetLargeImage("RibbonDelete"); } }
        public static Image RibbonResetSearchSmall { get { return GetSmallImage("RibbonDelete"); } }
        public static Image RibbonResetServerCacheLarge { get { return GetLargeImage("RibbonResetServerCache"); } }
        public static Image RibbonResetServerCacheSmall { get { return GetSmallImage("RibbonResetServerCache"); } }
        public static Image RibbonResetTerminalLarge { get { return GetLargeImage("RibbonResetTerminal"); } }
        public static Image RibbonResetTerminalSmall { get { return GetSmallImage("RibbonResetTerminal"); } }
        /// <summary>
        /// RibbonRestart and RibbonRestartService are aliases, because all four getters pass
        /// "RibbonRestart". The pairs are interleaved, so the plain restart Small getter comes
        /// last.
        /// </summary>
        public static Image RibbonRestartLarge { get { return GetLargeImage("RibbonRestart"); } }
        public static Image RibbonRestartServiceLarge { get { return GetLargeImage("RibbonRestart"); } }
        public static Image RibbonRestartServiceSmall { get { return GetSmallImage("RibbonRestart"); } }
        public static Image RibbonRestartSmall { get { return GetSmallImage("RibbonRestart"); } }
        public static Image RibbonRestoreSnapshotLarge { get { return GetLargeImage("RibbonScreenshotRestore"); } }
        public static Image RibbonRestoreSnapshotSmall { get { return GetSmallImage("RibbonScreenshotRestore"); } }
        public static Image RibbonRevertLarge { get { return GetLargeImage("RibbonRevert"); } }
        public static Image RibbonRevertSmall { get { return GetSmallImage("RibbonRevert"); } }
        public static Image RibbonRightArrowLarge { get { return GetLargeImage("RibbonRightArrow"); } }
        public static Image RibbonRightArrowSmall { get { return GetSmallImage("RibbonRightArrow"); } }
        public static Image RibbonRolesLarge { get { return GetLargeImage("RibbonRoles"); } }
        public static Image RibbonRolesSmall { get { return GetSmallImage("RibbonRoles"); } }
        /// <summary>
        /// RibbonRoute passes "RibbonProxy", which makes it the same image per size as
        /// RibbonProxyLarge and RibbonProxySmall above.
        /// </summary>
        public static Image RibbonRouteLarge { get { return GetLargeImage("RibbonProxy"); } }
        public static Image RibbonRouteSmall { get { return GetSmallImage("RibbonProxy"); } }
        /// <summary>
        /// RoyalTS has only a Large getter; no Small or Medium property passes this string.
        /// </summary>
        public static Image RibbonRoyalTSLarge { get { return GetLargeImage("RibbonRoyalTS"); } }
        public static Image RibbonRSSLarge { get { return GetLargeImage("RibbonRSS"); } }
        public static Image RibbonRSSSmall { get { return GetSmallImage("RibbonRSS"); } }
        /// <summary>
        /// The run set passes "RibbonRun" in all three sizes, and the RibbonOpened pair passes the
        /// same string. Only the Medium size is exposed solely under the Run name.
        /// </summary>
        public static Image RibbonRunLarge { get { return GetLargeImage("RibbonRun"); } }
        public static Image RibbonRunMedium { get { return GetMediumImage("RibbonRun"); } }
        public static Image RibbonRunSmall { get { return GetSmallImage("RibbonRun"); } }
		/// <summary>
		/// S3 is the last name here and, like RoyalTS, exposes only the Large size.
		/// </summary>
		public static Image RibbonS3Large { get { return GetLargeImage("RibbonS3"); } }
    }
}
