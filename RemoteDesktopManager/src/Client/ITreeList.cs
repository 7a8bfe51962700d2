namespace Daldevel.RemoteDesktopManager.Client
{
    /// <summary>
    /// The tree of entries a main window shows.
    /// </summary>
    public interface ITreeList
    {
    }
}
