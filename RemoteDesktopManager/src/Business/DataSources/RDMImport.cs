using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// What was read from the files of an import (.rdp and .rdm), before it is added.
    /// </summary>
    public class RDMImport
    {
        public AttachmentItem[] AttachmentItems { get; set; } = new AttachmentItem[0];

        public ConnectionHandbookPage[] ConnectionHandbookPages { get; set; } = new ConnectionHandbookPage[0];

        public Connection[] Connections { get; set; } = new Connection[0];
    }
}
