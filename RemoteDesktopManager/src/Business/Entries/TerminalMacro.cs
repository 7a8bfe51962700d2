namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>A command sent to a terminal, optionally after a prompt is seen.</summary>
    public class TerminalMacro
    {
        public string Macro { get; set; }

        /// <summary>The text awaited before the command is sent; empty sends it at once.</summary>
        public string ExpectedPrompt { get; set; }

        /// <summary>How long the prompt is awaited, in seconds.</summary>
        public int Timeout { get; set; } = 10;
    }
}
