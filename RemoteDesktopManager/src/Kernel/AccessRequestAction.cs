namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The action a temporary access request is checked for.
    /// </summary>
    public enum AccessRequestAction
    {
        Execute,
        Sync
    }
}
