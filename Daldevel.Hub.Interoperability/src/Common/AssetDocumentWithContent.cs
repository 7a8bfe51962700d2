namespace Daldevel.Hub.Interoperability.Common
{
    /// <summary>
    /// A document as servers before major version 2 take it: the raw bytes.
    /// </summary>
    public class AssetDocumentWithContent
    {
        public string MediaType { get; set; }
        public string Filename { get; set; }
        public byte[] Content { get; set; }
    }
}
