namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// How the main window lays out the entries.
    /// </summary>
    public enum ViewMode
    {
        Tree,
        List,
        Tiles
    }
}
