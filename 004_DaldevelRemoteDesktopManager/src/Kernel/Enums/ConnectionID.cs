namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum ConnectionID
    {
        None,
        Embedded,
        ParentConnection,
        ParentGroup,
        Personal,
        Private,
        PrivateMine,
        PrivilegedAccount,
        PrivilegedAccountMine
    }
}
