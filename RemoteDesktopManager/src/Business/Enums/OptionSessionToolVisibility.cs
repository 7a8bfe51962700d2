/*
 * Three states; Undefined is 0, so unset fields read as Undefined.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum OptionSessionToolVisibility
    {
        Undefined,
        Visible,
        Hidden
    }
}
