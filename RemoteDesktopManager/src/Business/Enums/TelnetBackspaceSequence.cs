/*
 * Two sequences; ControlH is 0, ControlQuestionMark is 1.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TelnetBackspaceSequence
    {
        ControlH,
        ControlQuestionMark
    }
}
