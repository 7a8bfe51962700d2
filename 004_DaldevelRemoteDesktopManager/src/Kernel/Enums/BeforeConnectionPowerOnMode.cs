namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum BeforeConnectionPowerOnMode
    {
        Disabled,
        Enabled
    }
}
