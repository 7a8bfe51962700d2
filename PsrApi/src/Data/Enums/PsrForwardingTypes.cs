/*
 * Forwarding targets numbered 0 to 2, with ForwardToSmtp as the default.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrForwardingTypes
    {
        ForwardToSmtp,
        ForwardToServerFile,
        ForwardToEventLog
    }
}
