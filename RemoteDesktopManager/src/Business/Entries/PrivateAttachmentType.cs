namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The kinds of the private attachments of an entry (AttachmentItem.PrivateSubType).</summary>
    public static class PrivateAttachmentType
    {
        /// <summary>The documentation of the entry.</summary>
        public const string Documentation = "Documentation";

        /// <summary>The file of a document entry kept in the data source.</summary>
        public const string DocumentEmbeddedFile = "DocumentEmbeddedFile";
    }
}
