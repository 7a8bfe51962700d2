namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum BeforeConnectionPowerOnMode
    {
        // An entry wakes its host and waits for its port before opening only when asked.
        Disabled,
        Enabled
    }
}
