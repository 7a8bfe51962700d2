using Daldevel.RemoteDesktopManager.Managers;
using PasswordManagerAccess.ZohoVault;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// Thin service wrapper; every call forwards to ZohoVaultManager, so vault state lives there.
    /// </summary>
    public class ZohoVaultService : IZohoVaultService, IService
    {

        #region Properties

        public string ServiceName
        {
            get { return "ZohoVaultService"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get an account using the account number
        /// </summary>
        /// <param name="id">account id</param>
        public Account GetAccount(string id)
        {
            return ZohoVaultManager.GetAccount(id);
        }


        /// <summary>
        /// Get list of accounts
        /// </summary>
        public Account[] GetAccounts()
        {
            return ZohoVaultManager.GetAccounts();
        }


        /// <summary>
        /// Initialize the vault
        /// </summary>
        public bool InitializeVault(string username, string password, string passphrase)
        {
            // The vault must be initialized with these credentials before accounts can be read.
            return ZohoVaultManager.InitializeVault(username, password, passphrase);
        }

        #endregion

    }
}
