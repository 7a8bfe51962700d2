/*
 * Lists application kinds, numbered from ApplicationSso at 0 to ApplicationSaml at 4.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrApplicationType
    {
        ApplicationSso,
        ApplicationRdp,
        ApplicationSsh,
        ApplicationWeb,
        ApplicationSaml
    }
}
