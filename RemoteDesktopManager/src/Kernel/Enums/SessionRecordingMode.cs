namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Three recording modes: Disabled is zero, Enabled one, Mandatory two.
    /// </summary>
    public enum SessionRecordingMode
    {
        Disabled,
        Enabled,
        Mandatory
    }
}
