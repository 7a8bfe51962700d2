// Stands in for PasswordManagerAccess.ZohoVault (served by no registry): the account record, the two-factor UI contract and a vault whose sign-in always refuses.
using System;
using PasswordManagerAccess.Common;
using PasswordManagerAccess.ZohoVault.Ui;

namespace PasswordManagerAccess.ZohoVault
{
    /// <summary>One secret of a Zoho Vault.</summary>
    public class Account
    {
        public Account(string id, string name, string username, string password, string url, string note)
        {
            Id = id;
            Name = name;
            Username = username;
            Password = password;
            Url = url;
            Note = note;
        }

        public string Id { get; }

        public string Name { get; }

        public string Username { get; }

        public string Password { get; }

        public string Url { get; }

        public string Note { get; }
    }

    public class Vault
    {
        private Vault(Account[] accounts)
        {
            Accounts = accounts;
        }

        public Account[] Accounts { get; }

        /// <summary>
        /// Signs in to Zoho (asking the UI for the two-factor code when the service wants one)
        /// and decrypts the vault with the passphrase: refused here before anything is asked.
        /// </summary>
        public static Vault Open(string username, string password, string passphrase, IUi ui, ISecureStorage storage)
        {
            if (string.IsNullOrEmpty(username))
                throw new ArgumentException("A user name is required.", nameof(username));

            throw new SignInUnavailableException("Zoho Vault");
        }
    }
}

namespace PasswordManagerAccess.ZohoVault.Ui
{
    /// <summary>A two-factor code the user typed, and whether the device is to be remembered.</summary>
    public class Passcode
    {
        public Passcode(string code, bool rememberMe)
        {
            Code = code;
            RememberMe = rememberMe;
        }

        public string Code { get; }

        public bool RememberMe { get; }
    }

    /// <summary>What the vault asks the application's UI during sign-in.</summary>
    public interface IUi
    {
        Passcode ProvideGoogleAuthPasscode();
    }
}
