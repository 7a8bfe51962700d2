/*
 * Event sources, with PsrTracing as 0 and PsrNotification as 1.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrEventSources
    {
        PsrTracing,
        PsrNotification
    }
}
