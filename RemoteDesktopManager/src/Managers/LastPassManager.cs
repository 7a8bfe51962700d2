using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using PasswordManagerAccess.Common;
using PasswordManagerAccess.LastPass;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Holds the LastPass vault opened with a credential entry's account, shared by the whole
    /// process. LastPass sign-in is not reachable from this build: opening is refused by the
    /// service and reported to the user.
    /// </summary>
    public static class LastPassManager
    {
        private static Vault vault;
        private static string userName;

        public static bool IsInitialized { get; private set; }

        public static IEnumerable<Account> AccountList()
        {
            if (!IsInitialized || vault == null)
                return Enumerable.Empty<Account>();

            return vault.Accounts.OrderBy(a => a.Path).ThenBy(a => a.Name);
        }

        /// <summary>
        /// Opens the vault of the entry's account (its user name and password); a vault already
        /// open for the same account is kept.
        /// </summary>
        public static void Init(CredentialsConnection credentialsConnection)
        {
            if (credentialsConnection == null)
                return;

            string user = credentialsConnection.UserName;
            if (IsInitialized && string.Equals(user, userName, StringComparison.OrdinalIgnoreCase))
                return;

            try
            {
                var clientInfo = new ClientInfo(OptionManager.Options.LastPassIsDesktopMode ? Platform.Desktop : Platform.Mobile, ApplicationManager.ApplicationInstallUniqueID, ApplicationManager.ApplicationName);
                vault = Vault.Open(user, credentialsConnection.Password, clientInfo, new NullStorage());
                userName = user;
                IsInitialized = true;
            }
            catch (Exception ex)
            {
                vault = null;
                userName = null;
                IsInitialized = false;
                LogManager.LogDebug(ex, false, true);
                Kernel.UIService.ShowErrorMessage(ex.Message, false);
            }
        }

        /// <summary>
        /// Opens the vault if needed and gives its only account, or null when it holds none or
        /// several (the choice is then left to the caller's list).
        /// </summary>
        public static Account SelectLastPassEntry(CredentialsConnection credentialsConnection)
        {
            Init(credentialsConnection);

            var accounts = AccountList().ToArray();
            return accounts.Length == 1 ? accounts[0] : null;
        }

        public static bool TryGetItem(string accountId, out Account account)
        {
            account = null;
            if (!IsInitialized || vault == null || string.IsNullOrEmpty(accountId))
                return false;

            account = vault.Accounts.FirstOrDefault(a => string.Equals(a.Id, accountId, StringComparison.OrdinalIgnoreCase));
            return account != null;
        }
    }
}
