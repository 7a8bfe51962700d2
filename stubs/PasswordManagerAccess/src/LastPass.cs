// Stands in for PasswordManagerAccess.LastPass (served by no registry): the account record and a vault whose sign-in always refuses.
using System;
using PasswordManagerAccess.Common;

namespace PasswordManagerAccess.LastPass
{
    /// <summary>One site account of a LastPass vault.</summary>
    public class Account
    {
        public Account(string id, string name, string username, string password, string url, string path, string notes)
        {
            Id = id;
            Name = name;
            Username = username;
            Password = password;
            Url = url;
            Path = path;
            Notes = notes;
        }

        public string Id { get; }

        public string Name { get; }

        public string Username { get; }

        public string Password { get; }

        public string Url { get; }

        /// <summary>The folder ("group") of the account.</summary>
        public string Path { get; }

        public string Notes { get; }
    }

    public enum Platform
    {
        Desktop,
        Mobile
    }

    /// <summary>How the client presents itself to the service.</summary>
    public class ClientInfo
    {
        public ClientInfo(Platform platform, string id, string description)
        {
            Platform = platform;
            Id = id;
            Description = description;
        }

        public Platform Platform { get; }

        public string Id { get; }

        public string Description { get; }
    }

    public class Vault
    {
        private Vault(Account[] accounts)
        {
            Accounts = accounts;
        }

        public Account[] Accounts { get; }

        /// <summary>Signs in to LastPass and downloads the vault: refused here.</summary>
        public static Vault Open(string username, string password, ClientInfo clientInfo, ISecureStorage storage)
        {
            if (string.IsNullOrEmpty(username))
                throw new ArgumentException("A user name is required.", nameof(username));

            throw new SignInUnavailableException("LastPass");
        }
    }
}
