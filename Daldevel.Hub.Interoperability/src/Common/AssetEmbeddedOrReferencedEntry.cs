namespace Daldevel.Hub.Interoperability.Common
{
    /// <summary>
    /// A sub-record carried inside a property, such as a port forward or a custom field.
    /// </summary>
    public class AssetEmbeddedOrReferencedEntry
    {
        public AssetEntry EmbeddedEntry { get; set; }
    }
}
