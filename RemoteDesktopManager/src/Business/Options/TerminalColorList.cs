/*
 * Holds a terminal colour scheme as plain settable strings: the default, selection and cursor
 * colours, then a normal and a Bold shade for each of the eight ANSI colours.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The colours of a terminal, as hexadecimal strings.
    /// </summary>
    public class TerminalColorList
    {
        /// <summary>
        /// No property has an initializer, so an unset colour stays null and readers must allow for
        /// that.
        /// </summary>
        public string ColorDefaultForeground { get; set; }
        public string ColorDefaultBackground { get; set; }
        public string ColorSelectionForeground { get; set; }
        public string ColorSelectionBackground { get; set; }
        public string ColorCursorText { get; set; }
        public string ColorCursorColor { get; set; }
        /// <summary>
        /// The ANSI pairs follow the standard colour order black, red, green, yellow, blue,
        /// magenta, cyan, white (indices 0 to 7), each plain shade before its Bold one.
        /// </summary>
        public string ColorANSIBlack { get; set; }
        public string ColorANSIBlackBold { get; set; }
        public string ColorANSIRed { get; set; }
        public string ColorANSIRedBold { get; set; }
        public string ColorANSIGreen { get; set; }
        public string ColorANSIGreenBold { get; set; }
        public string ColorANSIYellow { get; set; }
        public string ColorANSIYellowBold { get; set; }
        public string ColorANSIBlue { get; set; }
        public string ColorANSIBlueBold { get; set; }
        public string ColorANSIMagenta { get; set; }
        public string ColorANSIMagentaBold { get; set; }
        public string ColorANSICyan { get; set; }
        public string ColorANSICyanBold { get; set; }
        public string ColorANSIWhite { get; set; }
        public string ColorANSIWhiteBold { get; set; }
    }
}
