namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum ConnectionEventType
    {
        // An entry's events are none until one is chosen.
        NoEvent,
        CommandLine,
        CopyToClipboard,
        Macro,
        MacroScript,
        Message,
        ScriptFile
    }
}
