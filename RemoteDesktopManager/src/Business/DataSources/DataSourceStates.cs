namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>Whether a quick script can be run on the entries selected.</summary>
    public enum QuickScriptActionState
    {
        None,
        Enabled,
        Disabled
    }

    /// <summary>What an entry's status does when the entry is opened.</summary>
    public enum ConnectionStatusBehavior
    {
        Default,
        Warning,
        Disabled,
        Expired
    }
}
