/*
 * Two values; ShowInTaskbar is 0, DisplayAlways is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum UIElementVisibility
    {
        ShowInTaskbar,
        DisplayAlways
    }
}
