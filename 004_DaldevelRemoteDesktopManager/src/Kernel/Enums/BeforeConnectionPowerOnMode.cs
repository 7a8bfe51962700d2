namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum BeforeConnectionPowerOnMode
    {
        // An entry wakes its host (and waits for its port) before opening only when this is set.
        Disabled,
        Enabled
    }
}
