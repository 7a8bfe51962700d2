/*
 * Gives ILastPassService callers access to LastPassManager, which works with Account entries from
 * the PasswordManagerAccess LastPass library. The service keeps no state, so Init, IsInitialized
 * and the account lookups all act on the one shared manager. IsInitialized reads the manager's
 * flag on every access, so it reflects Init calls made through any path.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using PasswordManagerAccess.LastPass;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class LastPassService : ILastPassService
    {
        public bool IsInitialized
        {
            get
            {
                return LastPassManager.IsInitialized;
            }
        }

        public string ServiceName
        {
            get
            {
                return nameof(LastPassService);
            }
        }

        public IEnumerable<Account> AccountList()
        {
            return LastPassManager.AccountList();
        }

        public void Init(CredentialsConnection credentialsConnection)
        {
            LastPassManager.Init(credentialsConnection);
        }

        public Account SelectLastPassEntry(CredentialsConnection credentialConnection)
        {
            return LastPassManager.SelectLastPassEntry(credentialConnection);
        }

        /// <summary>
        /// Try pattern: the bool result comes from the manager, and account is whatever the manager
        /// assigns to the out parameter.
        /// </summary>
        public bool TryGetItem(string accountId, out Account account)
        {
            return LastPassManager.TryGetItem(accountId, out account);
        }
    }
}
