/*
 * Declares terminal defaults as mostly tri-state DefaultBoolean and enum settings. These have no
 * initializer, so they start at their types' default values, while the strings start empty and the
 * font height at 12. SyntaxHighlightingItem describes one highlighted keyword, its colours and its
 * matching flags.
 */
namespace Daldevel.RemoteDesktopManager.Business.Options
{
    /// <summary>
    /// The terminal defaults an entry takes when its own setting is left to the default.
    /// </summary>
    public class TerminalOption
    {
        public DefaultBoolean AntialiasText { get; set; }

        public TerminalBackspaceKeyMode BackspaceKeyMode { get; set; }

        public TerminalCursorBlink CursorBlink { get; set; }

        public TerminalCursorType CursorType { get; set; }

        public DefaultBoolean DisableKeypadMode { get; set; }

        public DefaultBoolean EnableX11Forwarding { get; set; }

        /// <summary>
        /// Starts empty rather than null, as do LogPath and both X11 strings.
        /// </summary>
        public string Font { get; set; } = string.Empty;

        /// <summary>
        /// Starts at 12, not 0.
        /// </summary>
        public int FontHeight { get; set; } = 12;

        public DefaultBoolean ForceScrollHistory { get; set; }

        public DefaultBoolean InteractiveAuthOnTerminal { get; set; }

        public TerminalKeypadMode KeypadMode { get; set; }

        public string LogPath { get; set; } = string.Empty;

        public DefaultBoolean ResetScrollOnDisplay { get; set; }

        /// <summary>
        /// Starts as an empty array, so an option with no highlights enumerates nothing instead of
        /// meeting null.
        /// </summary>
        public SyntaxHighlightingItem[] SyntaxHighlightingItemArray { get; set; } = new SyntaxHighlightingItem[0];

        public string X11AuthorityFilePath { get; set; } = string.Empty;

        public string X11DisplayLocation { get; set; } = string.Empty;
    }

    /// <summary>A keyword the terminal colours.</summary>
    public class SyntaxHighlightingItem
    {
        /// <summary>
        /// The only string here without an initializer, so it is null until set.
        /// </summary>
        public string Keyword { get; set; }

        public TelnetColors ForegroundColor { get; set; }

        public TelnetColors BackgroundColor { get; set; }

        /// <summary>
        /// The four flags are independent booleans and are all false on a new item.
        /// </summary>
        public bool IsCompleteWord { get; set; }

        public bool IsCaseSensitive { get; set; }

        public bool IsUnderlined { get; set; }

        public bool IsRegex { get; set; }
    }
}
