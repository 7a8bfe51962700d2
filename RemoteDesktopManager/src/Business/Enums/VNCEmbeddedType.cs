/*
 * Single type Client, value 0, the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum VNCEmbeddedType
    {
        Client
    }
}
