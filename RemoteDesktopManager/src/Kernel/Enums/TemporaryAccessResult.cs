namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Three results, alphabetical: Cancelled is zero, Denied one, Granted two.
    /// </summary>
    public enum TemporaryAccessResult
    {
        Cancelled,
        Denied,
        Granted
    }
}
