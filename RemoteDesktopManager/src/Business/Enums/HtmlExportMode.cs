/*
 * Single export mode Internal, value 0, the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum HtmlExportMode
    {
        Internal
    }
}
