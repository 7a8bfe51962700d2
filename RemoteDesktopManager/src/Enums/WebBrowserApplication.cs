/*
 * Browser choices; InternetExplorer, not DefaultBrowser, is value 0 and so the default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum WebBrowserApplication
    {
        InternetExplorer,
        Chrome,
        DefaultBrowser,
        Embedded,
        Firefox,
        Opera
    }
}
