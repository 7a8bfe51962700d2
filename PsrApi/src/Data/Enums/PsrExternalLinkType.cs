/*
 * Kinds of external link, numbered 0 (Password) to 5 (Sso).
 */
namespace PsrApi.Data.Enums
{
    public enum PsrExternalLinkType
    {
        Password,
        PasswordCopy,
        Document,
        Rdp,
        Ssh,
        Sso
    }
}
