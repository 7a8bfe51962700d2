/*
 * Four prompt modes numbered 0 to 3; IncludeExcludeMessageWindow, not Default, is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum EventMessagePromptMode
    {
        IncludeExcludeMessageWindow,
        AtSessionOpening,
        Default,
        Late
    }
}
