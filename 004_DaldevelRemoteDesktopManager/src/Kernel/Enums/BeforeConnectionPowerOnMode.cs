namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum BeforeConnectionPowerOnMode
    {
        Enabled
    }
}
