namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>Handbook pages (documentation written for entries) of the selected data source.</summary>
    public static class HandbookManager
    {
        public static bool IsSupported => ConnectionManager.DataSource?.Handbook != null && ConnectionManager.DataSource.Handbook.IsSupported;
    }
}
