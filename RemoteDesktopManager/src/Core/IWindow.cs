namespace Core
{
    /// <summary>
    /// A window of the user interface that a dialog can be shown over.
    /// </summary>
    public interface IWindow
    {
    }
}
