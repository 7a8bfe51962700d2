using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Kernel;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The one-time password an entry adds to its password: its own secret or a credential entry's.</summary>
    public class ConnectionOTP
    {
        public CredentialSourceMode SourceMode { get; set; }

        public string ConnectionID { get; set; }

        public string PrivateVaultSearchString { get; set; }

        public OTPCombineMode CombineMode { get; set; }

        public string Key { get; set; }

        public int TimeStep { get; set; } = 30;

        public int CodeSize { get; set; } = 6;

        public string HashAlgorithm { get; set; } = "SHA1";

        public string QRCodeAccountName { get; set; }

        public string QRCodeApplicationName { get; set; }

        /// <summary>The OTP settings found when the entry was opened (kept for the session only).</summary>
        [XmlIgnore]
        [JsonIgnore]
        public OTPInfo ResolvedOTPInfo { get; set; }
    }
}
