namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>A view that shows a data source's entries and lets the user select them (the main window's tree).</summary>
    public interface IConnectionSource
    {
        void RefreshView(bool keepSelection);

        void SelectConnection(Connection connection);

        void SelectConnections(Connection[] connections);
    }
}
