using Daldevel.RemoteDesktopManager.Kernel;
using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The content of a .rdm export (version 2): the entries with their attachments and handbook
    /// pages, and the id of the database they come from.
    /// </summary>
    [Serializable]
    public class RDMExport
    {
        public AttachmentItem[] AttachmentItems { get; set; }

        public ConnectionHandbookPage[] ConnectionHandbookPages { get; set; }

        public Connection[] Connections { get; set; }

        public string DatabaseID { get; set; }

        /// <summary>1: a bare entry array was read; 2: this wrapper.</summary>
        public int Version { get; set; }
    }
}
