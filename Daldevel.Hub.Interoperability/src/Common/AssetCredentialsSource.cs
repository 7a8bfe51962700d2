namespace Daldevel.Hub.Interoperability.Common
{
    /// <summary>
    /// Where an entry's credentials come from when they are not its own.
    /// </summary>
    public enum AssetCredentialsSource
    {
        Entry,
        External,
        LinkedCredentials,
        RemoteDesktopGateway,
        directory
    }
}
