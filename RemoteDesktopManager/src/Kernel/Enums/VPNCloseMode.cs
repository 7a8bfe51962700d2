namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Three close modes; AskOnApplicationClose, declared first, is the zero default.
    /// </summary>
    public enum VPNCloseMode
    {
        AskOnApplicationClose,
        DisconnectWhenSessionCloses,
        OnApplicationClose
    }
}
