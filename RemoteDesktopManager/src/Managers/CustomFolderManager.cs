using System;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>Folders of entries that the user makes apart from the data source's groups.</summary>
    public class CustomFolderManager
    {
        public virtual ICustomConnectionFolder[] Folders => new ICustomConnectionFolder[0];

        /// <summary>The first folder that holds the entry.</summary>
        public virtual ICustomConnectionFolder Find(Connection connection)
        {
            if (connection == null)
                return null;

            var id = connection.ID.ToString();
            return Folders.FirstOrDefault(f => f?.IDs != null && Array.IndexOf(f.IDs, id) >= 0);
        }
    }
}
