/*
 * Seven modes numbered 0 to 6; NoExtension is 0, None is 5.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum WebBrowserExtensionMode
    {
        NoExtension,
        CHT,
        Disable,
        DisableRDMExtension,
        ManifestV3,
        None,
        UseDefault
    }
}
