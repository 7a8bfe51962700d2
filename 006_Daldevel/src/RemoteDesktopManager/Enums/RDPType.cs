namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// 0, the default, is a plain RDP connection.
    /// </summary>
    public enum RDPType
    {
        AzureRemoteApp = 1,
        Hyperv
    }
}
