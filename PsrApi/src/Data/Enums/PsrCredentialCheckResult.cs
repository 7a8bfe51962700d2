/*
 * Outcomes of a credential check; CredentialCheckResultTrue is 0, so it is the default value.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrCredentialCheckResult
    {
        CredentialCheckResultTrue,
        CredentialCheckResultFalse,
        CredentialCheckResultUnknown,
        CredentialCheckResultError
    }
}
