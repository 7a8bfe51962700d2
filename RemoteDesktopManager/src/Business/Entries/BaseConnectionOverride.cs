using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What a user overrides of a shared entry for himself: the credentials. Type descriptors
    /// that support more derive from it.
    /// </summary>
    public class BaseConnectionOverride
    {
        public Guid ConnectionID { get; set; }

        public string CredentialConnectionID { get; set; }

        public string UserName { get; set; }

        public string Domain { get; set; }

        public string Password { get; set; }

        /// <summary>Puts the values that are set on the entry.</summary>
        public virtual void Apply(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(CredentialConnectionID))
            {
                connection.CredentialConnectionID = CredentialConnectionID;
            }

            if (!string.IsNullOrEmpty(UserName))
            {
                connection.HostUserName = UserName;
            }

            if (!string.IsNullOrEmpty(Domain))
            {
                connection.HostDomain = Domain;
            }

            if (!string.IsNullOrEmpty(Password))
            {
                connection.HostPassword = Password;
            }
        }
    }
}
