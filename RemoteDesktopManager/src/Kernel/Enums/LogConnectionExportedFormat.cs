/*
 * Five export formats, alphabetical: Csv is zero, Unknown three, Xml four.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum LogConnectionExportedFormat
    {
        Csv,
        Html,
        Json,
        Unknown,
        Xml
    }
}
