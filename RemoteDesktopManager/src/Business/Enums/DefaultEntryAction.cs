/*
 * Eleven entry actions numbered 0 to 10; OpenExternal is 0 and the default, None is 7.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DefaultEntryAction
    {
        OpenExternal,
        CopyUrl,
        Edit,
        ExecuteLast,
        ExecuteTypingMacro,
        LaunchNone,
        LaunchUrl,
        None,
        OpenEmbedded,
        OpenWebLogin,
        ShowDataEntry
    }
}
