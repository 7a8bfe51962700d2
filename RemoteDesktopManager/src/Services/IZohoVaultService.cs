using Daldevel.RemoteDesktopManager.Managers;
using PasswordManagerAccess.ZohoVault;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered ZohoVaultService.
    /// </summary>
    public interface IZohoVaultService : IService
    {
        Account GetAccount(string id);
        Account[] GetAccounts();
        bool InitializeVault(string username, string password, string passphrase);
    }
}

