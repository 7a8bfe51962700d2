namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// Credentials as handed to add-ons and to the credential getters: user, domain, password,
    /// what the user may do with the password, and the one-time-password settings.
    /// </summary>
    public class CredentialInfo
    {
        public CredentialInfo()
        {
            UserName = string.Empty;
            Domain = string.Empty;
            Password = string.Empty;
            CanUsePassword = true;
            CanViewPassword = true;
        }

        public bool CanUseInsecure { get; set; }

        public bool CanUsePassword { get; set; }

        public bool CanViewPassword { get; set; }

        public string Description { get; set; }

        public string Domain { get; set; }

        public string OTPAccountName { get; set; }

        public string OTPApplicationName { get; set; }

        public string OTPCode { get; set; }

        public int OTPCodeSize { get; set; }

        public string OTPHashAlgorithm { get; set; }

        public string OTPKey { get; set; }

        public int OTPTimeStep { get; set; }

        public string Password { get; set; }

        public string UserName { get; set; }
    }

    /// <summary>
    /// A file kept with an entry: its bytes, or the path it comes from, and its kind.
    /// </summary>
    public class EmbeddedDataInfo
    {
        public EmbeddedDataInfo()
        {
        }

        public EmbeddedDataInfo(string path, string subType)
        {
            Path = path;
            SubType = subType;
        }

        public byte[] Data { get; set; }

        public string Path { get; set; }

        public string SubType { get; set; }

        public bool HasDocumentInformation()
        {
            return Data != null || !string.IsNullOrEmpty(Path);
        }
    }
}
