namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>Whether a macro/script tool shows by default.</summary>
    public enum MacroScriptToolVisibility
    {
        Undefined,
        Visible,
        Hidden
    }

    /// <summary>The confirmation shown before a quick script runs.</summary>
    public class QuickScriptMessage
    {
        public string Title { get; set; }

        public string Message { get; set; }
    }
}
