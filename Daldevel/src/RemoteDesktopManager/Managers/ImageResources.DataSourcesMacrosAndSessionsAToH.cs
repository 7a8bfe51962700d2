/*
 * Exposes icon images for dashboard actions, data sources, macro scripts and session types as
 * static read-only properties of the partial ImageResources class. Most keys get a Large property
 * that passes a string key to GetLargeImage and a Small property that passes the same key to
 * GetSmallImage. Every property is expression-bodied, so each read calls the loader again with a
 * fixed literal, and this part of the class keeps no state of its own. Callers bind to the
 * property name at compile time, while the literal alone decides which image comes back. Some
 * properties share a key with another property or use a key that differs from their own name.
 */
using Daldevel.Drawing;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public static partial class ImageResources
	{

		/// <summary>
		/// Each pair follows this pattern: one literal key is handed to GetLargeImage for the Large
		/// property and to GetSmallImage for the Small property. Adding an icon means adding both
		/// properties with the same string, because a typo in only one of them makes the two sizes
		/// look up different images. Whether two reads return the same Image object depends on the
		/// loaders, not on these properties.
		/// </summary>
		public static Image DashboardVMWareLarge => GetLargeImage("DashboardVMWare");

		public static Image DashboardVMWareSmall => GetSmallImage("DashboardVMWare");

		/// <summary>
		/// The VmrcConsole properties pass "DashboardVMWare", the same key as the plain VMWare pair
		/// above. Both produce whatever that key resolves to. A distinct console icon needs a new
		/// literal here and in the Small property below, and renaming the property alone changes
		/// nothing that is loaded.
		/// </summary>
		public static Image DashboardVMWareVmrcConsoleLarge => GetLargeImage("DashboardVMWare");

		/// <summary>
		/// Shares the "DashboardVMWare" key with DashboardVMWareSmall, so the two small icons stay
		/// identical as long as both literals match.
		/// </summary>
		public static Image DashboardVMWareVmrcConsoleSmall => GetSmallImage("DashboardVMWare");

		public static Image DashboardVNCLarge => GetLargeImage("DashboardVNC");

		public static Image DashboardVNCSmall => GetSmallImage("DashboardVNC");

		public static Image DashboardVPNCloseLarge => GetLargeImage("DashboardVPNClose");

		public static Image DashboardVPNCloseSmall => GetSmallImage("DashboardVPNClose");

		/// <summary>
		/// The large and small "DashboardVPN" properties are split apart by the No and Open
		/// variants. Declaration order has no effect on lookup, so all this pair needs is matching
		/// keys.
		/// </summary>
		public static Image DashboardVPNLarge => GetLargeImage("DashboardVPN");

		public static Image DashboardVPNNoLarge => GetLargeImage("DashboardVPNNo");

		public static Image DashboardVPNNoSmall => GetSmallImage("DashboardVPNNo");

		public static Image DashboardVPNOpenLarge => GetLargeImage("DashboardVPNOpen");

		public static Image DashboardVPNOpenSmall => GetSmallImage("DashboardVPNOpen");

		/// <summary>
		/// Completes the "DashboardVPN" pair started before the No and Open entries and uses the
		/// same literal as DashboardVPNLarge.
		/// </summary>
		public static Image DashboardVPNSmall => GetSmallImage("DashboardVPN");

		public static Image DashboardWakeOnLanLarge => GetLargeImage("DashboardWakeOnLan");

		public static Image DashboardWakeOnLanSmall => GetSmallImage("DashboardWakeOnLan");

		public static Image DashboardWebDavLarge => GetLargeImage("DashboardWebDav");

		public static Image DashboardWebDavSmall => GetSmallImage("DashboardWebDav");

		public static Image DashboardWebLarge => GetLargeImage("DashboardWeb");

		public static Image DashboardWebSmall => GetSmallImage("DashboardWeb");

		public static Image DashboardWhatsNewLarge => GetLargeImage("DashboardWhatsNew");

		public static Image DashboardWhatsNewSmall => GetSmallImage("DashboardWhatsNew");

		public static Image DashboardWindowNextLarge => GetLargeImage("DashboardWindowNext");

		public static Image DashboardWindowNextSmall => GetSmallImage("DashboardWindowNext");

		public static Image DashboardWindowPreviousLarge => GetLargeImage("DashboardWindowPrevious");

		public static Image DashboardWindowPreviousSmall => GetSmallImage("DashboardWindowPrevious");

		public static Image DashboardWindowsCredentialManagerLarge => GetLargeImage("DashboardWindowsCredentialManager");

		public static Image DashboardWindowsCredentialManagerSmall => GetSmallImage("DashboardWindowsCredentialManager");

		/// <summary>
		/// Only a large property is declared for "DashboardWindows" among these members. A caller
		/// wanting the small size has no property here to read it through.
		/// </summary>
		public static Image DashboardWindowsLarge => GetLargeImage("DashboardWindows");

		public static Image DashboardWindowSwitchLarge => GetLargeImage("DashboardWindowSwitch");

		public static Image DashboardWindowSwitchSmall => GetSmallImage("DashboardWindowSwitch");

		public static Image DashboardWorkAreaLarge => GetLargeImage("DashboardWorkArea");

		public static Image DashboardWorkAreaSmall => GetSmallImage("DashboardWorkArea");

		public static Image DashboardXenServerLarge => GetLargeImage("DashboardXenServer");

		public static Image DashboardXenServerSmall => GetSmallImage("DashboardXenServer");

		/// <summary>
		/// The property is spelled Xml but the key is "DashboardXML". The literal is passed exactly
		/// as written, so callers use the mixed-case name while the loader receives the upper-case
		/// key.
		/// </summary>
		public static Image DashboardXmlLarge => GetLargeImage("DashboardXML");

		public static Image DashboardXmlSmall => GetSmallImage("DashboardXML");

		public static Image DashboardYoutubeLarge => GetLargeImage("DashboardYoutube");

		public static Image DashboardYoutubeSmall => GetSmallImage("DashboardYoutube");

		public static Image DashboardYubikeyLarge => GetLargeImage("DashboardYubikey");

		public static Image DashboardYubikeySmall => GetSmallImage("DashboardYubikey");

		public static Image DashboardZohoVaultLarge => GetLargeImage("DashboardZohoVault");

		public static Image DashboardZohoVaultSmall => GetSmallImage("DashboardZohoVault");

		public static Image DashboardZoomFitFullLarge => GetLargeImage("DashboardZoomFitFull");

		public static Image DashboardZoomFitFullSmall => GetSmallImage("DashboardZoomFitFull");

		public static Image DashboardZoomFitWidthLarge => GetLargeImage("DashboardZoomFitWidth");

		public static Image DashboardZoomFitWidthSmall => GetSmallImage("DashboardZoomFitWidth");

		/// <summary>
		/// The data-source pairs start here and follow the same Large/Small pattern. Each key is
		/// the prefix "DataSource" joined to the source name.
		/// </summary>
		public static Image DataSourceAzureLarge => GetLargeImage("DataSourceAzure");

		public static Image DataSourceAzureSmall => GetSmallImage("DataSourceAzure");

		public static Image DataSourceHubLarge => GetLargeImage("DataSourceHub");

		public static Image DataSourceHubSmall => GetSmallImage("DataSourceHub");

		public static Image DataSourceHubPersonalLarge => GetLargeImage("DataSourceHubPersonal");

		public static Image DataSourceHubPersonalSmall => GetSmallImage("DataSourceHubPersonal");

		/// <summary>
		/// The DOD and DPS pairs follow the Hub entries rather than sitting in strict alphabetical
		/// order. Order is irrelevant to the loaders, so entries can be added anywhere in the
		/// class.
		/// </summary>
		public static Image DataSourceDODLarge => GetLargeImage("DataSourceDOD");

		public static Image DataSourceDODSmall => GetSmallImage("DataSourceDOD");

		public static Image DataSourceDPSLarge => GetLargeImage("DataSourceDPS");

		public static Image DataSourceDPSSmall => GetSmallImage("DataSourceDPS");

		public static Image DataSourceDropBoxLarge => GetLargeImage("DataSourceDropBox");

		public static Image DataSourceDropBoxSmall => GetSmallImage("DataSourceDropBox");

		public static Image DataSourceFtpLarge => GetLargeImage("DataSourceFtp");

		public static Image DataSourceFtpSmall => GetSmallImage("DataSourceFtp");

		public static Image DataSourceGoogleDriveLarge => GetLargeImage("DataSourceGoogleDrive");

		public static Image DataSourceGoogleDriveSmall => GetSmallImage("DataSourceGoogleDrive");

		public static Image DataSourceMariaDBLarge => GetLargeImage("DataSourceMariaDB");

		public static Image DataSourceMariaDBSmall => GetSmallImage("DataSourceMariaDB");

		public static Image DataSourceMySQLLarge => GetLargeImage("DataSourceMySQL");

		public static Image DataSourceMySQLSmall => GetSmallImage("DataSourceMySQL");

		public static Image DataSourceRDMOLarge => GetLargeImage("DataSourceRDMO");

		public static Image DataSourceRDMOSmall => GetSmallImage("DataSourceRDMO");

		/// <summary>
		/// For "DataSourceS3", as for every key, the literal is the only link to the stored image.
		/// Renaming the resource without editing this string leaves these properties pointing at
		/// the old key.
		/// </summary>
		public static Image DataSourceS3Large => GetLargeImage("DataSourceS3");

		public static Image DataSourceS3Small => GetSmallImage("DataSourceS3");

		public static Image DataSourceSFtpLarge => GetLargeImage("DataSourceSFtp");

		public static Image DataSourceSFtpSmall => GetSmallImage("DataSourceSFtp");

		public static Image DataSourceSQLiteLarge => GetLargeImage("DataSourceSQLite");

		public static Image DataSourceSQLiteSmall => GetSmallImage("DataSourceSQLite");

		public static Image DataSourceSQLServerLarge => GetLargeImage("DataSourceSQLServer");

		public static Image DataSourceSQLServerSmall => GetSmallImage("DataSourceSQLServer");

		public static Image DataSourceWebDavLarge => GetLargeImage("DataSourceWebDav");

		public static Image DataSourceWebDavSmall => GetSmallImage("DataSourceWebDav");

		public static Image DataSourceWebLarge => GetLargeImage("DataSourceWeb");

		public static Image DataSourceWebSmall => GetSmallImage("DataSourceWeb");

		public static Image DataSourceXMLLarge => GetLargeImage("DataSourceXML");

		public static Image DataSourceXMLSmall => GetSmallImage("DataSourceXML");

		/// <summary>
		/// This pair uses the "DaldevelGateway" key without the "DataSource" prefix even though it
		/// sits among the data-source properties. Keys are not derived from where a property sits,
		/// only from the literal it passes.
		/// </summary>
		public static Image DaldevelGatewayLarge => GetLargeImage("DaldevelGateway");

		public static Image DaldevelGatewaySmall => GetSmallImage("DaldevelGateway");

		/// <summary>
		/// The macro-script pairs start here. Each key is "MacroScript" plus the script kind,
		/// except where a property below passes a different literal.
		/// </summary>
		public static Image MacroScriptAppleScriptLarge => GetLargeImage("MacroScriptAppleScript");

		public static Image MacroScriptAppleScriptSmall => GetSmallImage("MacroScriptAppleScript");

		public static Image MacroScriptAutoHotKeyLarge => GetLargeImage("MacroScriptAutoHotKey");

		public static Image MacroScriptAutoHotKeySmall => GetSmallImage("MacroScriptAutoHotKey");

		public static Image MacroScriptAutoITLarge => GetLargeImage("MacroScriptAutoIT");

		public static Image MacroScriptAutoITSmall => GetSmallImage("MacroScriptAutoIT");

		public static Image MacroScriptCommandLineLarge => GetLargeImage("MacroScriptCommandLine");

		public static Image MacroScriptCommandLineSmall => GetSmallImage("MacroScriptCommandLine");

		public static Image MacroScriptDatabaseQueryLarge => GetLargeImage("MacroScriptDatabaseQuery");

		public static Image MacroScriptDatabaseQuerySmall => GetSmallImage("MacroScriptDatabaseQuery");

		public static Image MacroScriptHotKeyLarge => GetLargeImage("MacroScriptHotKey");

		public static Image MacroScriptHotKeySmall => GetSmallImage("MacroScriptHotKey");

		public static Image MacroScriptJitbitMacroRecorderLarge => GetLargeImage("MacroScriptJitbitMacroRecorder");

		public static Image MacroScriptJitbitMacroRecorderSmall => GetSmallImage("MacroScriptJitbitMacroRecorder");

		/// <summary>
		/// PowerShellLocal passes "MacroScriptPowerShell" with no "Local" suffix, while
		/// PowerShellRemote passes its own "MacroScriptPowerShellRemote" key. The local and remote
		/// icons therefore stay separate images, and the local one is the plain PowerShell key.
		/// </summary>
		public static Image MacroScriptPowerShellLocalLarge => GetLargeImage("MacroScriptPowerShell");

		public static Image MacroScriptPowerShellLocalSmall => GetSmallImage("MacroScriptPowerShell");

		/// <summary>
		/// The remote variant has its own key, so changing its image does not affect the local
		/// PowerShell properties above.
		/// </summary>
		public static Image MacroScriptPowerShellRemoteLarge => GetLargeImage("MacroScriptPowerShellRemote");

		public static Image MacroScriptPowerShellRemoteSmall => GetSmallImage("MacroScriptPowerShellRemote");

		public static Image MacroScriptPSExecLarge => GetLargeImage("MacroScriptPSExec");

		public static Image MacroScriptPSExecSmall => GetSmallImage("MacroScriptPSExec");

		/// <summary>
		/// ReportTool maps to the shorter key "MacroScriptReport". A search for the property name
		/// will not find the image key.
		/// </summary>
		public static Image MacroScriptReportToolLarge => GetLargeImage("MacroScriptReport");

		public static Image MacroScriptReportToolSmall => GetSmallImage("MacroScriptReport");

		/// <summary>
		/// SessionTool keeps its name in the key as "MacroScriptSessionTool", unlike the ReportTool
		/// and TypingMacro pairs around it.
		/// </summary>
		public static Image MacroScriptSessionToolLarge => GetLargeImage("MacroScriptSessionTool");

		public static Image MacroScriptSessionToolSmall => GetSmallImage("MacroScriptSessionTool");

		public static Image MacroScriptSSHCommandLineLarge => GetLargeImage("MacroScriptSSHCommandLine");

		public static Image MacroScriptSSHCommandLineSmall => GetSmallImage("MacroScriptSSHCommandLine");

		public static Image MacroScriptTemplateLarge => GetLargeImage("MacroScriptTemplate");

		public static Image MacroScriptTemplateSmall => GetSmallImage("MacroScriptTemplate");

		/// <summary>
		/// TypingMacro passes "MacroScriptMacro". The image key does not contain the word Typing,
		/// so the property name and the resource name differ.
		/// </summary>
		public static Image MacroScriptTypingMacroLarge => GetLargeImage("MacroScriptMacro");

		public static Image MacroScriptTypingMacroSmall => GetSmallImage("MacroScriptMacro");

		public static Image MacroScriptVBScriptLarge => GetLargeImage("MacroScriptVBScript");

		public static Image MacroScriptVBScriptSmall => GetSmallImage("MacroScriptVBScript");

		public static Image MacroScriptWaspLarge => GetLargeImage("MacroScriptWasp");

		public static Image MacroScriptWaspSmall => GetSmallImage("MacroScriptWasp");

		public static Image MacroScriptWindowsRunLarge => GetLargeImage("MacroScriptWindowsRun");

		public static Image MacroScriptWindowsRunSmall => GetSmallImage("MacroScriptWindowsRun");

		public static Image MacroScriptWMILarge => GetLargeImage("MacroScriptWMI");

		public static Image MacroScriptWMISmall => GetSmallImage("MacroScriptWMI");

		/// <summary>
		/// The session-type pairs start here. Each key is "Session" plus the tool or protocol name,
		/// with a few renamed entries noted below.
		/// </summary>
		public static Image SessionAmmyyAdminLarge => GetLargeImage("SessionAmmyyAdmin");

		public static Image SessionAmmyyAdminSmall => GetSmallImage("SessionAmmyyAdmin");

		public static Image SessionAnyDeskLarge => GetLargeImage("SessionAnyDesk");

		public static Image SessionAnyDeskSmall => GetSmallImage("SessionAnyDesk");

		public static Image SessionAppleRemoteDesktopLarge => GetLargeImage("SessionAppleRemoteDesktop");

		public static Image SessionAppleRemoteDesktopSmall => GetSmallImage("SessionAppleRemoteDesktop");

		public static Image SessionAwsConsoleLarge => GetLargeImage("SessionAwsConsole");

		public static Image SessionAwsConsoleSmall => GetSmallImage("SessionAwsConsole");

		public static Image SessionAzureConsoleLarge => GetLargeImage("SessionAzureConsole");

		public static Image SessionAzureConsoleSmall => GetSmallImage("SessionAzureConsole");

		public static Image SessionAzureQueueExplorerLarge => GetLargeImage("SessionAzureQueueExplorer");

		public static Image SessionAzureQueueExplorerSmall => GetSmallImage("SessionAzureQueueExplorer");

		public static Image SessionAzureStorageLarge => GetLargeImage("SessionAzureStorage");

		public static Image SessionAzureStorageSmall => GetSmallImage("SessionAzureStorage");

		public static Image SessionAzureTableStorageLarge => GetLargeImage("SessionAzureTableStorage");

		public static Image SessionAzureTableStorageSmall => GetSmallImage("SessionAzureTableStorage");

		/// <summary>
		/// This session key and the dashboard key a few entries down differ only in their "Session"
		/// or "Dashboard" prefix. They are separate lookups and can resolve to different images.
		/// </summary>
		public static Image SessionBeyondTrustPasswordSafeConsoleLarge => GetLargeImage("SessionBeyondTrustPasswordSafeConsole");

		public static Image SessionBeyondTrustPasswordSafeConsoleSmall => GetSmallImage("SessionBeyondTrustPasswordSafeConsole");

		public static Image SessionCyberArkPSMLarge => GetLargeImage("SessionCyberArkPSM");

		public static Image SessionCyberArkPSMSmall => GetSmallImage("SessionCyberArkPSM");

		public static Image SessionCyberArkJumpLarge => GetLargeImage("SessionCyberArkJump");

		public static Image SessionCyberArkJumpSmall => GetSmallImage("SessionCyberArkJump");

		/// <summary>
		/// A dashboard pair declared among the session properties. Its position has no effect, and
		/// it shares no key with the session BeyondTrust properties around it.
		/// </summary>
		public static Image DashboardBeyondTrustPasswordSafeConsoleLarge => GetLargeImage("DashboardBeyondTrustPasswordSafeConsole");

		public static Image DashboardBeyondTrustPasswordSafeConsoleSmall => GetSmallImage("DashboardBeyondTrustPasswordSafeConsole");

		public static Image SessionBeyondTrustPasswordSafeLarge => GetLargeImage("SessionBeyondTrustPasswordSafe");

		public static Image SessionBeyondTrustPasswordSafeSmall => GetSmallImage("SessionBeyondTrustPasswordSafe");

		public static Image SessionBoxNetLarge => GetLargeImage("SessionBoxNet");

		public static Image SessionBoxNetSmall => GetSmallImage("SessionBoxNet");

		public static Image SessionChromeRemoteDesktopLarge => GetLargeImage("SessionChromeRemoteDesktop");

		public static Image SessionChromeRemoteDesktopSmall => GetSmallImage("SessionChromeRemoteDesktop");

		public static Image SessionCitrixLarge => GetLargeImage("SessionCitrix");

		public static Image SessionCitrixSmall => GetSmallImage("SessionCitrix");

		public static Image SessionCitrixWebLarge => GetLargeImage("SessionCitrixWeb");

		public static Image SessionCitrixWebSmall => GetSmallImage("SessionCitrixWeb");

		public static Image SessionCloudBerryRemoteAssistantLarge => GetLargeImage("SessionCloudBerryRemoteAssistant");

		public static Image SessionCloudBerryRemoteAssistantSmall => GetSmallImage("SessionCloudBerryRemoteAssistant");

		public static Image SessionCommandLineLarge => GetLargeImage("SessionCommandLine");

		public static Image SessionCommandLineSmall => GetSmallImage("SessionCommandLine");

		public static Image SessionControlUpLarge => GetLargeImage("SessionControlUp");

		public static Image SessionControlUpSmall => GetSmallImage("SessionControlUp");

		/// <summary>
		/// Only a large property is declared for "SessionCreateNewShare" among these members.
		/// Reading a small version of this icon needs another property.
		/// </summary>
		public static Image SessionCreateNewShareLarge => GetLargeImage("SessionCreateNewShare");

		public static Image SessionDamewareLarge => GetLargeImage("SessionDameware");

		public static Image SessionDamewareSmall => GetSmallImage("SessionDameware");

		public static Image SessionDatabaseLarge => GetLargeImage("SessionDatabase");

		public static Image SessionDatabaseSmall => GetSmallImage("SessionDatabase");

		public static Image SessionDataReportLarge => GetLargeImage("SessionDataReport");

		public static Image SessionDataReportSmall => GetSmallImage("SessionDataReport");

		public static Image SessionDataSourceLarge => GetLargeImage("SessionDataSource");

		public static Image SessionDataSourceSmall => GetSmallImage("SessionDataSource");

		public static Image SessionDellIDracLarge => GetLargeImage("SessionDellIDrac");

		public static Image SessionDellIDracSmall => GetSmallImage("SessionDellIDrac");

		public static Image SessionDeskRollLarge => GetLargeImage("SessionDeskRoll");

		public static Image SessionDeskRollSmall => GetSmallImage("SessionDeskRoll");

		/// <summary>
		/// The DropBoxExplorer properties pass "SessionDropBox". The "Explorer" part appears only
		/// in the property names, not in the key the loader receives.
		/// </summary>
		public static Image SessionDropBoxExplorerLarge => GetLargeImage("SessionDropBox");

		public static Image SessionDropBoxExplorerSmall => GetSmallImage("SessionDropBox");

		public static Image SessionEdgeLarge => GetLargeImage("SessionEdge");

		public static Image SessionEdgeSmall => GetSmallImage("SessionEdge");

		public static Image SessionExplorerLarge => GetLargeImage("SessionExplorer");

		public static Image SessionExplorerSmall => GetSmallImage("SessionExplorer");

		public static Image SessionFirefoxLarge => GetLargeImage("SessionFirefox");

		public static Image SessionFirefoxSmall => GetSmallImage("SessionFirefox");

		public static Image SessionFtpLarge => GetLargeImage("SessionFtp");

		public static Image SessionFtpSmall => GetSmallImage("SessionFtp");

		public static Image SessionGatewayLarge => GetLargeImage("SessionGateway");

		public static Image SessionGatewaySmall => GetSmallImage("SessionGateway");

		public static Image SessionGoogleChromeLarge => GetLargeImage("SessionGoogleChrome");

		public static Image SessionGoogleChromeSmall => GetSmallImage("SessionGoogleChrome");

		public static Image SessionGoogleCloudLarge => GetLargeImage("SessionGoogleCloud");

		public static Image SessionGoogleCloudSmall => GetSmallImage("SessionGoogleCloud");

		public static Image SessionGoogleDriveLarge => GetLargeImage("SessionGoogleDrive");

		public static Image SessionGoogleDriveSmall => GetSmallImage("SessionGoogleDrive");

		public static Image SessionGoToAssistLarge => GetLargeImage("SessionGoToAssist");

		public static Image SessionGoToAssistSmall => GetSmallImage("SessionGoToAssist");

		/// <summary>
		/// The large and small "SessionHost" properties are separated by the SessionHostSessionTool
		/// pair. Order does not matter, so the two only need identical literals.
		/// </summary>
		public static Image SessionHostLarge => GetLargeImage("SessionHost");

		/// <summary>
		/// SessionHostSessionTool passes "SessionSession", a key that shares no wording with the
		/// property name. Anyone renaming or replacing this icon must edit this literal and the
		/// matching Small one below.
		/// </summary>
		public static Image SessionHostSessionToolLarge => GetLargeImage("SessionSession");

		public static Image SessionHostSessionToolSmall => GetSmallImage("SessionSession");

		/// <summary>
		/// Completes the "SessionHost" pair begun before the SessionHostSessionTool entries.
		/// </summary>
		public static Image SessionHostSmall => GetSmallImage("SessionHost");

		/// <summary>
		/// The property spells HPILO in capitals, while the key is passed as "SessionHPILo".
		/// Whatever match the loaders perform is made against that exact mixed-case string.
		/// </summary>
		public static Image SessionHPILOLarge => GetLargeImage("SessionHPILo");

		public static Image SessionHPILOSmall => GetSmallImage("SessionHPILo");

		/// <summary>
		/// The last pair here follows the common pattern, with "SessionHyperVConsole" passed
		/// unchanged to both loaders. Further session icons would continue with the same
		/// two-property shape.
		/// </summary>
		public static Image SessionHyperVConsoleLarge => GetLargeImage("SessionHyperVConsole");

		public static Image SessionHyperVConsoleSmall => GetSmallImage("SessionHyperVConsole");
	}
}
