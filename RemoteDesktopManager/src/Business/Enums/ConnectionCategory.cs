/*
 * Two categories; Other is 0 and the default, while None is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ConnectionCategory
    {
        Other,
        None
    }
}
