using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>A favorite folder: a name, the group it was made in, and the IDs of the entries put in it.</summary>
    public class FavoriteFolder : ICustomConnectionFolder
    {
        public string Name { get; set; }

        public string Group { get; set; }

        public string[] IDs { get; set; } = new string[0];
    }
}
