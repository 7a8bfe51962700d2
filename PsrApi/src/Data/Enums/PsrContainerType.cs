/*
 * Container kinds numbered 0 to 2; Credential and ContainerTypePassword are aliases that equal
 * Password.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrContainerType
    {
        Password,
        Form,
        Document,
        Credential = Password,
        ContainerTypePassword = Password
    }
}
