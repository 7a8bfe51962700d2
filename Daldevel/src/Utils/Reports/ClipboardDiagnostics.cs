namespace Daldevel.Utils
{
    /// <summary>
    /// A program that asked for the clipboard content, as the clipboard diagnostic lists it.
    /// </summary>
    public class ClipboardRequesterInformation
    {
        /// <summary>The process id.</summary>
        public int Id { get; set; }

        /// <summary>The process name.</summary>
        public string Name { get; set; }

        public string Description { get; set; }

        public string CommandLine { get; set; }

        /// <summary>The clipboard target (format) it asked for.</summary>
        public string Requester { get; set; }

        /// <summary>True when it asked for a format the private copy does not hand out.</summary>
        public bool PrivateFormatViolation { get; set; }
    }

    /// <summary>Matches programs by process name and command line; empty matches all.</summary>
    public abstract class ClipboardRequesterConfiguration
    {
        public bool Enabled { get; set; } = true;

        public string Description { get; set; }

        public string ProcessName { get; set; }

        public string CommandLine { get; set; }

        public string ProcessNameDisplay => string.IsNullOrEmpty(ProcessName) ? "*" : ProcessName;

        public string CommandLineDisplay => string.IsNullOrEmpty(CommandLine) ? "*" : CommandLine;

        public bool Matches(ClipboardRequesterInformation requester)
        {
            if (!Enabled || requester == null)
            {
                return false;
            }

            bool nameMatches = string.IsNullOrEmpty(ProcessName) || string.Equals(ProcessName, requester.Name, System.StringComparison.OrdinalIgnoreCase);
            bool commandLineMatches = string.IsNullOrEmpty(CommandLine) || (requester.CommandLine ?? string.Empty).IndexOf(CommandLine, System.StringComparison.OrdinalIgnoreCase) >= 0;
            return nameMatches && commandLineMatches;
        }
    }

    /// <summary>Programs that are never handed the copied value.</summary>
    public class ClipboardBlacklistConfiguration : ClipboardRequesterConfiguration
    {
    }

    /// <summary>Programs that get the copied value only after a delay.</summary>
    public class ClipboardDelayConfiguration : ClipboardRequesterConfiguration
    {
        public int DelayInMilliseconds { get; set; }
    }
}
