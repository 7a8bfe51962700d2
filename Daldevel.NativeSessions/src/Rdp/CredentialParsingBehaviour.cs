namespace Daldevel.Rdp
{
    /// <summary>
    /// How the native client splits "DOMAIN\user" or "user@domain" user names.
    /// </summary>
    public enum CredentialParsingBehaviour
    {
        MSTSC,
        DRIVER
    }
}
