/*
 * Converts between hub vault entries and Connection objects and reads vaults, groups and
 * permissions from a HubClient. Reading fetches a vault's entries, decrypts each entry's data with
 * the hub key, deserializes the JSON and tags the result with the vault and entry IDs. Writing
 * does the reverse: it resolves the connection's encrypted sensitive fields, re-encrypts
 * sensitives and passwords with fresh per-entry keys stored in the entry metadata, then encrypts
 * the whole JSON with the hub key. Per-entry password and sensitive keys are fetched from the
 * server on demand. Shared static state is the HubBusinessDataSourceService instance and the
 * Connection.ForceResolveSensitives flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Daldevel.Cloud.ApiWrapper.Models;
using Daldevel.Hub.Clients;
using Daldevel.Hub.Core.Authentication;
using Daldevel.Hub.Core.Entities;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using Newtonsoft.Json;

namespace Daldevel.Hub.Core
{
    public static class HubClientUtils
    {
        /// <summary>
        /// Shared by every caller; ConvertConnectionToEntry overwrites its RepositoryID on each
        /// call.
        /// </summary>
        public static HubBusinessDataSourceService HubBusinessDataSourceService { get; set; } = new HubBusinessDataSourceService();

        public static Connection ConvertBasicEntryToConnection(Entry entry, Guid repositoryID, byte[] hubKey)
        {
            // Only Session entries are converted; groups and other types give null, which callers
            // use to skip them.
            if (entry == null || entry.Data == null || entry.Metadata.Type != EntryType.Session)
            {
                return null;
            }

            // The data is decrypted with the hub key only, so password and sensitive fields inside
            // stay encrypted with their per-entry keys.
            string data = Cryptography.Managed.DecryptWithKeyAsUtf8String(entry.Data, hubKey);
            Connection connection = JsonManager.LoadObjectFromString<Connection>(data);
            connection.RepositoryID = repositoryID.ToString();
            connection.ID = entry.Id;
            return connection;
        }

        /// <summary>
        /// Mutates the connection passed in: its repository ID and security are reset, and unless
        /// excluded its sensitives and passwords are re-encrypted.
        /// </summary>
        public static Entry ConvertConnectionToEntry(HubClient hubClient, List<Connection> allNewPlusAlreadyExistingGroups, Connection connection, string vaultId, byte[] hubKey, bool excludeSensitivesOrPasswords = false)
        {
            HubBusinessDataSourceService.RepositoryID = vaultId;
            // Must be set before ResolveSensitives below, which parses RepositoryID as the vault
            // GUID to ask for the entry's key.
            connection.RepositoryID = vaultId;
            // Role override and per-entry permissions are cleared before the connection is stored.
            connection.Security.RoleOverride = SecurityRoleOverride.None;
            connection.Security.Permissions = Array.Empty<ConnectionPermission>();

            Entry entry = new Entry();
            entry.Id = connection.ID;
            entry.Metadata = new EntryMetadata();
            entry.Metadata.Name = connection.Name;
            entry.Metadata.Type = connection.ConnectionType == ConnectionType.Group ? EntryType.Group : EntryType.Session;
            entry.Metadata.VaultVersion = VaultVersion.V2;
            entry.Metadata.ConnectionType = (int)connection.ConnectionType;
            // Looks for the group whose path, trailing backslashes trimmed, equals the
            // connection's parent path. For example, a session with Group "Servers\Web" matches a
            // group whose Group is "Servers\Web\". With no match ParentId stays null.
            Connection parentGroupEntry = allNewPlusAlreadyExistingGroups.ToList().Find(new Predicate<Connection>(c => c.ConnectionType == ConnectionType.Group && c.Group.TrimEnd('\\').Equals(GetParentGroup(connection))));
            entry.Metadata.ParentId = parentGroupEntry?.ID;

            if (!excludeSensitivesOrPasswords)
            {
                // Sensitives still encrypted with the old per-entry key are decrypted first, so
                // the encryption below starts from plain values.
                ResolveSensitives(hubClient, connection);

                // A new random 32-byte key is made on each call for sensitives and another for
                // passwords. Each is stored Base64-encoded in the metadata and is what
                // ResolveSensitives and ResolvePasswords later fetch back.
                byte[] sensitiveKey = Cryptography.Managed.GenerateKey(32);
                connection.EncryptSensitives(sensitiveKey);
                entry.Metadata.SensitiveKey = Convert.ToBase64String(sensitiveKey);

                byte[] passwordKey = Cryptography.Managed.GenerateKey(32);
                connection.EncryptPasswords(passwordKey);
                entry.Metadata.PasswordKey = Convert.ToBase64String(passwordKey);
            }

            // When excludeSensitivesOrPasswords is true, fields are serialized as they are and the
            // metadata carries no keys.
            var connectionDataToInsert = JsonManager.SaveObjectToString(connection, Newtonsoft.Json.Formatting.None);

            entry.Data = Cryptography.Managed.EncryptWithKeyAsBase64String(connectionDataToInsert, hubKey);

            return entry;
        }

        /// <summary>
        /// Unlike ConvertBasicEntryToConnection, entries of any type are converted, groups
        /// included.
        /// </summary>
        public static Connection ConvertEntryToConnection(Entry entry, Guid repositoryID, byte[] hubKey)
        {
            if (entry == null || entry.Data == null)
            {
                return null;
            }

            string data = Cryptography.Managed.DecryptWithKeyAsUtf8String(entry.Data, hubKey);
            Connection connection = JsonManager.LoadObjectFromString<Connection>(data);
            connection.RepositoryID = repositoryID.ToString();
            connection.ID = entry.Id;
            return connection;
        }

        public static (Connection, bool, bool) GetBasicConnectionFromHubVault(HubClient hubClient, byte[] hubKey, Guid repositoryID, Guid connectionID)
        {
            // Fetches every entry of the vault and picks the one by ID; a missing entry or a
            // non-session entry gives (null, false, false).
            Entry entry = hubClient.GetEntries(repositoryID).FirstOrDefault(c => c.Id == connectionID);

            if (entry == null)
            {
                return (null, false, false);
            }

            Connection connection = ConvertBasicEntryToConnection(entry, repositoryID, hubKey);

            if (connection == null)
            {
                return (null, false, false);
            }

            try
            {
                // The static flag is on only while passwords are resolved. The finally block turns
                // it off even if the key request or the decryption throws, so other code does not
                // see it left set.
                Connection.ForceResolveSensitives = true;
                ResolvePasswords(hubClient, connection);
            }
            finally
            {
                Connection.ForceResolveSensitives = false;
            }

            // Access is granted by the permanent permission or by a temporary one; an absent
            // temporary value grants nothing.
            bool hasPasswordAccess = entry.AggregatedUserPermissions?.ViewPassword == true || entry.AggregatedUserTemporaryPermissions?.ViewPassword == true;
            bool hasExecuteAccess = entry.AggregatedUserPermissions?.ExecuteEntries == true || entry.AggregatedUserTemporaryPermissions?.ExecuteEntries == true;

            return (connection, hasPasswordAccess, hasExecuteAccess);
        }

        /// <summary>
        /// Session entries only, without resolving passwords or sensitives; a decryption or JSON
        /// failure on any entry propagates and no list is returned.
        /// </summary>
        public static List<Connection> GetBasicConnectionsFromHubVault(HubClient hubClient, byte[] hubKey, Guid repositoryID)
        {
            ICollection<Entry> entries = hubClient.GetEntries(repositoryID);
            List<Connection> connections = new List<Connection>();
            foreach (Entry e in entries)
            {
                Connection c = ConvertBasicEntryToConnection(e, repositoryID, hubKey);
                if (c != null)
                {
                    connections.Add(c);
                }
            }
            return connections;
        }

        /// <summary>
        /// Same as GetBasicConnectionsFromHubVault but keeps entries of every type, groups
        /// included.
        /// </summary>
        public static List<Connection> GetConnectionsFromHubVault(HubClient hubClient, byte[] hubKey, Guid repositoryID)
        {
            ICollection<Entry> entries = hubClient.GetEntries(repositoryID);
            List<Connection> connections = new List<Connection>();
            foreach (Entry e in entries)
            {
                Connection c = ConvertEntryToConnection(e, repositoryID, hubKey);
                if (c != null)
                {
                    connections.Add(c);
                }
            }
            return connections;
        }

        public static Group[] GetGroups(HubClient hubClient)
        {
            ICollection<Group> groups = hubClient.GetGroups();

            // A null collection from the client is passed on as null instead of an empty array.
            if (groups == null)
            {
                return null;
            }

            return groups.ToArray();
        }

        /// <summary>
        /// Returns (services, null) on success and (null, exception) on any failure. With no access
        /// token, either passed in or cached for the username, it returns (null, null), meaning
        /// neither a result nor an error.
        /// </summary>
        public static async Task<(UserService[], Exception)> GetPasswordHubUrls(string cloudUrl, string username, string accessToken = null)
        {
            try
            {
                if(accessToken == null)
                {
                    accessToken = LucidAuthenticationManager.LucidAuthenticationInformations.FirstOrDefault(a => a.CurrentUserEmail == username)?.AccessToken;
                }
                
                if (accessToken == null)
                {
                    return (null, null);
                }

                var handler = new HttpClientHandler { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate };
                var lucidHttpClient = new HttpClient(handler);

                // The API base address depends only on the suffix: a cloudUrl ending in "xyz"
                // selects the staging address, anything else the production one.
                lucidHttpClient.BaseAddress = new Uri(cloudUrl.EndsWith("xyz") ? "https://cloud.staging.example/api/" : "https://cloud.production.example/api/");

                // The access token is exchanged for a token ID. The response body, with its
                // surrounding quotes trimmed, is then sent as the "tokenId" header on the
                // user-services request.
                var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, "login/jwt");
                httpRequestMessage.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);

                var httpResponse = await lucidHttpClient.SendAsync(httpRequestMessage);
                var accessTokenResponse = (await httpResponse.Content.ReadAsStringAsync()).Trim('\"');

                lucidHttpClient.DefaultRequestHeaders.Add("tokenId", accessTokenResponse);

                var data = "";

                using (StreamReader sr = new StreamReader(await lucidHttpClient.GetStreamAsync("user-services")))
                {
                    data = sr.ReadToEnd();
                }

                // The JSON wraps the services in a Data property; only that array is returned.
                var dataService = JsonConvert.DeserializeObject<InfoMultipleDataEntity<UserService>>(data).Data;

                return (dataService, null);
            }
            catch (Exception e)
            {
                return (null, e);
            }
        }

        /// <summary>
        /// The user's direct permission on the vault merged with those of their groups, into a new
        /// object. Returns null when neither the user nor one of their groups has a permission.
        /// </summary>
        public static VaultPermission GetUserVaultPermission(string userID, Group[] groups, Vault vault)
        {
            // Stays null until a permission is found, so null means neither the user nor any of
            // their groups has one.
            VaultPermission userVaultPermission = null;

            if (vault.VaultPermissions.Users.ContainsKey(userID))
            {
                userVaultPermission = new VaultPermission();
                userVaultPermission.Merge(vault.VaultPermissions.Users[userID]);
            }

            foreach (Group group in groups)
            {
                // userID must be a GUID string here, or new Guid throws. Group keys are looked up
                // with Guid.ToString, the lowercase hyphenated form.
                if (group.UserIds.Contains(new Guid(userID)))
                {
                    if (vault.VaultPermissions.Groups.ContainsKey(group.Id.ToString()))
                    {
                        // A group's permission counts only when the user is a member and the vault
                        // lists that group; each such group is merged into the same object.
                        userVaultPermission ??= new VaultPermission();
                        userVaultPermission.Merge(vault.VaultPermissions.Groups[group.Id.ToString()]);
                    }
                }
            }

            return userVaultPermission;
        }

        /// <summary>
        /// A null client gives (null, null); any exception from the server is returned in the tuple
        /// instead of thrown.
        /// </summary>
        public static (Vault, Exception) GetVault(HubClient hubClient, Guid vaultID)
        {
            if (hubClient == null)
            {
                return (null, null);
            }

            try
            {
                Vault vault = hubClient.GetVault(vaultID);
                return (vault, null);
            }
            catch (Exception e)
            {
                return (null, e);
            }
        }

        public static (Vault[], Exception) GetVaults(HubClient hubClient)
        {
            if (hubClient == null)
            {
                return (null, null);
            }

            try
            {
                AuthenticatedUser hubUser = hubClient.GetCurrentUser();

                IEnumerable<Vault> vaults = hubClient.GetVaults();

                if (hubUser != null)
                {
                    // && binds tighter than ||, so this keeps active company vaults plus the
                    // user's own personal vault whatever its state. For example, a personal vault
                    // whose Id equals hubUser.VaultId is kept, and other personal vaults are
                    // dropped.
                    return (vaults.Where(v => v.Type == VaultType.Company && v.State == VaultState.Active || v.Type == VaultType.Personal && v.Id == hubUser.VaultId).ToArray(), null);
                }
                else
                {
                    // Without a current user, only active company vaults are returned.
                    return (vaults.Where(v => v.Type == VaultType.Company && v.State == VaultState.Active).ToArray(), null);
                }
            }
            catch (Exception e)
            {
                return (null, e);
            }
        }

        public static void ResolvePasswords(HubClient hubClient, Connection connection)
        {
            // Skips the server request when no password field is encrypted.
            if (!connection.IsAnyPasswordEncrypted())
            {
                return;
            }

            Guid repositoryID = Guid.Parse(connection.RepositoryID);
            // The password key response also carries the sensitive key, and both are needed to
            // decrypt the passwords. RepositoryID must parse as a GUID.
            EntryPassword entryPasswordKey = hubClient.GetEntryPasswordKey(repositoryID, connection.ID);
            byte[] passwordKey = Convert.FromBase64String(entryPasswordKey.PasswordKey);
            byte[] sensitiveKey = Convert.FromBase64String(entryPasswordKey.SensitiveKey);
            connection.DecryptPasswords(passwordKey, sensitiveKey);
        }

        public static void ResolveSensitives(HubClient hubClient, Connection connection)
        {
            if (!connection.IsAnySensitiveEncrypted())
            {
                return;
            }

            Guid repositoryID = Guid.Parse(connection.RepositoryID);
            // Fetches only the sensitive key for this entry, from the vault named by the
            // connection's RepositoryID.
            byte[] sensitiveKey = Convert.FromBase64String(hubClient.GetEntrySensitiveKey(repositoryID, connection.ID).SensitiveKey);
            connection.DecryptSensitives(sensitiveKey);
        }

        /// <summary>
        /// Gives the path a connection sits under. A group's ParentGroupName is returned with
        /// trailing backslashes trimmed, for example "Servers\" becomes "Servers". Any other type
        /// returns its Group as it is.
        /// </summary>
        private static string GetParentGroup(Connection connection)
        {
            if (connection.ConnectionType == ConnectionType.Group)
            {
                return connection.ParentGroupName.TrimEnd('\\');
            }
            return connection.Group;
        }
    }
}
