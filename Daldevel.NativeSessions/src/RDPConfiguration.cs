/*
 * Holds every setting for one RDP connection as a plain mutable property bag: target and
 * credentials, display sizing, device redirection, shell and startup programs, visual performance
 * options, gateway details and Hyper-V fields. The class has no constructor logic, validation or
 * defaults of its own. Any property left unset keeps its C# default: null for strings and arrays,
 * zero for numbers and enums, and false for flags.
 */
using Daldevel.RemoteDesktopManager;

namespace Daldevel.NativeSessions
{
    public class RDPConfiguration
    {
        public string Host { get; set; }

        /// <summary>
        /// Stored as an int with no range check, so 0 (the default), negatives, or values above
        /// 65535 pass unchanged to whatever reads this object.
        /// </summary>
        public int Port { get; set; }

        public string Username { get; set; }

        public string Domain { get; set; }

        public string Password { get; set; }

        public string AuthenticationPackageList { get; set; }

        public int CodecLevel { get; set; }

        public int ScreenColor { get; set; }

        public bool UseNLA { get; set; }

        public bool UseTLS { get; set; }

        public bool UseRDP { get; set; }

        public bool PromptCredentialOnce { get; set; }

        public RDPScreenSizingMode ScreenSizingMode { get; set; }

        public ScreenSize ScreenSize { get; set; }

        /// <summary>
        /// Height and Width are separate ints kept beside ScreenSize and ScreenSizingMode. Nothing
        /// here reconciles them, so the consumer decides which one applies.
        /// </summary>
        public int Height { get; set; }

        public int Width { get; set; }

        public string SSPIModule { get; set; }

        public bool SmartSizing { get; set; }

        public bool AlwaysPromptCredential { get; set; }

        public bool UseConsoleMode { get; set; }

        public bool UseRestrictAdminMode { get; set; }

        public bool RedirectAudioCapture { get; set; }

        public int RedirectAudio { get; set; }

        public string PreConnectionBlob { get; set; }

        public bool RedirectPrinters { get; set; }

        public bool RedirectSerialPorts { get; set; }

        public bool RedirectHardDrives { get; set; }

        public bool RedirectAllDrives { get; set; }

        public bool RedirectHomeFolder { get; set; }

        public bool RedirectSpecificFolders { get; set; }

        /// <summary>
        /// Null until assigned. RedirectHardDrives, RedirectAllDrives and RedirectSpecificFolders
        /// are independent flags, and this class does not tie them to the array's contents.
        /// </summary>
        public string[] RedirectedDrives { get; set; }

        public bool RedirectClipboard { get; set; }

        public bool RedirectSmartCards { get; set; }

        public string KerberosKdcUrl { get; set; }

        public int KeyboardLayoutID { get; set; }

        public bool SendUnicode { get; set; }

        public bool UseAlternateShell { get; set; }

        public bool UseSeamlessMode { get; set; }

        public bool UseExecuteAfterLogin { get; set; }
        
        public string AlternateShell { get; set; }

        public string ShellWorkingDirectory { get; set; }

        public string RemoteApplicationProgram { get; set; }

        public string RemoteApplicationCmdLine { get; set; }

        public string AfterLoginProgram { get; set; }

        /// <summary>
        /// A plain int with no unit or range enforced here; it defaults to 0.
        /// </summary>
        public int AfterLoginDelay { get; set; }

        public bool DisableWallpaper { get; set; }

        public bool AllowFontSmoothing { get; set; }

        public bool AllowDesktopComposition { get; set; }

        public bool EnableBitmapCache { get; set; }

        public bool DisableFullWindowDrag { get; set; }

        public bool DisableMenuAnims { get; set; }

        public bool DisableThemes { get; set; }

        public string LoadBalancingInfo { get; set; }

        public AuthentificationLevel AuthentificationLevel { get; set; }
        
        public string GatewayHostname { get; set; }

        /// <summary>
        /// Unsigned, unlike Port, so a negative gateway port cannot be stored; it defaults to 0.
        /// </summary>
        public uint GatewayPort { get; set; }

        public string GatewayUsername { get; set; }

        public string GatewayPassword { get; set; }

        public string GatewayDomain { get; set; }

        public bool GatewayBypassLocal { get; set; }

        public bool OpenGatewayIfNoPing { get; set; }

        public RDPGatewayProfileUsageMethod GatewayProfileUsageMethod { get; set; }

        public RDPGatewayUsageMethod GatewayUsageMethod { get; set; }
        

        public string HyperVInstance { get; set; }

        public bool UseEnhancedMode { get; set; }
        
        public RDPType RDPType { get; set; }
        
        public bool EnableMSTSCCredentialParsing { get; set; }
        
    }
}
