/*
 * Holds an entry's credentials in typed form. It is built from the Hub's AssetCredentials record,
 * with a missing source entry or password template read as Guid.Empty, and it encrypts or decrypts
 * its password through a HubInstance.
 */
using System;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Instances;

namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    /// <summary>
    /// An entry's credentials. A non-empty SourceCredentialID takes them from another entry.
    /// </summary>
    public class HubCredential
    {
        public HubCredential()
        {
        }

        public HubCredential(AssetCredentials credentials)
        {
            Username = credentials.Username;
            Password = credentials.Password;
            Domain = credentials.Domain;
            PasswordQuality = credentials.PasswordQuality;
            SourceCredentialID = credentials.SourceEntry?.ID ?? Guid.Empty;
            PasswordTemplateID = credentials.PasswordTemplate?.ID ?? Guid.Empty;
            passwordTemplateEnforcementEnum = credentials.PasswordTemplateEnforcement;
            PasswrodTemplateSelectionEnum = credentials.PasswordTemplateSelection;
        }

        public string Username { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public int PasswordQuality { get; set; }
        public Guid SourceCredentialID { get; set; }
        public Guid PasswordTemplateID { get; set; }
        public int passwordTemplateEnforcementEnum { get; set; }
        public int PasswrodTemplateSelectionEnum { get; set; }

        public void Encrypt(HubInstance instance)
        {
            // Only Password is transformed, and Username and Domain stay in clear. Each call works
            // on the current value, so two Encrypt calls nest and Decrypt must follow once per
            // Encrypt. A null password passes through unchanged.
            Password = instance.Encrypt(Password);
        }

        public void Decrypt(HubInstance instance)
        {
            Password = instance.Decrypt(Password);
        }
    }
}
