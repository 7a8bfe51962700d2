namespace Daldevel.RemoteDesktopManager.Core
{
    /// <summary>
    /// A screen a session can be shown on: its whole area, the area left by panels, and the height
    /// of a window's title bar.
    /// </summary>
    public interface IScreen
    {
        Rectangle Bounds { get; }
        int CaptionHeight { get; }
        Rectangle WorkingArea { get; }
    }
}
