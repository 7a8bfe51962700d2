namespace Daldevel.Hub.Interoperability.Common
{
    /// <summary>
    /// A document as servers from major version 2 take it: the content in Base64.
    /// </summary>
    public class AssetDocument
    {
        public string MediaType { get; set; }
        public string Filename { get; set; }
        public string Extension { get; set; }
        public string Content { get; set; }
        public long Size { get; set; }
    }
}
