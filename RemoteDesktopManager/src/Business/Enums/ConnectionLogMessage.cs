/*
 * Six log message kinds numbered 0 to 5, from CopyConnectionString to TypingMacroExecuted.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ConnectionLogMessage
    {
        CopyConnectionString,
        CopyCredentialOneTimePassword,
        CopyCredentialPassword,
        CopyCustomData,
        SensitiveDataViewed,
        TypingMacroExecuted
    }
}
