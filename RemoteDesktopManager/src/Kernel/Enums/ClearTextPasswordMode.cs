/*
 * Three clear-text password modes; None, declared first, is the zero default.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum ClearTextPasswordMode
    {
        None,
        SelectedConnection,
        SelectedDataSource
    }
}
