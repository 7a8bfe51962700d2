namespace Daldevel.RemoteDesktopManager.Utils
{
    /// <summary>The application events sent to analytics.</summary>
    public enum GeneralEventType
    {
        ApplicationStart,
        ApplicationStop
    }
}
