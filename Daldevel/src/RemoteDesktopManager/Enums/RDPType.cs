namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Normal (0, the default) is a plain RDP connection; it is named so that the XML
    /// serializer can write entries that hold it.
    /// </summary>
    public enum RDPType
    {
        Normal = 0,
        AzureRemoteApp = 1,
        Hyperv
    }
}
