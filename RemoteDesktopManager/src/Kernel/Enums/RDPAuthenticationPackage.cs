namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Two authentication packages: Kerberos has the value zero and Ntlm has one.
    /// </summary>
    public enum RDPAuthenticationPackage
    {
        Kerberos,
        Ntlm
    }
}
