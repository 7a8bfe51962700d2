/*
 * Notification trigger severities, numbered 0 to 2.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrNotifyTriggerType
    {
        NotifyTriggerTypeInfo,
        NotifyTriggerTypeWarning,
        NotifyTriggerTypeError
    }
}
