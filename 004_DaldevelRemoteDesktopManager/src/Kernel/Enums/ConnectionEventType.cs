namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum ConnectionEventType
    {
        CommandLine,
        CopyToClipboard,
        Macro,
        MacroScript,
        Message,
        NoEvent,
        ScriptFile
    }
}
