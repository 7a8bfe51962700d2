using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>A file attached to an entry (or a private one: its documentation, its embedded document).</summary>
    public class AttachmentItem
    {
        public Guid ID { get; set; } = Guid.NewGuid();

        public Guid ConnectionID { get; set; }

        public string Filename { get; set; }

        public long Size { get; set; }

        public bool IsPrivate { get; set; }

        /// <summary>The kind of a private attachment (see PrivateAttachmentType).</summary>
        public string PrivateSubType { get; set; }

        /// <summary>The document that describes the file.</summary>
        public DocumentConnection Document { get; set; } = new DocumentConnection();

        /// <summary>The content, when it was read.</summary>
        public byte[] AttachmentData { get; set; }
    }
}
