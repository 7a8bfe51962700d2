namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>An open-source component the program uses, and its licence.</summary>
    public class OpenSourceLicense
    {
        public string Name { get; set; }

        public string Version { get; set; }

        public string LicenseName { get; set; }

        public string LicenseFileName { get; set; }

        public string Website { get; set; }

        public string SourceLink { get; set; }
    }
}
