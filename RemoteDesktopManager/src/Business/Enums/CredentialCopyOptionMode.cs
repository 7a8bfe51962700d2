/*
 * Two copy modes; NoCredential is 0 and so the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum CredentialCopyOptionMode
    {
        NoCredential,
        SessionCredential
    }
}
