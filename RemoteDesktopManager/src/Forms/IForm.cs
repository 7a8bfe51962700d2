namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// A form of the user interface (an undocked session window, a dialog).
    /// </summary>
    public interface IForm : global::Core.IWindow
    {
    }
}
