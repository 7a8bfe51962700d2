/*
 * Two macro types; Ctrl_Shift_End is 0 and so the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum RDPLogOffMacroType
    {
        Ctrl_Shift_End,
        PowershellEmbedded
    }
}
