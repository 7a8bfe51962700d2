/*
 * Two VNC display choices; VNCDisplay is the zero default value.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum VNCSelectDisplayMode
    {
        VNCDisplay,
        AlwaysWindowed
    }
}
