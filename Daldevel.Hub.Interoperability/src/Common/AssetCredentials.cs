/*
 * Carries an entry's credentials in the Hub's record: user, password and domain, where they come
 * from, and the password template with its enforcement and selection settings.
 */
namespace Daldevel.Hub.Interoperability.Common
{
    public class AssetCredentials
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public int PasswordQuality { get; set; }
        /// <summary>
        /// Null when the credentials are the entry's own.
        /// </summary>
        public AssetCredentialsSource? Source { get; set; }
        /// <summary>
        /// HubCredential keeps this entry's ID as SourceCredentialID, and Guid.Empty when it is
        /// null.
        /// </summary>
        public AssetEntrySummary SourceEntry { get; set; }
        public AssetPasswordTemplateSummary PasswordTemplate { get; set; }
        public int PasswordTemplateEnforcement { get; set; }
        public int PasswordTemplateSelection { get; set; }
    }
}
