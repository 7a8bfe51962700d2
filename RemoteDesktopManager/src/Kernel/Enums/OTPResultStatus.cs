/*
 * Seven OTP outcomes, CredentialEntryNotFound being zero; OtpHelper gives a code only with
 * Success.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum OTPResultStatus
    {
        CredentialEntryNotFound,
        EmptyKey,
        InsufficientPermission,
        OTPDataParsingError,
        OTPGenerationError,
        Success,
        UserCancelled
    }
}
