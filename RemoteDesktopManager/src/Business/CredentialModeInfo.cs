namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Where a credential comes from (typed in, inherited, a credential entry, the private vault,
    /// ...) with what each source needs, as an SSH gateway or jump host holds it.
    /// </summary>
    public class CredentialModeInfo
    {
        public string CredentialConnectionGroup { get; set; }

        public string CredentialConnectionID { get; set; }

        public string CredentialDynamicDescription { get; set; }

        public string CredentialDynamicValue { get; set; }

        public CredentialSourceMode CredentialSource { get; set; }

        public string Password { get; set; }

        public string PrivateVaultSearchString { get; set; }

        public string UserName { get; set; }
    }
}
