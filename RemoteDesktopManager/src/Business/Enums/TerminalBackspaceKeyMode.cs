/*
 * Three modes; Default is 0, ControlH is 1, ControlQuestionMark is 2.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum TerminalBackspaceKeyMode
    {
        Default,
        ControlH,
        ControlQuestionMark
    }
}
