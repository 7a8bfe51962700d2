namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// The main window as the business layer uses it: the entry list, its filter and current
    /// folder, and the data source and repository lists it shows.
    /// </summary>
    public interface IMainForm : IForm
    {
        string CurrentGroup { get; }
        string Filter { get; set; }
        IEntryTreeSource TreeSource { get; }

        void ApplyFilter();
        void LoadAllConnectionView();
        void RefreshDataSources();
        void RefreshRepositories();
        void RefreshSelectedDataSource();
        void RefreshView();
        void SetControlStates();
    }

    /// <summary>
    /// The part of the main window that holds the tree of entries.
    /// </summary>
    public interface IEntryTreeSource
    {
        Client.ITreeList TreeView { get; }
    }
}
