namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Which security management page a data source is asked to open.
    /// </summary>
    public enum SecurityManagementOpenMode
    {
        Users,
        UserGroups,
        Roles
    }
}
