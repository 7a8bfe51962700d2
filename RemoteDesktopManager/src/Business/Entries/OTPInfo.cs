namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>The OTP settings resolved for an entry: the secret and how codes are made, or that the code is asked.</summary>
    public class OTPInfo
    {
        public string Key { get; set; }

        public int TimeStep { get; set; } = 30;

        public int CodeSize { get; set; } = 6;

        public string HashAlgorithm { get; set; } = "SHA1";

        public string QRCodeAccountName { get; set; }

        public string QRCodeApplicationName { get; set; }

        /// <summary>The code already obtained for this opening (typed by the user), if any.</summary>
        public string Code { get; set; }

        /// <summary>True when the code is typed by the user instead of generated.</summary>
        public bool NeedsPrompt { get; set; }
    }
}
