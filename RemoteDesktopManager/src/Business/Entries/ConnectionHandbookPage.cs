using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>A page of the handbook (documentation) of an entry.</summary>
    public class ConnectionHandbookPage
    {
        public Guid ID { get; set; } = Guid.NewGuid();

        public Guid ConnectionID { get; set; }

        public Guid ParentID { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }

        public int SortOrder { get; set; }
    }
}
