namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum BeforeConnectionPowerOnMode
    {
        Default,
        Enabled
    }
}
