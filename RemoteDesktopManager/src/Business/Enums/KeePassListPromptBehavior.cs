/*
 * Single behavior Ask, value 0, so unset fields hold Ask.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum KeePassListPromptBehavior
    {
        Ask
    }
}
