namespace Daldevel.NativeSessions
{
    /// <summary>
    /// Three session request kinds, passed as uint to the native ARD setup.
    /// </summary>
    public enum SessionSelectRequestType
    {
        AskToShare = 0,
        Share = 1,
        Virtual = 2
    }
}
