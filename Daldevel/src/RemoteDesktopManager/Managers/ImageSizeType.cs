/*
 * Enumerates four image size choices: Small, Medium, Large and Custom.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    public enum ImageSizeType
    {
        Small,
        Medium,
        Large,
        Custom
    }
}
