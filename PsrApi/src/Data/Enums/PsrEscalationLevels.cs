/*
 * Message severities rising from 0 to 3, then ErrorMessage at 5, which leaves 4 unassigned.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrEscalationLevels
    {
        DebugMessage,
        VerboseMessage,
        NormalMessage,
        WarningMessage,
        ErrorMessage = 5
    }
}
