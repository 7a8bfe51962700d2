/*
 * Single mode Animation, value 0, the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum WaitProgressMode
    {
        Animation
    }
}
