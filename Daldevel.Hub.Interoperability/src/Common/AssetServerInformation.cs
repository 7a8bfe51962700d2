namespace Daldevel.Hub.Interoperability.Common
{
    public class AssetServerInformation
    {
        public bool IsEnabled { get; set; }
        public string Version { get; set; } = "2.0.0.0";

        /// <summary>
        /// The major part of Version, or 0 when Version is not a version number.
        /// </summary>
        public int GetMajorServerVersion()
        {
            return System.Version.TryParse(Version, out System.Version version) ? version.Major : 0;
        }
    }
}
