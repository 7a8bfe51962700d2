namespace Daldevel.RemoteDesktopManager.Utils
{
    /// <summary>The operating system family reported with the analytics events.</summary>
    public enum PlatformType
    {
        Windows,
        MacOS,
        Linux
    }
}
