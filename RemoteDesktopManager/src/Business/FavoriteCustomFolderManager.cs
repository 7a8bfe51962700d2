/*
 * Exposes the favorite folders held by FavoriteManager as custom connection folders, finds which
 * folder lists a connection, and forwards folder additions and deletions, saving the folder set
 * after each change.
 */
using System;
using System.Linq;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class FavoriteCustomFolderManager: CustomFolderManager
    {
        public override ICustomConnectionFolder[] Folders => FavoriteManager.Folders;

        public override ICustomConnectionFolder Find(Connection connection)
        {
            // A null connection yields null instead of throwing.
            if (connection == null)
            {
                return null;
            }

            var folders = FavoriteManager.Folders;
            string connectionId = connection.ID.ToString();

            foreach (var item in folders)
            {
                // The ID is compared as text, ignoring case under the current culture; when
                // several folders contain it, the first in list order wins.
                if (item.IDs.Contains(connectionId, StringComparer.CurrentCultureIgnoreCase))
                {
                    return item;
                }
            }

            return null;
        }

        public void AddFolder(string currentGroup, string name)
        {
            FavoriteManager.AddFolder(currentGroup, name);
            FavoriteManager.SaveFavoriteFolders();
        }

        public void DeleteFolder(string customFolderName)
        {
            FavoriteManager.DeleteFolder(customFolderName);
            FavoriteManager.SaveFavoriteFolders();
        }
    }
}
