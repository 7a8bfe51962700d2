namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Why a macro or script entry runs: started by the user, or by an entry's event.
    /// </summary>
    public enum ExecuteMacroScriptMode
    {
        Manual,
        Execute
    }
}
