using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>One event of an entry: a command line, a script, a message, a macro entry or a value to copy.</summary>
    public class ConnectionEventInfo
    {
        public ConnectionEventType EventType { get; set; }

        public string CommandLine { get; set; }

        public string ScriptFileName { get; set; }

        public bool UseDefaultWorkingDirectory { get; set; } = true;

        public bool WaitForExit { get; set; }

        /// <summary>Seconds to wait for the program to end.</summary>
        public int Timeout { get; set; }

        public bool RunAsAdmin { get; set; }

        public bool RunIn64Bits { get; set; }

        public bool Pause { get; set; }

        /// <summary>Seconds to wait before the program starts.</summary>
        public int WaitBeforeStart { get; set; }

        public string PromptMessage { get; set; }

        public string MacroScriptConnectionID { get; set; }

        public string CopyToClipboard { get; set; }
    }
}
