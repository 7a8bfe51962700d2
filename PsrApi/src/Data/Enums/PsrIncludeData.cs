/*
 * Holds one member, whose value 0 equals the default, so an unset field reads as it.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrIncludeData
    {
        IncludeData_Container_CredentialCheck
    }
}
