/*
 * Keeps one opened password vault in a static field and exposes its accounts. GetAccount and
 * GetAccounts return null and an empty array until InitializeVault succeeds. Two-factor prompts
 * raised while opening go through ZohoVaultTwoFactor to a UI dialog.
 */
using System;
using PasswordManagerAccess.ZohoVault;
using PasswordManagerAccess.ZohoVault.Ui;
using PasswordManagerAccess.Common;
namespace Daldevel.RemoteDesktopManager.Managers
{
	public static class ZohoVaultManager
	{
		private static Vault vault;

		public static bool IsInitialized { get; set; } = false;

		public static Account GetAccount(string id)
		{
			if (!IsInitialized || vault == null)
				return null;

			foreach (var account in vault.Accounts)
			{
				// Matching ignores case; a null id throws here once the vault holds any account.
				if (account.Id.ToLowerInvariant() == id.ToLowerInvariant())
				{
					return account;
				}
			}

			return null;
		}

		public static Account[] GetAccounts()
		{
			if (!IsInitialized || vault == null)
				return new Account[0];

			return vault.Accounts;
		}

		public static bool InitializeVault(string username, string password, string passphrase)
		{
			// On failure the error is logged and shown, vault and IsInitialized keep their
			// previous values, and false is returned.
			try
			{
				vault = PasswordManagerAccess.ZohoVault.Vault.Open(username, password, passphrase, new ZohoVaultTwoFactor(), new NullStorage());
				IsInitialized = true;
				return true;
			}
			catch (Exception ex)
			{
				LogManager.LogDebug(ex, false, true);
				Kernel.UIService.ShowErrorMessage(ex.Message, false);
			}


			return false;
		}

		public class ZohoVaultTwoFactor : PasswordManagerAccess.ZohoVault.Ui.IUi
		{
			public Passcode ProvideGoogleAuthPasscode()
			{
				return new Passcode(Kernel.UIService.ShowZohoVaultTwoFactorAuthentification(), false);
			}
		}
	}
}
