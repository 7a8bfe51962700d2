/*
 * Single clue None with value 0, the enum's default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum JumpDisplayClue
    {
        None
    }
}
