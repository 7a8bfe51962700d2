namespace Daldevel.Hub.Interoperability.Common
{
    /// <summary>
    /// The Hub's generic record of an entry: its summary, keyed properties, credentials and document.
    /// </summary>
    public class AssetEntry : AssetEntrySummary
    {
        public string ImageKey { get; set; }
        public AssetProperty[] Properties { get; set; } = new AssetProperty[0];
        public AssetCredentials Credentials { get; set; }
        public AssetDocument Document { get; set; }
        public AssetDocumentWithContent DocumentWithContent { get; set; }
    }
}
