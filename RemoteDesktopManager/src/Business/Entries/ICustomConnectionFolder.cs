namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>A folder of the user's own (favorites, ...) holding entries by ID.</summary>
    public interface ICustomConnectionFolder
    {
        string Name { get; }

        /// <summary>The IDs of the entries in the folder.</summary>
        string[] IDs { get; }
    }
}
