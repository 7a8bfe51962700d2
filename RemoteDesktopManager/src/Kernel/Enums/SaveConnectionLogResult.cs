namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Five log save results; Nothing, declared first, is zero, then Add one.
    /// </summary>
    public enum SaveConnectionLogResult
    {
        Nothing,
        Add,
        All,
        Credential,
        Edit
    }
}
