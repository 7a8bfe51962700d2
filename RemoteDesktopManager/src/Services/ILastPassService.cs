/*
 * Declares the LastPass service. It is set up from a credentials entry, reports whether that is
 * done, and lists accounts. It also picks the account for an entry and looks up an account by ID
 * in the Try pattern.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using PasswordManagerAccess.LastPass;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered LastPassService.
    /// </summary>
    public interface ILastPassService : IService
    {
        bool IsInitialized { get; }
        IEnumerable<Account> AccountList();
        void Init(CredentialsConnection credentialsConnection);
        Account SelectLastPassEntry(CredentialsConnection credentialConnection);
        bool TryGetItem(string accountId, out Account account);
    }
}

