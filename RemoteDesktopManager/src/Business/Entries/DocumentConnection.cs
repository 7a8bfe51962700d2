using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>A document entry: a file linked by name or its content kept in the data source.</summary>
    public class DocumentConnection
    {
        public DocumentConnectionType DocumentType { get; set; }

        public string ConnectionSubType { get; set; }

        public DocumentDataMode DocumentDataMode { get; set; }

        public string Filename { get; set; }

        /// <summary>The content when the data source keeps it (in the entry or as an attachment).</summary>
        public byte[] Data { get; set; }

        public long Size { get; set; }

        public bool UseWebDefaultCredentials { get; set; }

        public bool AllowExport { get; set; } = true;
    }
}
