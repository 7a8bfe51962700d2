using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The settings of an iTerm entry (converted to the built-in terminal's).</summary>
    public class ITermConnection
    {
        public string UserName { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string Password { get; set; }

        /// <summary>The stored form of Password.</summary>
        public string SafePassword
        {
            get => EntrySecret.Protect(Password);
            set => Password = EntrySecret.Unprotect(value);
        }

        public bool LogSessions { get; set; }

        public string LogDirectory { get; set; }

        public bool CloseWindowOnDisconnect { get; set; }

        public string TerminalName { get; set; }

        public string FontName { get; set; }

        public int FontSize { get; set; }

        public PrivateKeyType PrivateKeyType { get; set; }

        public string PrivateKeyFileName { get; set; }

        public string PrivateKeyPassPhrase { get; set; }

        /// <summary>The forwardings: the family (4 or 6), the mode (L, R or D), the source port, then "=" and the destination.</summary>
        public string[] PortForwardings { get; set; } = new string[0];
    }
}
