/*
 * Exposes a fixed set of string values as static read-only fields of one class; nothing here
 * computes, branches or changes once the type is initialized. In the first block, up to the field
 * just before Accept, each member yields a value different from its own name, and each of those
 * values is also held by a self-named field further down, so several members can yield identical
 * strings. From Accept onward each field's value is the exact text of its member name, laid out
 * largely in alphabetical order. ServerRemoteManagement is the only initializer that reads another
 * field rather than a literal, which ties it to the textual order in which C# runs static field
 * initializers.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Being static, the class cannot be instantiated or subclassed, and every value is reached
    /// through the type name, as in SvgNames.About. The fields are static readonly, not const, so
    /// callers read them at run time from this type. They cannot serve as switch case labels,
    /// attribute arguments or optional-parameter defaults, which C# requires to be compile-time
    /// constants. An edited value, however, reaches other assemblies without recompiling them.
    /// </summary>
    public static class SvgNames
	{
		/// <summary>
		/// About yields "Information", the value the Information field also holds, so About ==
		/// Information is true. Both come from the same literal text, which the runtime interns, so
		/// they are even the same string object. Each field keeps its own literal, so editing this
		/// one moves About away from Information and touches no other member.
		/// </summary>
		public static readonly string About = "Information";
		/// <summary>
		/// AdvancedSettings and ApplicationTools below both yield "Tools", as does the Tools field,
		/// so three members share one value. Anything that maps a value back to a single member
		/// name, for example by reflecting over these fields, meets more than one match for
		/// "Tools".
		/// </summary>
		public static readonly string AdvancedSettings = "Tools";
		/// <summary>
		/// Holds its own copy of the "Tools" literal rather than a reference to AdvancedSettings or
		/// to the Tools field, so editing either of these two lines changes only that member and
		/// leaves the other at "Tools".
		/// </summary>
		public static readonly string ApplicationTools = "Tools";
		/// <summary>
		/// Asset yields "EntryInformation", not "Information". Its value shares only a trailing
		/// word with About's value, and string equality is exact, so Asset == About is false.
		/// </summary>
		public static readonly string Asset = "EntryInformation";
		/// <summary>
		/// Yields the value of the self-named storage field further down, not a string built from
		/// this member's own longer name, so the extra word in the name does not appear in the
		/// value.
		/// </summary>
		public static readonly string AzureBlobStorage = "AzureStorage";
		/// <summary>
		/// Yields "AddOn" with a capital O, matching the AddOn field. The AddonManager field
		/// further down uses a lowercase o, so a case-sensitive StartsWith("AddOn") is true for
		/// this value and false for "AddonManager".
		/// </summary>
		public static readonly string BrowserExtensionsSettings = "AddOn";
		/// <summary>
		/// Circle yields "Record", as do SessionRecording in this block and the Record field below:
		/// three names for one value. A test such as value == SvgNames.Circle is therefore also
		/// true for a value taken from SessionRecording.
		/// </summary>
		public static readonly string Circle = "Record";
		/// <summary>
		/// CreateNewShare yields "NewDocument". It does not share a value with RemoteShare, which
		/// yields "Share", even though both member names contain the word Share.
		/// </summary>
		public static readonly string CreateNewShare = "NewDocument";
		/// <summary>
		/// CustomVPN yields plain "VPN", the value of the VPN field. A search of the values for
		/// text starting with "Custom" finds the self-named Custom fields further down but never
		/// this member.
		/// </summary>
		public static readonly string CustomVPN = "VPN";
		/// <summary>
		/// DataEntry yields "Account", the same value as the Account field. The similarly named
		/// ConvertDataEntry further down is self-named, so DataEntry and ConvertDataEntry do not
		/// share a value.
		/// </summary>
		public static readonly string DataEntry = "Account";
		/// <summary>
		/// DeleteSnapshot, RenameSnapshot and RestoreSnapshot each yield a Screenshot-prefixed
		/// value with the action moved to the end, such as "ScreenshotDelete" here. Each equals a
		/// self-named field further down.
		/// </summary>
		public static readonly string DeleteSnapshot = "ScreenshotDelete";
		/// <summary>
		/// Device yields "Wifi", the value of the Wifi field; the word Device does not appear in
		/// the value.
		/// </summary>
		public static readonly string Device = "Wifi";
		/// <summary>
		/// EntryHistory yields plain "History", so it equals the History field but not
		/// ChangeHistory, PasswordHistory or BackupHistory, whose values carry their own prefixes.
		/// </summary>
		public static readonly string EntryHistory = "History";
		/// <summary>
		/// Events yields "EventSubscription" while RemoteEvent, further down, yields "EventViewer".
		/// Both names mention events, yet Events == RemoteEvent is false.
		/// </summary>
		public static readonly string Events = "EventSubscription";
		/// <summary>
		/// Expired yields "ExpirationNotification". The self-named Expiring field further down
		/// yields "Expiring", so Expired and Expiring hold unrelated values.
		/// </summary>
		public static readonly string Expired = "ExpirationNotification";
		public static readonly string FileExplorer = "Explorer";
		/// <summary>
		/// Forward yields "RightArrow", while Backward further down is self-named and yields
		/// "Backward". The two are not built the same way, so neither value can be derived from the
		/// other.
		/// </summary>
		public static readonly string Forward = "RightArrow";
		/// <summary>
		/// Group yields "Folder", equal to the Folder field, whereas EditGroup, ViewGroup and
		/// TemplateGroup further down are self-named. The word Group in a member name therefore
		/// says nothing reliable about its value.
		/// </summary>
		public static readonly string Group = "Folder";
		public static readonly string HomePage = "Home";
		/// <summary>
		/// IsOnline yields "CheckIsOnline", equal to the self-named CheckIsOnline field, so the two
		/// names are interchangeable wherever only the value is compared.
		/// </summary>
		public static readonly string IsOnline = "CheckIsOnline";
		/// <summary>
		/// KeepTab yields "Pin", equal to the Pin field. The self-named Unpin field yields "Unpin",
		/// so KeepTab and Unpin are distinct values.
		/// </summary>
		public static readonly string KeepTab = "Pin";
		/// <summary>
		/// MacroScriptTool yields "SessionTool" rather than any value containing Macro.
		/// TypingMacro, a few lines down, is the member in this block that yields "Macro".
		/// </summary>
		public static readonly string MacroScriptTool = "SessionTool";
		/// <summary>
		/// ManagementTools yields "Network". Despite the word Tools in its name, it equals neither
		/// AdvancedSettings, ApplicationTools nor the Tools field.
		/// </summary>
		public static readonly string ManagementTools = "Network";
		/// <summary>
		/// New yields "Add", equal to the Add field, while NewDocument, NewFolder and NewPage
		/// further down are self-named. The value "Add" does not start with this member's own name.
		/// </summary>
		public static readonly string New = "Add";
		/// <summary>
		/// Other yields "More", the value of the More field. MoreVertical is a separate self-named
		/// value, so Other == MoreVertical is false.
		/// </summary>
		public static readonly string Other = "More";
		/// <summary>
		/// PasswordManagement yields "PasswordComplexity". Among the many Password-prefixed fields
		/// further down, it matches only that one.
		/// </summary>
		public static readonly string PasswordManagement = "PasswordComplexity";
		/// <summary>
		/// Printer, RemotePrinter and the self-named Print field all yield "Print". No field in the
		/// list holds the text "Printer" itself.
		/// </summary>
		public static readonly string Printer = "Print";
		/// <summary>
		/// Program and RemoteProgram both yield "CommandLine", the same as the CommandLine field,
		/// while UninstallProgram yields "Delete". The three Program-named members therefore split
		/// into two values.
		/// </summary>
		public static readonly string Program = "CommandLine";
		public static readonly string PVM = "Vault";
		/// <summary>
		/// This member and ServerBackup further down in this block both yield "BackupHistory",
		/// equal to the BackupHistory field. The Backup field itself holds a different value,
		/// "Backup".
		/// </summary>
		public static readonly string RDMOBackupHistory = "BackupHistory";
		/// <summary>
		/// RDPGateway yields "Gateway". RDGatewayConsole and DaldevelGateway are distinct values.
		/// </summary>
		public static readonly string RDPGateway = "Gateway";
		/// <summary>
		/// RemoteEvent yields "EventViewer", equal to the EventViewer field. As with each
		/// Remote-named member in this block, the Remote prefix of the name does not appear in the
		/// value.
		/// </summary>
		public static readonly string RemoteEvent = "EventViewer";
		public static readonly string RemotePrinter = "Print";
		/// <summary>
		/// RemoteProcess yields "Process". The Processor field's value begins with the same seven
		/// letters, so StartsWith("Process") matches both, while == matches only the Process field.
		/// </summary>
		public static readonly string RemoteProcess = "Process";
		/// <summary>
		/// RemoteManagement yields "HomeManagement". ServerRemoteManagement below copies this
		/// field's value, so this declaration has to stay above it. Static field initializers run
		/// in textual order, and a field read before its initializer runs still holds null.
		/// </summary>
		public static readonly string RemoteManagement = "HomeManagement";
		public static readonly string RemoteProgram = "CommandLine";
		/// <summary>
		/// RemoteRegistry yields "Registry". RegistryBin and RegistryString further down share that
		/// prefix but are longer, separate values.
		/// </summary>
		public static readonly string RemoteRegistry = "Registry";
		/// <summary>
		/// RemoteService yields "Services", a plural value for a singular name. BackgroundServices
		/// and TerminalServices further down end with the same text but are not equal to it.
		/// </summary>
		public static readonly string RemoteService = "Services";
		/// <summary>
		/// RemoteShare yields "Share". SharedLog and SharePoint further down only start with that
		/// text, and CreateNewShare yields "NewDocument", so none of these three equals
		/// RemoteShare.
		/// </summary>
		public static readonly string RemoteShare = "Share";
		/// <summary>
		/// RenameSnapshot yields "ScreenshotRename", reordered like DeleteSnapshot. SaveSnapshot
		/// further down is instead self-named "SaveSnapshot", so it does not equal ScreenshotSave,
		/// even though a ScreenshotSave field also exists.
		/// </summary>
		public static readonly string RenameSnapshot = "ScreenshotRename";
		/// <summary>
		/// RestartService yields "Restart", StartService yields "Run" and StopService yields
		/// "Stop". The three service-named members therefore equal the Restart, Run and Stop
		/// fields, and none of their values contains Service.
		/// </summary>
		public static readonly string RestartService = "Restart";
		public static readonly string RestoreSnapshot = "ScreenshotRestore";
		/// <summary>
		/// SecurityPermissions yields "Security". The fields DatasourcePermissions and
		/// SQLPermission further down are self-named and share no value with it.
		/// </summary>
		public static readonly string SecurityPermissions = "Security";
		/// <summary>
		/// ServerBackup yields "BackupHistory", so ServerBackup == SvgNames.BackupHistory is true
		/// while ServerBackup == SvgNames.Backup is false.
		/// </summary>
		public static readonly string ServerBackup = "BackupHistory";
		/// <summary>
		/// This is the only initializer that reads another field. C# runs static field initializers
		/// top to bottom, so by this point RemoteManagement already holds "HomeManagement" and this
		/// field receives the same reference. If it were moved above RemoteManagement's
		/// declaration, it would read the default null instead. Both fields are readonly, so once
		/// set they stay equal for the life of the process.
		/// </summary>
		public static readonly string ServerRemoteManagement = RemoteManagement;
		/// <summary>
		/// SessionRecording yields "Record", so it equals Circle even though the two names share no
		/// word. RecordStart, RecordStop and RecordingOverlay further down are distinct values.
		/// </summary>
		public static readonly string SessionRecording = "Record";
		/// <summary>
		/// SessionTypeSettings yields "Root", equal to the Root field. Each Settings-named member
		/// in this block yields a different value: "Tools", "AddOn", "Root", "Toolbox" and
		/// "UserInterface".
		/// </summary>
		public static readonly string SessionTypeSettings = "Root";
		/// <summary>
		/// Start and StartService both yield "Run", the value of the Run field. StartScreen yields
		/// "Windows", and the self-named StartUp field yields "StartUp", so names starting with
		/// Start map to three different values.
		/// </summary>
		public static readonly string Start = "Run";
		/// <summary>
		/// StartScreen yields "Windows", equal to the Windows field. It does not equal WindowsRun
		/// or WindowsAdminCenter, which only start with the same text.
		/// </summary>
		public static readonly string StartScreen = "Windows";
		public static readonly string StartService = "Run";
		public static readonly string StopService = "Stop";
		/// <summary>
		/// ToolsSettings yields "Toolbox", not "Tools", so ToolsSettings and ApplicationTools
		/// differ although both names contain Tools.
		/// </summary>
		public static readonly string ToolsSettings = "Toolbox";
		/// <summary>
		/// TypingMacro yields "Macro", equal to the Macro field. ExecuteMacro and MacroManager
		/// further down are self-named, so only TypingMacro and Macro coincide.
		/// </summary>
		public static readonly string TypingMacro = "Macro";
		/// <summary>
		/// UninstallProgram yields "Delete", the same text as the Delete field, so UninstallProgram
		/// == SvgNames.Delete is true.
		/// </summary>
		public static readonly string UninstallProgram = "Delete";
		/// <summary>
		/// UserGroups yields "Roles", equal to the Roles field. UserGroupAdmin further down is a
		/// separate value, "UserGroupAdmin".
		/// </summary>
		public static readonly string UserGroups = "Roles";
		/// <summary>
		/// UserInterfaceSettings yields "UserInterface", equal to the UserInterface field. Among
		/// the Settings-named members of this block, it is the only one whose value is its own name
		/// without the suffix.
		/// </summary>
		public static readonly string UserInterfaceSettings = "UserInterface";
		/// <summary>
		/// Yields its own name with "Console" appended, matching a self-named field near the end of
		/// the list. It is the last field whose value differs from its name.
		/// </summary>
		public static readonly string VMwareVmrc = "VMwareVmrcConsole";
		/// <summary>
		/// Renaming any field from here on with a refactoring tool changes only the identifier, not
		/// the literal. The name and value then differ, and any code that matches by value keeps
		/// seeing the old text.
		/// </summary>
		public static readonly string Accept = "Accept";
		public static readonly string Access = "Access";
		/// <summary>
		/// Account is also the value DataEntry yields, but each member holds its own literal.
		/// Editing the text here changes only this field; DataEntry keeps "Account" and no longer
		/// equals it.
		/// </summary>
		public static readonly string Account = "Account";
		public static readonly string ActiveDirectoryConsole = "ActiveDirectoryConsole";
		public static readonly string Add = "Add";
		public static readonly string AddBucket = "AddBucket";
		public static readonly string AddFolder = "AddFolder";
		public static readonly string AddOn = "AddOn";
		public static readonly string AddonManager = "AddonManager";
		public static readonly string AddPassword = "AddPassword";
		public static readonly string AdministrationLog = "AdministrationLog";
		public static readonly string Administrator = "Administrator";
		public static readonly string Advanced = "Advanced";
		public static readonly string AdvancedSearch = "AdvancedSearch";
		public static readonly string Alarm = "Alarm";
		public static readonly string AltF4 = "AltF4";
		public static readonly string AmmyyAdmin = "AmmyyAdmin";
		public static readonly string Android = "Android";
		public static readonly string AnyDesk = "AnyDesk";
		public static readonly string AnyplaceControl = "AnyplaceControl";
		public static readonly string ApiKey = "ApiKey";
		public static readonly string AppBar = "AppBar";
		public static readonly string AppleKeychain = "AppleKeychain";
		public static readonly string AppleRemoteDesktop = "AppleRemoteDesktop";
		public static readonly string AppleRemoteManagement = "AppleRemoteManagement";
		public static readonly string AppleScript = "AppleScript";
		public static readonly string AppleVPN = "AppleVPN";
		public static readonly string ApplicationHubImporter = "ApplicationHubImporter";
		public static readonly string ApplicationLauncher = "ApplicationLauncher";
		public static readonly string ApplicationPassword = "ApplicationPassword";
		public static readonly string ApplicationRDM = "ApplicationRDM";
		public static readonly string ApplicationSendKey = "ApplicationSendKey";
		public static readonly string ApplicationWorkspace = "ApplicationWorkspace";
		public static readonly string AppSwitch = "AppSwitch";
		public static readonly string ArrangeCascade = "ArrangeCascade";
		public static readonly string ArrangeIcons = "ArrangeIcons";
		public static readonly string ArrangeTileHorizontal = "ArrangeTileHorizontal";
		public static readonly string ArrangeTileVertical = "ArrangeTileVertical";
		/// <summary>
		/// ArrowBack and the four Arrow...Medium fields put Arrow first, while DownArrow,
		/// LeftArrow, RightArrow and UpArrow further down put it last. The two groups hold
		/// different values; for example, ArrowLeftMedium == LeftArrow is false.
		/// </summary>
		public static readonly string ArrowBack = "ArrowBack";
		public static readonly string ArrowDownMedium = "ArrowDownMedium";
		public static readonly string ArrowLeftMedium = "ArrowLeftMedium";
		public static readonly string ArrowRightMedium = "ArrowRightMedium";
		public static readonly string ArrowUpMedium = "ArrowUpMedium";
		public static readonly string Attachment = "Attachment";
		public static readonly string ATTNetClient = "ATTNetClient";
		public static readonly string Aurora = "Aurora";
		public static readonly string AuthAnvil = "AuthAnvil";
		public static readonly string Authentification = "Authentification";
		public static readonly string Autofill = "Autofill";
		public static readonly string AutoHotKey = "AutoHotKey";
		public static readonly string AutoIT = "AutoIT";
		public static readonly string Avatar = "Avatar";
		public static readonly string Avaya = "Avaya";
		public static readonly string AWRCPro = "AWRCPro";
		public static readonly string AwsConsole = "AwsConsole";
		public static readonly string AxelViewer = "AxelViewer";
		public static readonly string Azure = "Azure";
		public static readonly string AzureConsole = "AzureConsole";
		public static readonly string AzureHostedService = "AzureHostedService";
		public static readonly string AzureInstanceRole = "AzureInstanceRole";
		public static readonly string AzureKeyVault = "AzureKeyVault";
		public static readonly string AzureMFA = "AzureMFA";
		public static readonly string AzureQueueExplorer = "AzureQueueExplorer";
		public static readonly string AzureReboot = "AzureReboot";
		public static readonly string AzureRole = "AzureRole";
		public static readonly string AzureServicePrincipal = "AzureServicePrincipal";
		public static readonly string AzureStart = "AzureStart";
		public static readonly string AzureStop = "AzureStop";
		public static readonly string AzureStorage = "AzureStorage";
		public static readonly string AzureSubscription = "AzureSubscription";
		public static readonly string AzureTableStorage = "AzureTableStorage";
		public static readonly string BackgroundServices = "BackgroundServices";
		public static readonly string Backup = "Backup";
		/// <summary>
		/// BackupHistory is the value of three members: this one, ServerBackup and the
		/// backup-history member in the top block. Changing the literal here alters only this
		/// field; the other two keep "BackupHistory".
		/// </summary>
		public static readonly string BackupHistory = "BackupHistory";
		public static readonly string BackupOff = "BackupOff";
		public static readonly string Backward = "Backward";
		public static readonly string Bank = "Bank";
		public static readonly string BarracudaNGFirewall = "BarracudaNGFirewall";
		public static readonly string BarracudaNGNetworkVPN = "BarracudaNGNetworkVPN";
		public static readonly string BeyondTrustPasswordSafe = "BeyondTrustPasswordSafe";
		public static readonly string BeyondTrustPasswordSafeConsole = "BeyondTrustPasswordSafeConsole";
		public static readonly string BeyondTrustPasswordSafeConsoleOpenDirectly = "BeyondTrustPasswordSafeConsoleOpenDirectly";
		public static readonly string BeyondTrustPasswordSafeConsoleOpenThroughProxy = "BeyondTrustPasswordSafeConsoleOpenThroughProxy";
		public static readonly string Bing = "Bing";
		public static readonly string Bios = "Bios";
		public static readonly string Bitcoin = "Bitcoin";
		public static readonly string BitviseSSHClient = "BitviseSSHClient";
		public static readonly string Bitwarden = "Bitwarden";
		public static readonly string Blog = "Blog";
		public static readonly string BlueTally = "BlueTally";
		public static readonly string Bomgar = "Bomgar";
		public static readonly string Bookmark = "Bookmark";
		/// <summary>
		/// BookmarkAdd puts Add last, like BucketAdd and CertificateAdd, while AddBucket, AddFolder
		/// and AddPassword put it first. Both orders occur, and AddBucket and BucketAdd are
		/// separate values, so "AddBucket" == "BucketAdd" is false.
		/// </summary>
		public static readonly string BookmarkAdd = "BookmarkAdd";
		public static readonly string BoxNet = "BoxNet";
		public static readonly string Boztech = "Boztech";
		public static readonly string BroadcastCommand = "BroadcastCommand";
		public static readonly string Bucket = "Bucket";
		public static readonly string BucketAdd = "BucketAdd";
		public static readonly string Calendar = "Calendar";
		public static readonly string Calls = "Calls";
		public static readonly string Cancel = "Cancel";
		public static readonly string Category = "Category";
		public static readonly string Centrify = "Centrify";
		public static readonly string Certificate = "Certificate";
		public static readonly string CertificateAdd = "CertificateAdd";
		public static readonly string CertificateDelete = "CertificateDelete";
		/// <summary>
		/// Certificate and Certificates differ only by the final s, so exact comparison keeps them
		/// apart while StartsWith("Certificate") matches both, along with CertificateAdd and
		/// CertificateDelete.
		/// </summary>
		public static readonly string Certificates = "Certificates";
		public static readonly string ChangeHistory = "ChangeHistory";
		public static readonly string ChangePassword = "ChangePassword";
		public static readonly string Charms = "Charms";
		public static readonly string Chat = "Chat";
		public static readonly string Checked = "Checked";
		public static readonly string CheckHostUptime = "CheckHostUptime";
		public static readonly string CheckIn = "CheckIn";
		/// <summary>
		/// CheckIsOnline is also the value IsOnline yields, so the two compare equal.
		/// CheckHostUptime and CheckVersion share the Check prefix but are separate values.
		/// </summary>
		public static readonly string CheckIsOnline = "CheckIsOnline";
		public static readonly string CheckOut = "CheckOut";
		public static readonly string CheckOutOverlay = "CheckOutOverlay";
		public static readonly string CheckPointEndpointSecurity = "CheckPointEndpointSecurity";
		public static readonly string CheckPointSmartConsole = "CheckPointSmartConsole";
		public static readonly string CheckPointVPN1SecureClient = "CheckPointVPN1SecureClient";
		public static readonly string CheckVersion = "CheckVersion";
		public static readonly string Chocolatey = "Chocolatey";
		public static readonly string ChromeRemoteDesktop = "ChromeRemoteDesktop";
		public static readonly string Cisco = "Cisco";
		public static readonly string CiscoAnyConnectVPN = "CiscoAnyConnectVPN";
		public static readonly string CiscoASDM = "CiscoASDM";
		public static readonly string Citrix = "Citrix";
		public static readonly string CitrixWeb = "CitrixWeb";
		/// <summary>
		/// CleanUp and the three CleanUp-prefixed fields after it all start with "CleanUp".
		/// CleanUpEntryHistory contains the text of EntryHistory's member name but not its value,
		/// which is plain "History".
		/// </summary>
		public static readonly string CleanUp = "CleanUp";
		public static readonly string CleanUpDeleteHistory = "CleanUpDeleteHistory";
		public static readonly string CleanUpEntryHistory = "CleanUpEntryHistory";
		public static readonly string CleanUpLogs = "CleanUpLogs";
		public static readonly string Client2X = "Client2X";
		public static readonly string Clipboard = "Clipboard";
		public static readonly string Close = "Close";
		/// <summary>
		/// CloseAll, CloseAllExcept, CloseNoLogoff and CloseWindow each begin with "Close".
		/// StartsWith("Close") therefore matches all five Close fields, and StartsWith("CloseAll")
		/// matches two.
		/// </summary>
		public static readonly string CloseAll = "CloseAll";
		public static readonly string CloseAllExcept = "CloseAllExcept";
		public static readonly string CloseNoLogoff = "CloseNoLogoff";
		public static readonly string CloseWindow = "CloseWindow";
		public static readonly string Cloud = "Cloud";
		public static readonly string CloudBerryRemoteAssistant = "CloudBerryRemoteAssistant";
		public static readonly string CloudCreateAccount = "CloudCreateAccount";
		public static readonly string CloudEditAccount = "CloudEditAccount";
		public static readonly string CollapseAll = "CollapseAll";
		public static readonly string Color = "Color";
		/// <summary>
		/// CommandLine is the shared value of Program and RemoteProgram. SSHCommandLine further
		/// down contains the same text but does not start with it, so only EndsWith or Contains
		/// would relate the two.
		/// </summary>
		public static readonly string CommandLine = "CommandLine";
		public static readonly string Company = "Company";
		public static readonly string Compare = "Compare";
		public static readonly string ComputerManagement = "ComputerManagement";
		public static readonly string Confluence = "Confluence";
		public static readonly string Connect = "Connect";
		public static readonly string ConnectConsole = "ConnectConsole";
		public static readonly string ConnectCustom = "ConnectCustom";
		public static readonly string ConnectEmbedded = "ConnectEmbedded";
		public static readonly string ConnectExternal = "ConnectExternal";
		public static readonly string ConnectFullscreen = "ConnectFullscreen";
		/// <summary>
		/// ConnectionString sits among the Connect fields because its text starts with "Connect".
		/// StartsWith("Connect") is therefore true for it as well as for ConnectConsole through
		/// ConnectTemplate.
		/// </summary>
		public static readonly string ConnectionString = "ConnectionString";
		public static readonly string ConnectJump = "ConnectJump";
		public static readonly string ConnectPromptCredentials = "ConnectPromptCredentials";
		public static readonly string ConnectTemplate = "ConnectTemplate";
		public static readonly string Console = "Console";
		public static readonly string ConsoleNoCredential = "ConsoleNoCredential";
		public static readonly string Contact = "Contact";
		public static readonly string ControlAltDelete = "ControlAltDelete";
		public static readonly string ControlEscape = "ControlEscape";
		public static readonly string ControlPanel = "ControlPanel";
		public static readonly string ControlUp = "ControlUp";
		public static readonly string ConvertApiKey = "ConvertApiKey";
		public static readonly string ConvertCredentials = "ConvertCredentials";
		public static readonly string ConvertDataEntry = "ConvertDataEntry";
		public static readonly string ConvertWeb = "ConvertWeb";
		/// <summary>
		/// Each Copy field holds a complete literal of its own. CopyUserNamePassword is not formed
		/// by joining CopyUserName and CopyPassword; concatenating those two gives
		/// "CopyUserNameCopyPassword", which matches no field.
		/// </summary>
		public static readonly string Copy = "Copy";
		public static readonly string CopyApiKey = "CopyApiKey";
		public static readonly string CopyConnectionString = "CopyConnectionString";
		/// <summary>
		/// CopyConnectionStringPrompt extends CopyConnectionString with a suffix, so
		/// StartsWith("CopyConnectionString") is true for both, while == separates them.
		/// </summary>
		public static readonly string CopyConnectionStringPrompt = "CopyConnectionStringPrompt";
		public static readonly string CopyDomain = "CopyDomain";
		public static readonly string CopyHost = "CopyHost";
		public static readonly string CopyName = "CopyName";
		public static readonly string CopyOTP = "CopyOTP";
		public static readonly string CopyPassword = "CopyPassword";
		public static readonly string CopyPrivateKeyData = "CopyPrivateKeyData";
		public static readonly string CopyPublicKeyData = "CopyPublicKeyData";
		public static readonly string CopySerial = "CopySerial";
		public static readonly string CopyUrl = "CopyUrl";
		public static readonly string CopyUserName = "CopyUserName";
		public static readonly string CopyUserNamePassword = "CopyUserNamePassword";
		public static readonly string CoRD = "CoRD";
		/// <summary>
		/// CreatePlaylist writes "Playlist" with a lowercase l, while PlayList and PlayListNew
		/// further down use a capital L. A case-sensitive Contains("PlayList") is therefore false
		/// for this value.
		/// </summary>
		public static readonly string CreatePlaylist = "CreatePlaylist";
		public static readonly string CredentialFolder = "CredentialFolder";
		public static readonly string Credentials = "Credentials";
		public static readonly string CreditCard = "CreditCard";
		public static readonly string Cross = "Cross";
		public static readonly string CurrentTransfer = "CurrentTransfer";
		public static readonly string Cursor = "Cursor";
		public static readonly string CustomCredential = "CustomCredential";
		public static readonly string Customer = "Customer";
		public static readonly string CustomField = "CustomField";
		/// <summary>
		/// The five CustomInstaller fields share one prefix. Only this one equals
		/// "CustomInstaller"; the InProgress, Manager, Packager and ViewSubscription variants are
		/// longer values that == keeps apart.
		/// </summary>
		public static readonly string CustomInstaller = "CustomInstaller";
		public static readonly string CustomInstallerInProgress = "CustomInstallerInProgress";
		public static readonly string CustomInstallerManager = "CustomInstallerManager";
		public static readonly string CustomInstallerPackager = "CustomInstallerPackager";
		public static readonly string CustomInstallerViewSubscription = "CustomInstallerViewSubscription";
		public static readonly string Cut = "Cut";
		public static readonly string CyberArk = "CyberArk";
		public static readonly string CyberArkAim = "CyberArkAim";
		public static readonly string CyberArkJump = "CyberArkJump";
		public static readonly string CyberArkPSM = "CyberArkPSM";
		public static readonly string Dameware = "Dameware";
		public static readonly string Dashboard = "Dashboard";
		public static readonly string Dashlane = "Dashlane";
		public static readonly string Database = "Database";
		public static readonly string Database4Net = "Database4Net";
		public static readonly string DatabaseQuery = "DatabaseQuery";
		public static readonly string DataReport = "DataReport";
		public static readonly string DataSource = "DataSource";
		public static readonly string DataSourceExport = "DataSourceExport";
		public static readonly string DataSourceImport = "DataSourceImport";
		/// <summary>
		/// DatasourcePermissions writes "Datasource" with a lowercase s, unlike DataSource,
		/// DataSourceExport, DataSourceImport and DataSourceSettings around it. A case-sensitive
		/// StartsWith("DataSource") is false for this one value.
		/// </summary>
		public static readonly string DatasourcePermissions = "DatasourcePermissions";
		public static readonly string DataSourceSettings = "DataSourceSettings";
		public static readonly string DataVault = "DataVault";
		public static readonly string DBeaver = "DBeaver";
		public static readonly string DbVisualizer = "DbVisualizer";
		public static readonly string Debug = "Debug";
		public static readonly string DefaultSettings = "DefaultSettings";
		public static readonly string Delete = "Delete";
		public static readonly string DellIDrac = "DellIDrac";
		public static readonly string Description = "Description";
		public static readonly string DeskRoll = "DeskRoll";
		public static readonly string Details = "Details";
		/// <summary>
		/// This run of fields, up to the one before Diagnostic, sits after Details rather than at
		/// its alphabetical place. Order has no effect on these values because none of their
		/// initializers reads another field.
		/// </summary>
		public static readonly string DaldevelGateway = "DaldevelGateway";
		public static readonly string DaldevelGatewayEdit = "DaldevelGatewayEdit";
		public static readonly string DaldevelGatewayInstall = "DaldevelGatewayInstall";
		public static readonly string DaldevelGatewayStart = "DaldevelGatewayStart";
		public static readonly string DaldevelGatewayStop = "DaldevelGatewayStop";
		public static readonly string DaldevelGatewayUninstall = "DaldevelGatewayUninstall";
		public static readonly string DaldevelGatewayUpdate = "DaldevelGatewayUpdate";
		public static readonly string DaldevelKnowledgeBase = "DaldevelKnowledgeBase";
		public static readonly string DaldevelRecorderEdit = "DaldevelRecorderEdit";
		public static readonly string DaldevelRecorderExplore = "DaldevelRecorderExplore";
		public static readonly string DaldevelRecorderStart = "DaldevelRecorderStart";
		public static readonly string DaldevelRecorderStop = "DaldevelRecorderStop";
		public static readonly string DaldevelSchedulerEdit = "DaldevelSchedulerEdit";
		public static readonly string DaldevelSchedulerStart = "DaldevelSchedulerStart";
		public static readonly string DaldevelSchedulerStop = "DaldevelSchedulerStop";
		public static readonly string Diagnostic = "Diagnostic";
		public static readonly string DisableSynchronizer = "DisableSynchronizer";
		public static readonly string DisableUser = "DisableUser";
		/// <summary>
		/// Disconnect and Disconnected differ only by a trailing "ed", so StartsWith("Disconnect")
		/// matches both, while == matches one.
		/// </summary>
		public static readonly string Disconnect = "Disconnect";
		public static readonly string Disconnected = "Disconnected";
		public static readonly string Disk = "Disk";
		public static readonly string Display = "Display";
		public static readonly string Dock = "Dock";
		public static readonly string Document = "Document";
		public static readonly string Documentation = "Documentation";
		public static readonly string DocumentSearch = "DocumentSearch";
		public static readonly string DocumentUpload = "DocumentUpload";
		public static readonly string DOD = "DOD";
		public static readonly string Domain = "Domain";
		public static readonly string Done = "Done";
		public static readonly string Door = "Door";
		public static readonly string Dot = "Dot";
		/// <summary>
		/// DownArrow, ArrowDownMedium, MenuArrowDown and MenuArrowDownBlue are four distinct values
		/// that combine Down and Arrow in different orders and with different extras. None of them
		/// is derived from another.
		/// </summary>
		public static readonly string DownArrow = "DownArrow";
		public static readonly string Download = "Download";
		public static readonly string DPS = "DPS";
		public static readonly string DPSCli = "DPSCli";
		public static readonly string DPSConsole = "DPSConsole";
		public static readonly string Drive = "Drive";
		public static readonly string DriverLicense = "DriverLicense";
		public static readonly string DropBox = "DropBox";
		public static readonly string Duo = "Duo";
		public static readonly string DuoPasscode = "DuoPasscode";
		public static readonly string DuoPhone = "DuoPhone";
		public static readonly string DuoPush = "DuoPush";
		public static readonly string DuoSms = "DuoSms";
		public static readonly string Duplicate = "Duplicate";
		public static readonly string DVLSRecorder = "DVLSRecorder";
		public static readonly string DVLSRecorderInstall = "DVLSRecorderInstall";
		public static readonly string DVLSRecorderUninstall = "DVLSRecorderUninstall";
		public static readonly string DVLSRecorderUpdate = "DVLSRecorderUpdate";
		public static readonly string DVLSScheduler = "DVLSScheduler";
		public static readonly string DVLSSchedulerInstall = "DVLSSchedulerInstall";
		public static readonly string DVLSSchedulerUninstall = "DVLSSchedulerUninstall";
		public static readonly string DVLSSchedulerUpdate = "DVLSSchedulerUpdate";
		public static readonly string DWL = "DWL";
		public static readonly string Edge = "Edge";
		public static readonly string Edit = "Edit";
		public static readonly string EditBatch = "EditBatch";
		/// <summary>
		/// EditGroup contains the text of Group's member name but not Group's value, which is
		/// "Folder", so EditGroup and Group share nothing under any string test.
		/// </summary>
		public static readonly string EditGroup = "EditGroup";
		public static readonly string EditTags = "EditTags";
		public static readonly string Email = "Email";
		public static readonly string Embed = "Embed";
		public static readonly string Embedded = "Embedded";
		public static readonly string Employee = "Employee";
		public static readonly string EnableSynchronizer = "EnableSynchronizer";
		public static readonly string EnableUser = "EnableUser";
		public static readonly string Encoding = "Encoding";
		public static readonly string EncryptionKey = "EncryptionKey";
		public static readonly string EnPass = "EnPass";
		/// <summary>
		/// EntryInformation is also the value Asset yields. EntryStates, EntryValidity and
		/// EntrySecurityAnalyzer share only the "Entry" prefix.
		/// </summary>
		public static readonly string EntryInformation = "EntryInformation";
		public static readonly string EntrySecurityAnalyzer = "EntrySecurityAnalyzer";
		public static readonly string EntryStates = "EntryStates";
		public static readonly string EntryValidity = "EntryValidity";
		public static readonly string EricomBlaze = "EricomBlaze";
        /// <summary>
        /// Error, Warning and Success are single-word values that no member of the top block
        /// yields. Information, by contrast, is also the value About yields.
        /// </summary>
        public static readonly string Error = "Error";
		public static readonly string EventSubscription = "EventSubscription";
		public static readonly string EventSubscriptionConsole = "EventSubscriptionConsole";
		public static readonly string EventViewer = "EventViewer";
		public static readonly string Excel = "Excel";
		public static readonly string ExecuteMacro = "ExecuteMacro";
		public static readonly string Existing = "Existing";
		public static readonly string Exit = "Exit";
		public static readonly string ExitFullscreen = "ExitFullscreen";
		public static readonly string ExitFullscreenWhiteArrows = "ExitFullscreenWhiteArrows";
		public static readonly string ExpandAll = "ExpandAll";
		/// <summary>
		/// ExpirationNotification is also Expired's value. StartsWith("Expiration") is true for
		/// this field and for ExpirationSchedule, but false for Expiring, which diverges after
		/// "Expir".
		/// </summary>
		public static readonly string ExpirationNotification = "ExpirationNotification";
		public static readonly string ExpirationSchedule = "ExpirationSchedule";
		public static readonly string Expiring = "Expiring";
		public static readonly string Explorer = "Explorer";
		/// <summary>
		/// The Export and Import families do not mirror each other's casing: ExportXls sits beside
		/// ImportXLS. Replacing "Export" with "Import" in "ExportXls" gives "ImportXls", which
		/// matches no field under ==, while the same swap turns "ExportJSON" into the existing
		/// "ImportJSON". ExportHtml, ExportMD and ExportXml have no Import counterpart at all.
		/// </summary>
		public static readonly string Export = "Export";
		public static readonly string ExportCsv = "ExportCsv";
		public static readonly string ExportHostCsv = "ExportHostCsv";
		public static readonly string ExportHtml = "ExportHtml";
		public static readonly string ExportJSON = "ExportJSON";
		public static readonly string ExportMD = "ExportMD";
		public static readonly string ExportRDP = "ExportRDP";
		public static readonly string ExportXls = "ExportXls";
		public static readonly string ExportXml = "ExportXml";
		public static readonly string ExtensionManager = "ExtensionManager";
		public static readonly string External = "External";
		public static readonly string ExtractContact = "ExtractContact";
		/// <summary>
		/// ExtractCredentials, ExtractHost and ExtractVPN end with the names of the Credentials,
		/// Host and VPN fields, but each is a complete literal; no value here is assembled from
		/// another field at run time.
		/// </summary>
		public static readonly string ExtractCredentials = "ExtractCredentials";
		public static readonly string ExtractHost = "ExtractHost";
		public static readonly string ExtractInformation = "ExtractInformation";
		public static readonly string ExtractVPN = "ExtractVPN";
		public static readonly string F5FirePassSSLVPN = "F5FirePassSSLVPN";
		public static readonly string Facebook = "Facebook";
		public static readonly string Family = "Family";
		public static readonly string FastViewer = "FastViewer";
		/// <summary>
		/// EndsWith("Overlay") picks out this field together with the other Overlay-suffixed
		/// values, such as CheckOutOverlay and ShortcutOverlay. No member of the top block yields a
		/// value with that suffix.
		/// </summary>
		public static readonly string FavoriteOverlay = "FavoriteOverlay";
		public static readonly string Favorites = "Favorites";
		public static readonly string Features = "Features";
		public static readonly string FeaturesChecked = "FeaturesChecked";
		public static readonly string FECSecureIPSec = "FECSecureIPSec";
		public static readonly string FFmpeg = "FFmpeg";
		public static readonly string Filezilla = "Filezilla";
		public static readonly string Filter = "Filter";
		public static readonly string Find = "Find";
		public static readonly string Fingerprint = "Fingerprint";
		public static readonly string Firefox = "Firefox";
		public static readonly string FixSQLLogin = "FixSQLLogin";
		public static readonly string Flag = "Flag";
		/// <summary>
		/// FlagFavorite and FolderFavorite end in "Favorite", while Favorites ends in "s", so
		/// EndsWith("Favorite") is false for Favorites and for FavoriteOverlay.
		/// </summary>
		public static readonly string FlagFavorite = "FlagFavorite";
		public static readonly string FlashFXP = "FlashFXP";
		public static readonly string Focus = "Focus";
		/// <summary>
		/// Folder is also the value Group yields. AddFolder, MoveFolder, NewFolder,
		/// CredentialFolder and SmartFolder contain it only as a suffix and are separate values.
		/// </summary>
		public static readonly string Folder = "Folder";
		public static readonly string FolderFavorite = "FolderFavorite";
		public static readonly string Font = "Font";
		public static readonly string Fonts = "Fonts";
		public static readonly string FooterPane = "FooterPane";
		public static readonly string ForceLogOff = "ForceLogOff";
		public static readonly string FortiClient = "FortiClient";
		public static readonly string Forum = "Forum";
		public static readonly string Ftp = "Ftp";
		/// <summary>
		/// Fullscreen and FullscreenWhiteArrows mirror ExitFullscreen and ExitFullscreenWhiteArrows
		/// further up. The WhiteArrows values are separate literals, not Fullscreen with text
		/// appended.
		/// </summary>
		public static readonly string Fullscreen = "Fullscreen";
		public static readonly string FullscreenWhiteArrows = "FullscreenWhiteArrows";
		public static readonly string GateProtectFirewallAdministration = "GateProtectFirewallAdministration";
		public static readonly string Gateway = "Gateway";
		public static readonly string General = "General";
		public static readonly string GeneralSettings = "GeneralSettings";
		/// <summary>
		/// EndsWith("Offline") is true for GoOffline and for SyncOffline further down, but not for
		/// GoOnline, even though GoOffline and GoOnline differ only in their last word.
		/// </summary>
		public static readonly string GoOffline = "GoOffline";
		public static readonly string GoogleAuthenticator = "GoogleAuthenticator";
		public static readonly string GoogleChrome = "GoogleChrome";
		public static readonly string GoogleCloud = "GoogleCloud";
		public static readonly string GoogleDrive = "GoogleDrive";
		public static readonly string GoOnline = "GoOnline";
		public static readonly string GoToAssist = "GoToAssist";
		public static readonly string Grab = "Grab";
		public static readonly string GrabOff = "GrabOff";
		public static readonly string GridDot = "GridDot";
		public static readonly string GroupedBar = "GroupedBar";
		public static readonly string GroupedTabPane = "GroupedTabPane";
		public static readonly string Hardware = "Hardware";
		public static readonly string HashiCorpVault = "HashiCorpVault";
		public static readonly string HeidiSQL = "HeidiSQL";
		public static readonly string Help = "Help";
		public static readonly string Hide = "Hide";
		public static readonly string History = "History";
		public static readonly string Home = "Home";
		/// <summary>
		/// HomeManagement is the value of RemoteManagement and, through it, of
		/// ServerRemoteManagement. Those two take their text from the literal in the top block, so
		/// they stay "HomeManagement" even if this field's text changes.
		/// </summary>
		public static readonly string HomeManagement = "HomeManagement";
		public static readonly string HorizontalLine = "HorizontalLine";
		public static readonly string Host = "Host";
		/// <summary>
		/// HostAvailable uses a capital A, while HostUnavailable has a lowercase a after "Un". A
		/// case-sensitive Contains("Available") is true for HostAvailable and OpenWhenAvailable,
		/// but false for HostUnavailable.
		/// </summary>
		public static readonly string HostAvailable = "HostAvailable";
		public static readonly string HostTag = "HostTag";
		public static readonly string HostUnavailable = "HostUnavailable";
		public static readonly string HotKey = "HotKey";
		public static readonly string HPILo = "HPILo";
		public static readonly string HPIntegratedLightsOut = "HPIntegratedLightsOut";
		public static readonly string HpRGS = "HpRGS";
		public static readonly string Html = "Html";
		public static readonly string Hub = "Hub";
		public static readonly string HubCli = "HubCli";
		public static readonly string HubImporter = "HubImporter";
		public static readonly string HubPersonal = "HubPersonal";
		public static readonly string Hudu = "Hudu";
		public static readonly string HyperV = "HyperV";
		public static readonly string HyperVConsole = "HyperVConsole";
		public static readonly string IBMiAccess = "IBMiAccess";
		public static readonly string IBMPersonnalCommunications = "IBMPersonnalCommunications";
		public static readonly string IBMSoftlayerVPN = "IBMSoftlayerVPN";
		public static readonly string iCloud = "iCloud";
		public static readonly string IconFingerprint = "IconFingerprint";
		public static readonly string Identity = "Identity";
		public static readonly string IE = "IE";
		public static readonly string Image = "Image";
		public static readonly string ImageManagement = "ImageManagement";
		public static readonly string ImageResizeActual = "ImageResizeActual";
		public static readonly string ImageSize = "ImageSize";
		public static readonly string Import = "Import";
		public static readonly string ImportComputer = "ImportComputer";
		public static readonly string ImportCsv = "ImportCsv";
		public static readonly string ImportHostCsv = "ImportHostCsv";
		public static readonly string ImportJSON = "ImportJSON";
		public static readonly string ImportNetworkScan = "ImportNetworkScan";
		public static readonly string ImportRDP = "ImportRDP";
		public static readonly string ImportSpiceworks = "ImportSpiceworks";
		public static readonly string ImportUsers = "ImportUsers";
		public static readonly string ImportXLS = "ImportXLS";
		/// <summary>
		/// Information is the value About yields. EndsWith("Information") matches three distinct
		/// values: this one, EntryInformation (which Asset also yields) and ExtractInformation.
		/// </summary>
		public static readonly string Information = "Information";
		public static readonly string Inherited = "Inherited";
		public static readonly string InsertLogComment = "InsertLogComment";
		public static readonly string IntelAMT = "IntelAMT";
		public static readonly string InventoryExport = "InventoryExport";
		public static readonly string InventoryImport = "InventoryImport";
		public static readonly string InventoryManagement = "InventoryManagement";
		public static readonly string InventoryReport = "InventoryReport";
		public static readonly string Invoice = "Invoice";
		public static readonly string IOS = "IOS";
		public static readonly string IperiusRemote = "IperiusRemote";
		public static readonly string ISLLight = "ISLLight";
		public static readonly string ISLLightDesk = "ISLLightDesk";
		public static readonly string ITerm = "ITerm";
		public static readonly string ITGlue = "ITGlue";
		public static readonly string ITManager = "ITManager";
		public static readonly string ITPortal = "ITPortal";
		public static readonly string JavaWebStart = "JavaWebStart";
		public static readonly string JitbitMacroRecorder = "JitbitMacroRecorder";
		public static readonly string Journal = "Journal";
		public static readonly string Jump = "Jump";
		public static readonly string JumpDesktop = "JumpDesktop";
		public static readonly string JumpOverlay = "JumpOverlay";
		public static readonly string JuniperJunosPulse = "JuniperJunosPulse";
		public static readonly string JuniperNetworkConnect = "JuniperNetworkConnect";
		public static readonly string JuniperVPN = "JuniperVPN";
		public static readonly string JuniperWSAM = "JuniperWSAM";
		public static readonly string Kaspersky = "Kaspersky";
		public static readonly string Keepass = "Keepass";
		public static readonly string Keeper = "Keeper";
		public static readonly string KeyAgentManager = "KeyAgentManager";
		public static readonly string Keyboard = "Keyboard";
		/// <summary>
		/// KeyboardArrowKeys through KeyboardWindowsMenu each start with "Keyboard". The Toolbar
		/// keyboard fields further down start with "Toolbar", so StartsWith("Keyboard") misses
		/// them.
		/// </summary>
		public static readonly string KeyboardArrowKeys = "KeyboardArrowKeys";
		public static readonly string KeyboardBackspace = "KeyboardBackspace";
		public static readonly string KeyboardRedo = "KeyboardRedo";
		public static readonly string KeyboardReturn = "KeyboardReturn";
		public static readonly string KeyboardUndo = "KeyboardUndo";
		public static readonly string KeyboardWindowsMenu = "KeyboardWindowsMenu";
		public static readonly string LastPass = "LastPass";
		public static readonly string Launcher = "Launcher";
		public static readonly string Layout = "Layout";
		public static readonly string LeftArrow = "LeftArrow";
		public static readonly string Linkedin = "Linkedin";
		public static readonly string LinkExternal = "LinkExternal";
		public static readonly string Linux = "Linux";
		public static readonly string ListSession = "ListSession";
		public static readonly string LocalLog = "LocalLog";
		public static readonly string LocalSpecific = "LocalSpecific";
		/// <summary>
		/// Unlock and UnlockUser spell "lock" with a lowercase l, so a case-sensitive
		/// Contains("Lock") is true for Lock and LockEditOverlay but false for Unlock and
		/// UnlockUser.
		/// </summary>
		public static readonly string Lock = "Lock";
		public static readonly string LockEditOverlay = "LockEditOverlay";
		/// <summary>
		/// Log is a prefix of Login, Logon and LogOff, so StartsWith("Log") matches each of them
		/// and some other fields. LocalLog, ServerLog, SessionLog and SharedLog end with it
		/// instead.
		/// </summary>
		public static readonly string Log = "Log";
		public static readonly string Login = "Login";
		public static readonly string LogMeIn = "LogMeIn";
		public static readonly string LogOff = "LogOff";
		public static readonly string Logon = "Logon";
		public static readonly string Mac = "Mac";
		/// <summary>
		/// Macro is TypingMacro's value. ExecuteMacro ends with it and MacroManager starts with it,
		/// so neither StartsWith nor EndsWith alone finds both.
		/// </summary>
		public static readonly string Macro = "Macro";
		public static readonly string MacroManager = "MacroManager";
		public static readonly string MagnifierZoomIn = "MagnifierZoomIn";
		public static readonly string MagnifierZoomOut = "MagnifierZoomOut";
		public static readonly string Mail = "Mail";
		public static readonly string ManageEntry = "ManageEntry";
		public static readonly string Map = "Map";
		public static readonly string MariaDB = "MariaDB";
		public static readonly string MatesoPasswordSafe = "MatesoPasswordSafe";
		public static readonly string Membership = "Membership";
		public static readonly string Memory = "Memory";
		public static readonly string MenuArrowDown = "MenuArrowDown";
		public static readonly string MenuArrowDownBlue = "MenuArrowDownBlue";
		public static readonly string MicrosoftAuthenticator = "MicrosoftAuthenticator";
		public static readonly string MicrosoftVPN = "MicrosoftVPN";
		public static readonly string MigrateDatabase = "MigrateDatabase";
		public static readonly string Minimize = "Minimize";
		public static readonly string MobaXterm = "MobaXterm";
		public static readonly string More = "More";
		public static readonly string MoreVertical = "MoreVertical";
		public static readonly string Motherboard = "Motherboard";
		public static readonly string Mouse = "Mouse";
		public static readonly string MoveFolder = "MoveFolder";
		public static readonly string MRemote = "MRemote";
		public static readonly string MRU = "MRU";
		public static readonly string MSTelnet = "MSTelnet";
		public static readonly string Mstsc = "Mstsc";
		public static readonly string MtPutty = "MtPutty";
		public static readonly string MultiVaultAdvancedSearch = "MultiVaultAdvancedSearch";
		public static readonly string MyAccountInfo = "MyAccountInfo";
		public static readonly string MyDataSourceInfo = "MyDataSourceInfo";
		public static readonly string MyPersonalCredentials = "MyPersonalCredentials";
		public static readonly string MyPersonalPrivateKey = "MyPersonalPrivateKey";
		public static readonly string MySQL = "MySQL";
		public static readonly string MySQLGuiL = "MySQLGuiL";
		public static readonly string MySQLWorkbench = "MySQLWorkbench";
		public static readonly string NavicatPremium = "NavicatPremium";
		public static readonly string Navigation = "Navigation";
		public static readonly string NCPSecureEntry = "NCPSecureEntry";
		public static readonly string NetopGuest = "NetopGuest";
		public static readonly string NetScaler = "NetScaler";
		public static readonly string NetStat = "NetStat";
		public static readonly string NetSupportManager = "NetSupportManager";
		public static readonly string Network = "Network";
		public static readonly string NewDocument = "NewDocument";
		public static readonly string NewFolder = "NewFolder";
		public static readonly string NewPage = "NewPage";
		/// <summary>
		/// NoConsoleNoCredential, NoCredential and ConsoleNoCredential each hold a separate
		/// literal. None is derived from another, so all three must be edited independently.
		/// </summary>
		public static readonly string NoConsoleNoCredential = "NoConsoleNoCredential";
		public static readonly string NoCredential = "NoCredential";
		public static readonly string NoEntrySelected = "NoEntrySelected";
		public static readonly string NoImage = "NoImage";
		public static readonly string NoMachine = "NoMachine";
		public static readonly string NortelVPN = "NortelVPN";
		public static readonly string Note = "Note";
		/// <summary>
		/// Notification is the suffix of ExpirationNotification, the value Expired yields.
		/// EndsWith("Notification") therefore matches Expired as well as this field.
		/// </summary>
		public static readonly string Notification = "Notification";
		public static readonly string Office = "Office";
		public static readonly string OneDrive = "OneDrive";
		public static readonly string OneNote = "OneNote";
		public static readonly string OnePassword = "OnePassword";
		/// <summary>
		/// Open is a prefix of each field from OpenHost to OpenWithoutVPN, so StartsWith("Open")
		/// also matches them, while == "Open" matches only this field.
		/// </summary>
		public static readonly string Open = "Open";
		public static readonly string OpenHost = "OpenHost";
		public static readonly string OpenIgnoreSettings = "OpenIgnoreSettings";
		public static readonly string OpenUserCredentials = "OpenUserCredentials";
		public static readonly string OpenVPN = "OpenVPN";
		public static readonly string OpenVPNConnect = "OpenVPNConnect";
		public static readonly string OpenWeb = "OpenWeb";
		public static readonly string OpenWhenAvailable = "OpenWhenAvailable";
		public static readonly string OpenWithoutVPN = "OpenWithoutVPN";
		public static readonly string Opera = "Opera";
		public static readonly string Options = "Options";
		public static readonly string OS = "OS";
		public static readonly string OTP = "OTP";
		public static readonly string Outlook = "Outlook";
		public static readonly string OutOfDate = "OutOfDate";
		public static readonly string PackDataSource = "PackDataSource";
		public static readonly string PAM = "PAM";
		public static readonly string PAMVault = "PAMVault";
		public static readonly string Passpack = "Passpack";
		public static readonly string Passport = "Passport";
		public static readonly string PassPortal = "PassPortal";
		/// <summary>
		/// PasswordAge is a prefix of PasswordAgent but not of PasswordAgo, which differs in its
		/// last letter. StartsWith("PasswordAge") is therefore true for two of these three fields.
		/// </summary>
		public static readonly string PasswordAge = "PasswordAge";
		public static readonly string PasswordAgent = "PasswordAgent";
		public static readonly string PasswordAgo = "PasswordAgo";
		public static readonly string PasswordAnalyser = "PasswordAnalyser";
		public static readonly string PasswordBox = "PasswordBox";
		public static readonly string PasswordComplexity = "PasswordComplexity";
		public static readonly string PasswordDepot = "PasswordDepot";
		public static readonly string PasswordForbidden = "PasswordForbidden";
		public static readonly string PasswordGenerator = "PasswordGenerator";
		public static readonly string PasswordHistory = "PasswordHistory";
		public static readonly string PasswordList = "PasswordList";
		public static readonly string PasswordSafe = "PasswordSafe";
		public static readonly string Passwordstate = "Passwordstate";
		public static readonly string PasswordTemplate = "PasswordTemplate";
		public static readonly string Paste = "Paste";
		public static readonly string PathDownload = "PathDownload";
		public static readonly string Pause = "Pause";
		public static readonly string PCAnywhere = "PCAnywhere";
		public static readonly string PDF = "PDF";
		public static readonly string PenguiNet = "PenguiNet";
		public static readonly string Performance = "Performance";
		public static readonly string PeripheralDevices = "PeripheralDevices";
		public static readonly string PersonalConnection = "PersonalConnection";
        public static readonly string PgAdmin3 = "PgAdmin3";
        public static readonly string Phone = "Phone";
		public static readonly string Phonebook = "Phonebook";
		/// <summary>
		/// Pin is KeepTab's value. Unpin contains "pin" only in lowercase, so a case-sensitive
		/// Contains("Pin") is false for Unpin.
		/// </summary>
		public static readonly string Pin = "Pin";
		public static readonly string Ping = "Ping";
		public static readonly string PingContinuously = "PingContinuously";
		public static readonly string PlayList = "PlayList";
		public static readonly string PlayListNew = "PlayListNew";
		public static readonly string PleasantPasswordServer = "PleasantPasswordServer";
		public static readonly string PMPro = "PMPro";
		public static readonly string PortForward = "PortForward";
		public static readonly string PortGenerator = "PortGenerator";
		public static readonly string PortScan = "PortScan";
		public static readonly string PowerPoint = "PowerPoint";
		public static readonly string PowerShell = "PowerShell";
		public static readonly string PowerShellRemote = "PowerShellRemote";
		public static readonly string PowerShellRemoteConsole = "PowerShellRemoteConsole";
		public static readonly string PowerTermPro = "PowerTermPro";
		/// <summary>
		/// Print is shared by Printer, RemotePrinter and this field. Changing its text here leaves
		/// both of those members at "Print".
		/// </summary>
		public static readonly string Print = "Print";
		public static readonly string PrivateKey = "PrivateKey";
		public static readonly string PrivateVaultRepository = "PrivateVaultRepository";
		public static readonly string PrivilegedAccount = "PrivilegedAccount";
		public static readonly string Process = "Process";
		public static readonly string Processor = "Processor";
		public static readonly string Profiler = "Profiler";
		public static readonly string Properties = "Properties";
		public static readonly string Provider = "Provider";
		public static readonly string Proxy = "Proxy";
		public static readonly string ProxyNetwork = "ProxyNetwork";
		public static readonly string ProxyServer = "ProxyServer";
		public static readonly string ProxyTunnel = "ProxyTunnel";
		public static readonly string PSExec = "PSExec";
		public static readonly string Psono = "Psono";
		public static readonly string Putty = "Putty";
		public static readonly string QuickConnect = "QuickConnect";
		public static readonly string Radius = "Radius";
		public static readonly string Radmin = "Radmin";
		public static readonly string RDCM = "RDCM";
		public static readonly string RDCommander = "RDCommander";
		public static readonly string RDGatewayConsole = "RDGatewayConsole";
		public static readonly string RDM = "RDM";
		public static readonly string RDMA = "RDMA";
		public static readonly string RDMO = "RDMO";
		public static readonly string RDMOBackup = "RDMOBackup";
		public static readonly string RDMOBackupExecute = "RDMOBackupExecute";
		public static readonly string RDMOBackupInfo = "RDMOBackupInfo";
		public static readonly string RDMOBackupRestore = "RDMOBackupRestore";
		public static readonly string RDP = "RDP";
		public static readonly string RDPTerminals = "RDPTerminals";
		public static readonly string RDTabs = "RDTabs";
		public static readonly string Reconnect = "Reconnect";
		public static readonly string ReconnectAll = "ReconnectAll";
		/// <summary>
		/// Record is also the value of Circle and SessionRecording. StartsWith("Record") matches
		/// four fields (Record, RecordingOverlay, RecordStart and RecordStop) as well as those two
		/// members.
		/// </summary>
		public static readonly string Record = "Record";
		public static readonly string RecordingOverlay = "RecordingOverlay";
		public static readonly string RecordStart = "RecordStart";
		public static readonly string RecordStop = "RecordStop";
		public static readonly string RefactorParent = "RefactorParent";
		public static readonly string RefactorUnParent = "RefactorUnParent";
		public static readonly string Refresh = "Refresh";
		public static readonly string RefreshClean = "RefreshClean";
		public static readonly string RefreshFromAD = "RefreshFromAD";
		public static readonly string RegisterVersion = "RegisterVersion";
		public static readonly string Registry = "Registry";
		public static readonly string RegistryBin = "RegistryBin";
		public static readonly string RegistryString = "RegistryString";
		public static readonly string ReleaseManager = "ReleaseManager";
		public static readonly string RemoteAppManager = "RemoteAppManager";
		public static readonly string RemoteAssistance = "RemoteAssistance";
		public static readonly string RemoteAssistant365 = "RemoteAssistant365";
		public static readonly string RemoteUtilitiesViewer = "RemoteUtilitiesViewer";
		public static readonly string Rename = "Rename";
		public static readonly string Reorder = "Reorder";
		public static readonly string Report = "Report";
		public static readonly string Repository = "Repository";
		public static readonly string RepositoryOverlay = "RepositoryOverlay";
		public static readonly string ResetLayout = "ResetLayout";
		public static readonly string ResetPassword = "ResetPassword";
		public static readonly string ResetServerCache = "ResetServerCache";
		public static readonly string ResetTerminal = "ResetTerminal";
		public static readonly string Restart = "Restart";
		public static readonly string Revert = "Revert";
		public static readonly string RightArrow = "RightArrow";
		public static readonly string RoboForm = "RoboForm";
		public static readonly string Roles = "Roles";
		public static readonly string Root = "Root";
		public static readonly string RoyalTS = "RoyalTS";
		public static readonly string RSASecurID = "RSASecurID";
		public static readonly string RSS = "RSS";
		/// <summary>
		/// Run is shared by Start, StartService and this field. RunningOverlay starts with it and
		/// WindowsRun ends with it, so only == separates them.
		/// </summary>
		public static readonly string Run = "Run";
        public static readonly string RunningOverlay = "RunningOverlay";
		public static readonly string RustDesk = "RustDesk";
		public static readonly string RVTools = "RVTools";
		public static readonly string S3 = "S3";
		public static readonly string Safari = "Safari";
		public static readonly string SafeDeposit = "SafeDeposit";
		public static readonly string SafenetMFA = "SafenetMFA";
		public static readonly string Sandboxie = "Sandboxie";
		public static readonly string SAP = "SAP";
		public static readonly string SAPGui = "SAPGui";
		public static readonly string SAPHanaStudio = "SAPHanaStudio";
		public static readonly string SAPMaxDBDatabaseStudio = "SAPMaxDBDatabaseStudio";
		public static readonly string SAPNetWeaver = "SAPNetWeaver";
		public static readonly string Save = "Save";
		public static readonly string SaveAs = "SaveAs";
		public static readonly string SaveAsTemplate = "SaveAsTemplate";
		public static readonly string SaveSnapshot = "SaveSnapshot";
		public static readonly string SCCM2012 = "SCCM2012";
		public static readonly string SCP = "SCP";
		public static readonly string ScreenConnect = "ScreenConnect";
		/// <summary>
		/// The six Screenshot-prefixed fields after this one include the three values that the
		/// snapshot members of the top block yield. No member points at ScreenshotClipboard,
		/// ScreenshotOpen or ScreenshotSave.
		/// </summary>
		public static readonly string Screenshot = "Screenshot";
		public static readonly string ScreenshotClipboard = "ScreenshotClipboard";
		public static readonly string ScreenshotDelete = "ScreenshotDelete";
		public static readonly string ScreenshotOpen = "ScreenshotOpen";
		public static readonly string ScreenshotRename = "ScreenshotRename";
		public static readonly string ScreenshotRestore = "ScreenshotRestore";
		public static readonly string ScreenshotSave = "ScreenshotSave";
		public static readonly string Search = "Search";
		public static readonly string SearchQuick = "SearchQuick";
		public static readonly string SecretServer = "SecretServer";
		public static readonly string SecureCRT = "SecureCRT";
		public static readonly string SecureFX = "SecureFX";
		public static readonly string SecureNote = "SecureNote";
		/// <summary>
		/// Security is the value SecurityPermissions yields. SecurityGroup, SecurityProvider and
		/// SecuritySettings only share its prefix.
		/// </summary>
		public static readonly string Security = "Security";
		public static readonly string SecurityGroup = "SecurityGroup";
		public static readonly string SecurityProvider = "SecurityProvider";
		public static readonly string SecuritySettings = "SecuritySettings";
		public static readonly string SelectAll = "SelectAll";
		public static readonly string SelectInvert = "SelectInvert";
		public static readonly string SelectNone = "SelectNone";
		public static readonly string SendMessage = "SendMessage";
		public static readonly string SerialPort = "SerialPort";
		public static readonly string Server = "Server";
		public static readonly string ServerLog = "ServerLog";
		/// <summary>
		/// Services is RemoteService's value. BackgroundServices and TerminalServices end with it,
		/// so EndsWith("Services") finds these three fields as well as RemoteService.
		/// </summary>
		public static readonly string Services = "Services";
		public static readonly string Session = "Session";
		public static readonly string SessionInfo = "SessionInfo";
		public static readonly string SessionLog = "SessionLog";
		/// <summary>
		/// SessionTool is MacroScriptTool's value. Session, SessionInfo and SessionLog share its
		/// prefix, so StartsWith("Session") is true for all four fields.
		/// </summary>
		public static readonly string SessionTool = "SessionTool";
		public static readonly string SFtp = "SFtp";
		public static readonly string Share = "Share";
		public static readonly string SharedLog = "SharedLog";
		public static readonly string SharePoint = "SharePoint";
		public static readonly string Shortcut = "Shortcut";
		public static readonly string ShortcutOverlay = "ShortcutOverlay";
		public static readonly string ShrewSoft = "ShrewSoft";
		public static readonly string Shutdown = "Shutdown";
		public static readonly string SimpleHelp = "SimpleHelp";
		public static readonly string Site = "Site";
		public static readonly string Skype = "Skype";
		public static readonly string SmartFolder = "SmartFolder";
		public static readonly string SmartFTP = "SmartFTP";
		public static readonly string SmartPhone = "SmartPhone";
		public static readonly string SmartResolution = "SmartResolution";
		public static readonly string SmartSizing = "SmartSizing";
		public static readonly string Sms = "Sms";
		public static readonly string Snap = "Snap";
		public static readonly string SNMP = "SNMP";
		public static readonly string SocialNumber = "SocialNumber";
		public static readonly string Software = "Software";
		public static readonly string SonicWall = "SonicWall";
		public static readonly string SonicWallNetExtender = "SonicWallNetExtender";
		public static readonly string SophosConnectClient = "SophosConnectClient";
		public static readonly string SophosVPN = "SophosVPN";
		public static readonly string Sort = "Sort";
		public static readonly string Sound = "Sound";
		public static readonly string Spiceworks = "Spiceworks";
		public static readonly string SplashID = "SplashID";
		public static readonly string Splashtop = "Splashtop";
		public static readonly string Splunk = "Splunk";
		public static readonly string Spreadsheet = "Spreadsheet";
		public static readonly string SQLite = "SQLite";
		public static readonly string SQLPermission = "SQLPermission";
		public static readonly string SQLServer = "SQLServer";
		public static readonly string SqlServerManagement = "SqlServerManagement";
		/// <summary>
		/// Ssh, SshShell, SshTerminal and SshTunnel use "Ssh", while SSHCommandLine, SSHGenerator,
		/// SSHKey and the other SSH fields use capitals. A case-sensitive StartsWith("Ssh") misses
		/// the second group.
		/// </summary>
		public static readonly string Ssh = "Ssh";
		public static readonly string SSHCommandLine = "SSHCommandLine";
		public static readonly string SSHGenerator = "SSHGenerator";
		public static readonly string SSHKey = "SSHKey";
		public static readonly string SSHManager = "SSHManager";
		public static readonly string SSHPreserveFormatting = "SSHPreserveFormatting";
		public static readonly string SSHSendBreak = "SSHSendBreak";
		public static readonly string SshShell = "SshShell";
		public static readonly string SshTerminal = "SshTerminal";
		public static readonly string SshTunnel = "SshTunnel";
		public static readonly string StartUp = "StartUp";
		public static readonly string Statistics = "Statistics";
		public static readonly string Status = "Status";
		public static readonly string StatusBar = "StatusBar";
		public static readonly string StatusEdit = "StatusEdit";
		public static readonly string StickyPassword = "StickyPassword";
		/// <summary>
		/// Stop is StopService's value. RecordStop, TVStop and several other fields end with it, so
		/// EndsWith("Stop") finds those alongside this field.
		/// </summary>
		public static readonly string Stop = "Stop";
		public static readonly string SubConnection = "SubConnection";
		public static readonly string Success = "Success";
		public static readonly string SuperMicroIPMIUtilities = "SuperMicroIPMIUtilities";
		public static readonly string SuperPutty = "SuperPutty";
		public static readonly string Supplier = "Supplier";
		public static readonly string Support = "Support";
		public static readonly string Supremo = "Supremo";
		public static readonly string SymLinkDirectory = "SymLinkDirectory";
		public static readonly string SymLinkFile = "SymLinkFile";
		public static readonly string Sync = "Sync";
		public static readonly string Synchronize = "Synchronize";
		public static readonly string SyncOffline = "SyncOffline";
		public static readonly string TabbedEntriesPane = "TabbedEntriesPane";
		public static readonly string Tags = "Tags";
		public static readonly string TaskScheduler = "TaskScheduler";
		public static readonly string Teampass = "Teampass";
		public static readonly string TeamViewer = "TeamViewer";
		public static readonly string TeamViewerConsole = "TeamViewerConsole";
		public static readonly string Telephone = "Telephone";
		public static readonly string Telnet = "Telnet";
		public static readonly string Template = "Template";
		public static readonly string TemplateDefaultType = "TemplateDefaultType";
		public static readonly string TemplateGroup = "TemplateGroup";
		public static readonly string TemporaryAccess = "TemporaryAccess";
		public static readonly string TeradiciPCOIPClient = "TeradiciPCOIPClient";
		public static readonly string TeraTermPro = "TeraTermPro";
		/// <summary>
		/// TerminalPlayback is a prefix of TerminalPlaybackTRP, so StartsWith("TerminalPlayback")
		/// matches both, while only == tells them apart.
		/// </summary>
		public static readonly string TerminalPlayback = "TerminalPlayback";
		public static readonly string TerminalPlaybackTRP = "TerminalPlaybackTRP";
		public static readonly string TerminalServices = "TerminalServices";
		public static readonly string TerminateProcess = "TerminateProcess";
		/// <summary>
		/// StartsWith("Text") matches this field and each formatting field after it, from
		/// TextAlignCenter to TextUnderline. All of them are independent literals.
		/// </summary>
		public static readonly string Text = "Text";
		public static readonly string TextAlignCenter = "TextAlignCenter";
		public static readonly string TextAlignJustify = "TextAlignJustify";
		public static readonly string TextAlignLeft = "TextAlignLeft";
		public static readonly string TextAlignRight = "TextAlignRight";
		public static readonly string TextBold = "TextBold";
		public static readonly string TextBullets = "TextBullets";
		public static readonly string TextCode = "TextCode";
		public static readonly string TextH = "TextH";
		public static readonly string TextItalic = "TextItalic";
		public static readonly string TextLink = "TextLink";
		public static readonly string TextList = "TextList";
		public static readonly string TextQuote = "TextQuote";
		public static readonly string TextSplit = "TextSplit";
		public static readonly string TextUnderline = "TextUnderline";
		public static readonly string TFTP = "TFTP";
		public static readonly string TheGreenBow = "TheGreenBow";
		public static readonly string ThemeDark = "ThemeDark";
		public static readonly string ThemeDefault = "ThemeDefault";
		public static readonly string ThemeLight = "ThemeLight";
		public static readonly string Thumbnails = "Thumbnails";
		public static readonly string Toad = "Toad";
		public static readonly string Todo = "Todo";
		/// <summary>
		/// ToolbarKeyboard, ToolbarKeyboardExtended, ToolbarKeyboardExtendedHide and
		/// ToolbarKeyboardHide are four separate literals. StartsWith("ToolbarKeyboard") is true
		/// for all four and for no other field.
		/// </summary>
		public static readonly string ToolbarAlt = "ToolbarAlt";
		public static readonly string ToolbarCtrl = "ToolbarCtrl";
		public static readonly string ToolbarEsc = "ToolbarEsc";
		public static readonly string ToolbarKeyboard = "ToolbarKeyboard";
		public static readonly string ToolbarKeyboardExtended = "ToolbarKeyboardExtended";
		public static readonly string ToolbarKeyboardExtendedHide = "ToolbarKeyboardExtendedHide";
		public static readonly string ToolbarKeyboardHide = "ToolbarKeyboardHide";
		public static readonly string ToolbarMac = "ToolbarMac";
		public static readonly string ToolbarRightClick = "ToolbarRightClick";
		public static readonly string ToolbarShift = "ToolbarShift";
		public static readonly string ToolbarTouchpad = "ToolbarTouchpad";
		public static readonly string ToolbarWin = "ToolbarWin";
		/// <summary>
		/// Toolbox is the value ToolsSettings yields. "Toolbox".StartsWith("Tools") is false
		/// because the fifth letters differ, so Toolbox and the next field never match by prefix.
		/// </summary>
		public static readonly string Toolbox = "Toolbox";
		/// <summary>
		/// Tools is the value of AdvancedSettings and ApplicationTools. Of all the members, only
		/// those two and this field compare equal to "Tools".
		/// </summary>
		public static readonly string Tools = "Tools";
		public static readonly string TopicusKeyHub = "TopicusKeyHub";
		public static readonly string TopPane = "TopPane";
		public static readonly string TraceRoute = "TraceRoute";
		public static readonly string TransferToRepository = "TransferToRepository";
		public static readonly string TranslationManager = "TranslationManager";
		public static readonly string Trash = "Trash";
		public static readonly string TrueKey = "TrueKey";
		public static readonly string Tunnelblick = "Tunnelblick";
		public static readonly string TunnelierVPN = "TunnelierVPN";
		public static readonly string TunXten = "TunXten";
		public static readonly string TV = "TV";
		public static readonly string TVPlay = "TVPlay";
		public static readonly string TVStop = "TVStop";
		public static readonly string Twilio = "Twilio";
		public static readonly string Twitter = "Twitter";
		public static readonly string TwoFactor = "TwoFactor";
		/// <summary>
		/// Undo and KeyboardUndo are separate values. KeyboardRedo exists, but no plain Redo field
		/// does.
		/// </summary>
		public static readonly string Undo = "Undo";
		public static readonly string Undock = "Undock";
		public static readonly string Unhide = "Unhide";
		public static readonly string Unlock = "Unlock";
		public static readonly string UnlockUser = "UnlockUser";
		public static readonly string Unpin = "Unpin";
		public static readonly string UpArrow = "UpArrow";
		public static readonly string Update = "Update";
		public static readonly string UpdateDocument = "UpdateDocument";
		public static readonly string Upgrade = "Upgrade";
		public static readonly string UpgradeDatabase = "UpgradeDatabase";
		public static readonly string Upload = "Upload";
		public static readonly string User = "User";
		public static readonly string UserAdmin = "UserAdmin";
		public static readonly string UserGroupAdmin = "UserGroupAdmin";
		public static readonly string UserInterface = "UserInterface";
		public static readonly string UserSpecific = "UserSpecific";
		public static readonly string Variable = "Variable";
		public static readonly string Vasco = "Vasco";
		/// <summary>
		/// Vault is the value PVM yields. Other fields, such as DataVault, end with Vault but are
		/// different values.
		/// </summary>
		public static readonly string Vault = "Vault";
		public static readonly string VBScript = "VBScript";
		public static readonly string VCard = "VCard";
		public static readonly string Veeam = "Veeam";
		public static readonly string Video = "Video";
		public static readonly string VideoCam = "VideoCam";
		/// <summary>
		/// View is a prefix of each field from ViewApplicationLog to ViewTreeIcon. Six of those,
		/// such as ViewLargeIcon and ViewTreeIcon, also end in "Icon".
		/// </summary>
		public static readonly string View = "View";
		public static readonly string ViewApplicationLog = "ViewApplicationLog";
		public static readonly string ViewAttachment = "ViewAttachment";
		public static readonly string ViewDetailsIcon = "ViewDetailsIcon";
		public static readonly string ViewGroup = "ViewGroup";
		public static readonly string ViewLargeIcon = "ViewLargeIcon";
		public static readonly string ViewListIcon = "ViewListIcon";
		public static readonly string ViewOnly = "ViewOnly";
		public static readonly string ViewOnlyDisable = "ViewOnlyDisable";
		public static readonly string ViewPassword = "ViewPassword";
		public static readonly string ViewSmallIcon = "ViewSmallIcon";
		public static readonly string ViewTileIcon = "ViewTileIcon";
		public static readonly string ViewTreeIcon = "ViewTreeIcon";
		public static readonly string VirtualBox = "VirtualBox";
		/// <summary>
		/// VirtualMachineHost and the Paused, Running, Stopped and Stuck fields share the
		/// "VirtualMachine" prefix, so StartsWith("VirtualMachine") matches all five. No member of
		/// the top block yields any of them.
		/// </summary>
		public static readonly string VirtualMachineHost = "VirtualMachineHost";
		public static readonly string VirtualMachinePaused = "VirtualMachinePaused";
		public static readonly string VirtualMachineRunning = "VirtualMachineRunning";
		public static readonly string VirtualMachineStopped = "VirtualMachineStopped";
		public static readonly string VirtualMachineStuck = "VirtualMachineStuck";
		public static readonly string VirtualPC = "VirtualPC";
		public static readonly string Viscosity = "Viscosity";
		public static readonly string Visio = "Visio";
		public static readonly string VisionApp = "VisionApp";
		public static readonly string VMRC = "VMRC";
		public static readonly string VMWare = "VMWare";
		public static readonly string VMWareInfra = "VMWareInfra";
		public static readonly string VMwareView = "VMwareView";
		public static readonly string VMwareVmrcConsole = "VMwareVmrcConsole";
		public static readonly string VMWareWorkstation = "VMWareWorkstation";
		public static readonly string VNC = "VNC";
		/// <summary>
		/// VPN is CustomVPN's value. VPNClose, VPNNo and VPNOpen start with it, and many other
		/// fields end with it, so only == isolates this value.
		/// </summary>
		public static readonly string VPN = "VPN";
		public static readonly string VPNClose = "VPNClose";
		public static readonly string VPNNo = "VPNNo";
		public static readonly string VPNOpen = "VPNOpen";
		public static readonly string WakeOnLan = "WakeOnLan";
		public static readonly string Wallet = "Wallet";
		public static readonly string Warning = "Warning";
		public static readonly string Warranty = "Warranty";
		public static readonly string Wasp = "Wasp";
		public static readonly string WatchGuardMobileVPN = "WatchGuardMobileVPN";
		public static readonly string Wayk = "Wayk";
		public static readonly string WaykDen = "WaykDen";
		public static readonly string Web = "Web";
		public static readonly string WebDav = "WebDav";
		public static readonly string WhatsNew = "WhatsNew";
		public static readonly string Whois = "Whois";
		/// <summary>
		/// Wifi is Device's value, and no other field contains "Wifi". Device and Wifi are
		/// therefore the only members equal to it.
		/// </summary>
		public static readonly string Wifi = "Wifi";
		public static readonly string Winbox = "Winbox";
		public static readonly string WindowNext = "WindowNext";
		public static readonly string WindowPrevious = "WindowPrevious";
		/// <summary>
		/// Windows is StartScreen's value. WindowsAdminCenter, WindowsCredentialManager, WindowsRun
		/// and WindowsVirtualPC start with it, while WindowNext, WindowPrevious and WindowSwitch
		/// lack the s and do not.
		/// </summary>
		public static readonly string Windows = "Windows";
		public static readonly string WindowsAdminCenter = "WindowsAdminCenter";
		public static readonly string WindowsCredentialManager = "WindowsCredentialManager";
		public static readonly string WindowsRun = "WindowsRun";
		public static readonly string WindowsVirtualPC = "WindowsVirtualPC";
		public static readonly string WindowSwitch = "WindowSwitch";
		public static readonly string WMI = "WMI";
		public static readonly string Word = "Word";
		public static readonly string WorkArea = "WorkArea";
		public static readonly string Workstation = "Workstation";
		public static readonly string X2Go = "X2Go";
		public static readonly string XenServer = "XenServer";
		public static readonly string XMail = "XMail";
		public static readonly string XManager = "XManager";
		/// <summary>
		/// XML is all capitals, while ExportXml ends in "Xml", so a case-sensitive
		/// "ExportXml".EndsWith("XML") is false.
		/// </summary>
		public static readonly string XML = "XML";
		public static readonly string Xshell = "Xshell";
		public static readonly string XWindow = "XWindow";
		public static readonly string Youtube = "Youtube";
		public static readonly string Yubikey = "Yubikey";
		public static readonly string ZocTerminal = "ZocTerminal";
		public static readonly string ZohoVault = "ZohoVault";
		/// <summary>
		/// ZoomFitFull and ZoomFitWidth end the list. A field added here or anywhere else leaves
		/// existing values unchanged, unless its initializer reads another field; in that case it
		/// must follow that field, as ServerRemoteManagement follows RemoteManagement.
		/// </summary>
		public static readonly string ZoomFitFull = "ZoomFitFull";
		public static readonly string ZoomFitWidth = "ZoomFitWidth";
	}
}
