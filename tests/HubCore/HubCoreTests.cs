/*
 * Drives the Hub client code through HubStandInServer: each test starts a server, registers users
 * with SignIn, connects with Connect, and then stores or reads entries, vaults, groups and
 * permissions. SignIn adds a user on the server and puts that user's tokens and keys into
 * LucidAuthenticationManager's list, which ConnectToHub later searches by email. Tests that alter
 * or check tokens work on that same shared list. Store converts a Connection with the login's hub
 * key and pushes the serialized Entry to the server, so reads go back through the client's own
 * decoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Daldevel.Cryptography;
using Daldevel.Hub.Clients;
using Daldevel.Hub.Core;
using Daldevel.Hub.Core.Authentication;
using Daldevel.Hub.Core.Entities;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Properties;
using HubServer;
using Newtonsoft.Json;
using Xunit;

namespace Tests.HubCore
{
    /// <summary>
    /// The jobs of Daldevel.Hub.Core (008) through its own code against the Hub stand-in
    /// (stubs/HubServer). In the "Program" collection: 004's entries keep process-wide state.
    /// </summary>
    [Collection("Program")]
    public class HubCoreTests
    {
        // A user of the hub whose cloud sign-in the client holds, as the sign-in hands it over.
        private static HubStandInSignIn SignIn(HubStandInServer hub)
        {
            // The address is random on each call, so several users can be signed in on one server
            // and found by email in the shared list.
            HubStandInSignIn s = hub.AddUser(Guid.NewGuid().ToString("N") + "@example.test");
            // Registering here is the precondition for ConnectToHub. The no-sign-in case shows
            // that an email missing from this list gives Could not find lucid authentication.
            LucidAuthenticationManager.AddLucidAuthenticationInformation(new LucidAuthenticationInformation
            {
                CurrentUserEmail = s.Email, CurrentUserId = s.UserId, AccessToken = s.AccessToken, RefreshToken = s.RefreshToken,
                ClientID = s.ClientId, Authority = s.Authority, KeyPair = new KeyPair { PrivateKey = s.PrivateKey },
                EncryptedUserPrivateKey = s.EncryptedUserPrivateKey
            });
            return s;
        }

        private static async Task<HubAuthenticationResponse> Connect(HubStandInServer hub, HubStandInSignIn s)
        {
            // The assertion message is the error text from the connection, so a failed connection
            // shows its reason.
            HubAuthenticationResponse login = await HubAuthenticationManager.ConnectToHub(hub.Address, s.Email);
            Assert.True(login.isSuccess, login.ErrorMessage);
            return login;
        }

        // The entry converted by 008 and handed to the hub as the client sends it.
        private static Entry Store(HubStandInServer hub, HubAuthenticationResponse login, Guid vault, Connection connection, params Connection[] groups)
        {
            // The entry's parent is taken from groups. The tests expect ParentId to be the folder
            // one level above the connection's Group path.
            Entry entry = HubClientUtils.ConvertConnectionToEntry(login.HubClient, groups.ToList(), connection, vault.ToString(), login.HubKey);
            // The entry is serialized with Newtonsoft as the client sends it and put straight into
            // the vault on the server.
            hub.PutEntry(vault, JsonConvert.SerializeObject(entry));
            return entry;
        }

        private static Connection Ssh(string name, string password, string passPhrase, string group = "")
        {
            var connection = new Connection { Name = name, ConnectionType = ConnectionType.SSHShell, Group = group };
            // Password and PrivateKeyPassPhrase live on Terminal, and either may be null.
            connection.Terminal.Password = password;
            connection.Terminal.PrivateKeyPassPhrase = passPhrase;
            return connection;
        }

        [Fact]
        public async Task ConnectToHubUnwrapsTheHubKeyOfEveryUser()
        {
            await using HubStandInServer hub = await HubStandInServer.Start();

            HubAuthenticationResponse alice = await Connect(hub, SignIn(hub));
            HubAuthenticationResponse bob = await Connect(hub, SignIn(hub));

            Assert.NotNull(alice.HubClient);
            // The hub key is 32 bytes and the same for both users, so each user's connection
            // yields the one shared key.
            Assert.Equal(32, alice.HubKey.Length);
            Assert.Equal(alice.HubKey, bob.HubKey);
        }

        [Theory]
        [InlineData("no sign-in", "Could not find lucid authentication")]
        [InlineData("old server", null)]
        [InlineData("disabled user", "Access denied")]
        [InlineData("foreign key", "Please contact your administrator to request an invitation.")]
        [InlineData("login refused", "Unknown error")]
        public async Task ConnectToHubRefuses(string refusal, string message)
        {
            await using HubStandInServer hub = await HubStandInServer.Start();
            HubStandInSignIn s = SignIn(hub);
            string email = s.Email;
            // Each case breaks one precondition of ConnectToHub: an unknown email, an old server
            // version (the expected text then comes from the resources), a disabled user, another
            // user's encrypted private key, or a blocked platform.
            switch (refusal)
            {
                case "no sign-in": email = "nobody@example.test"; break;
                case "old server": hub.Version = "2019.4.1.0"; message = MsgResources.YourDaldevelPasswordHubVersionIsOutdatedPleaseUseMigratorToUpgrade; break;
                case "disabled user": hub.SetUserEnabled(s.UserId, false); break;
                // The user's stored encrypted private key is replaced by a second user's, so this
                // user's key material no longer matches the server.
                case "foreign key": LucidAuthenticationManager.LucidAuthenticationInformations.Single(a => a.CurrentUserEmail == email).EncryptedUserPrivateKey = SignIn(hub).EncryptedUserPrivateKey; break;
                case "login refused": hub.BlockPlatform((int)HubPlatform.Rdm); break;
            }

            HubAuthenticationResponse login = await HubAuthenticationManager.ConnectToHub(hub.Address, email);

            Assert.False(login.isSuccess);
            // ErrorMessage must equal the expected text exactly. For the old server the null from
            // InlineData has been replaced in the switch.
            Assert.Equal(message, login.ErrorMessage);
        }

        [Fact]
        public async Task EntryGoesToTheVaultAndBackWithItsPasswords()
        {
            await using HubStandInServer hub = await HubStandInServer.Start();
            HubStandInSignIn s = SignIn(hub);
            HubAuthenticationResponse login = await Connect(hub, s);
            var folder = new Connection { Name = "Servers", ConnectionType = ConnectionType.Group, Group = "Servers" };
            var rdp = new Connection { Name = "build01", ConnectionType = ConnectionType.RDP, Group = "Servers", HostPassword = "s3cret" };

            // subfolder is passed among the groups in the first Store but must not become the RDP
            // entry's parent, because its Group path is Servers\Linux, not Servers.
            var subfolder = new Connection { Name = "Linux", ConnectionType = ConnectionType.Group, Group = "Servers\\Linux" };

            Entry entry = Store(hub, login, s.PersonalVaultId, rdp, folder, subfolder);
            Connection back = HubClientUtils.ConvertEntryToConnection(entry, s.PersonalVaultId, login.HubKey);
            // HostPassword is compared only after ResolvePasswords has run through the client.
            HubClientUtils.ResolvePasswords(login.HubClient, back);

            Assert.Equal(folder.ID, entry.Metadata.ParentId);
            // For a folder entry the parent is one level up: Servers\Linux gets the ID of Servers.
            Assert.Equal(folder.ID, Store(hub, login, s.PersonalVaultId, subfolder, folder, subfolder).Metadata.ParentId);
            Assert.Equal(EntryType.Session, entry.Metadata.Type);
            Assert.Equal(("build01", "s3cret", rdp.ID), (back.Name, back.HostPassword, back.ID));
        }

        [Fact]
        public async Task VaultEntriesAreReadAsConnectionsSingleAndAll()
        {
            await using HubStandInServer hub = await HubStandInServer.Start();
            HubStandInSignIn s = SignIn(hub);
            HubAuthenticationResponse login = await Connect(hub, s);
            Guid vault = hub.AddVault();
            // The vault right allows running entries but not viewing passwords. The single read
            // must still carry pw1 and phrase1, and it reports the two rights separately.
            hub.SetUserPermission(vault, s.UserId, viewPassword: false, executeEntries: true);
            var folder = new Connection { Name = "Servers", ConnectionType = ConnectionType.Group, Group = "Servers" };
            Store(hub, login, vault, folder);
            Entry ssh = Store(hub, login, vault, Ssh("web01", "pw1", "phrase1", "Servers"), folder);

            var (connection, canViewPassword, canExecute) = HubClientUtils.GetBasicConnectionFromHubVault(login.HubClient, login.HubKey, vault, ssh.Id);
            // GetBasicConnectionsFromHubVault returns sessions only, so the Servers folder is left
            // out. GetConnectionsFromHubVault returns both and sets each RepositoryID to the vault
            // ID.
            List<Connection> sessions = HubClientUtils.GetBasicConnectionsFromHubVault(login.HubClient, login.HubKey, vault);
            List<Connection> all = HubClientUtils.GetConnectionsFromHubVault(login.HubClient, login.HubKey, vault);

            Assert.Equal(("web01", "pw1", "phrase1", false, true), (connection.Name, connection.Terminal.Password, connection.Terminal.PrivateKeyPassPhrase, canViewPassword, canExecute));
            Assert.Equal(new[] { "web01" }, sessions.Select(c => c.Name));
            Assert.Equal(new[] { "Servers", "web01" }, all.Select(c => c.Name).OrderBy(n => n));
            Assert.All(all, c => Assert.Equal(vault.ToString(), c.RepositoryID));
        }

        [Fact]
        public async Task TemporaryGrantGivesPasswordViewWithoutVaultRight()
        {
            await using HubStandInServer hub = await HubStandInServer.Start();
            HubStandInSignIn s = SignIn(hub);
            HubAuthenticationResponse login = await Connect(hub, s);
            Guid vault = hub.AddVault();
            // The vault grants nothing, the temporary grant turns on password view, and its null
            // execute right leaves canExecute false.
            hub.SetUserPermission(vault, s.UserId, viewPassword: false, executeEntries: false);
            Entry entry = Store(hub, login, vault, Ssh("db01", "pw", null));
            hub.GrantTemporary(entry.Id, s.UserId, viewPassword: true, executeEntries: null);

            var (connection, canViewPassword, canExecute) = HubClientUtils.GetBasicConnectionFromHubVault(login.HubClient, login.HubKey, vault, entry.Id);

            Assert.Equal(("pw", true, false), (connection.Terminal.Password, canViewPassword, canExecute));
        }

        [Fact]
        public async Task PasswordsAndSensitivesAreResolved()
        {
            await using HubStandInServer hub = await HubStandInServer.Start();
            HubStandInSignIn s = SignIn(hub);
            HubAuthenticationResponse login = await Connect(hub, s);
            Store(hub, login, s.PersonalVaultId, Ssh("web01", "pw1", "phrase1"));
            // In a bulk read the password and passphrase come back still encrypted.
            // ResolveSensitives decrypts the passphrase and sets ArePasswordsEncrypted, and
            // ResolvePasswords then fills in the password.
            Connection connection = HubClientUtils.GetConnectionsFromHubVault(login.HubClient, login.HubKey, s.PersonalVaultId).Single();
            Assert.NotEqual(("pw1", "phrase1"), (connection.Terminal.Password, connection.Terminal.PrivateKeyPassPhrase));

            HubClientUtils.ResolveSensitives(login.HubClient, connection);
            Assert.Equal(("phrase1", true), (connection.Terminal.PrivateKeyPassPhrase, connection.ArePasswordsEncrypted));
            HubClientUtils.ResolvePasswords(login.HubClient, connection);
            Assert.Equal("pw1", connection.Terminal.Password);
        }

        [Fact]
        public async Task SavingAReadEntryAgainKeepsItsSensitivesUnderNewKeys()
        {
            await using HubStandInServer hub = await HubStandInServer.Start();
            HubStandInSignIn s = SignIn(hub);
            HubAuthenticationResponse login = await Connect(hub, s);
            Entry first = Store(hub, login, s.PersonalVaultId, Ssh("web01", null, "phrase1"));
            Connection read = HubClientUtils.GetConnectionsFromHubVault(login.HubClient, login.HubKey, s.PersonalVaultId).Single();

            // The stored sensitives are still encrypted with the entry's old key.
            Entry second = Store(hub, login, s.PersonalVaultId, read);
            // After the second save the entry has a new SensitiveKey, and ResolveSensitives must
            // still give phrase1.
            Connection again = HubClientUtils.GetConnectionsFromHubVault(login.HubClient, login.HubKey, s.PersonalVaultId).Single();
            HubClientUtils.ResolveSensitives(login.HubClient, again);

            Assert.NotEqual(first.Metadata.SensitiveKey, second.Metadata.SensitiveKey);
            Assert.Equal("phrase1", again.Terminal.PrivateKeyPassPhrase);
        }

        [Fact]
        public async Task VaultsGroupsAndTheUsersVaultPermission()
        {
            await using HubStandInServer hub = await HubStandInServer.Start();
            HubStandInSignIn s = SignIn(hub);
            HubStandInSignIn other = SignIn(hub);
            HubAuthenticationResponse login = await Connect(hub, s);
            // direct is granted to the user and to a group, throughGroup only to the group,
            // inactive is not active, and the other user's personal vault is shared with this
            // user. The expected list leaves out inactive and the other personal vault.
            Guid direct = hub.AddVault(), throughGroup = hub.AddVault(), inactive = hub.AddVault(active: false);
            Guid group = hub.AddGroup(s.UserId, other.UserId);
            hub.SetUserPermission(direct, s.UserId, viewPassword: true, executeEntries: false);
            hub.SetGroupPermission(direct, group, viewPassword: false, executeEntries: true);
            hub.SetGroupPermission(throughGroup, group, viewPassword: false, executeEntries: true);
            hub.SetUserPermission(inactive, s.UserId, viewPassword: true, executeEntries: true);
            hub.SetUserPermission(other.PersonalVaultId, s.UserId, viewPassword: true, executeEntries: true);

            var (vaults, error) = HubClientUtils.GetVaults(login.HubClient);
            Group[] groups = HubClientUtils.GetGroups(login.HubClient);
            var (vault, vaultError) = HubClientUtils.GetVault(login.HubClient, direct);
            // GetUserVaultPermission merges the user's own grant with the grants of the groups the
            // user is in. On direct, the user's view right and the group's execute right give
            // true, true, while the stored user grant alone keeps ExecuteEntries false.
            VaultPermission both = HubClientUtils.GetUserVaultPermission(s.UserId.ToString(), groups, vault);
            VaultPermission viaGroup = HubClientUtils.GetUserVaultPermission(s.UserId.ToString(), groups, HubClientUtils.GetVault(login.HubClient, throughGroup).Item1);

            Assert.Null(error ?? vaultError);
            Assert.Equal(new[] { s.PersonalVaultId, direct, throughGroup }.OrderBy(g => g), vaults.Select(v => v.Id).OrderBy(g => g));
            Assert.Equal(group, Assert.Single(groups).Id);
            Assert.Equal((true, true), (both.ViewPassword, both.ExecuteEntries));
            Assert.Equal((false, true), (viaGroup.ViewPassword, viaGroup.ExecuteEntries));
            Assert.False(vault.VaultPermissions.Users[s.UserId.ToString()].ExecuteEntries);
        }

        [Fact]
        public async Task NoVaultPermissionWithoutUserOrGroupGrant()
        {
            await using HubStandInServer hub = await HubStandInServer.Start();
            HubStandInSignIn s = SignIn(hub);
            HubStandInSignIn other = SignIn(hub);
            HubAuthenticationResponse login = await Connect(hub, s);
            Guid vault = hub.AddVault();
            hub.SetUserPermission(vault, s.UserId, viewPassword: true, executeEntries: true);
            // Both grants name only s, and the other user is in neither, so the result is null
            // rather than a permission with every right off.
            hub.SetGroupPermission(vault, hub.AddGroup(s.UserId), viewPassword: true, executeEntries: true);

            Vault read = HubClientUtils.GetVault(login.HubClient, vault).Item1;

            Assert.Null(HubClientUtils.GetUserVaultPermission(other.UserId.ToString(), HubClientUtils.GetGroups(login.HubClient), read));
        }

        [Fact]
        public async Task ExpiredTokenIsRefreshedAndTheRequestResent()
        {
            await using HubStandInServer hub = await HubStandInServer.Start();
            HubStandInSignIn s = SignIn(hub);
            HubAuthenticationResponse login = await Connect(hub, s);
            // Once the token has expired, GetVaults must refresh with the stored refresh token,
            // resend the request, and write the new token pair back into the shared list.
            hub.ExpireAccessToken(s.AccessToken);

            var (vaults, error) = HubClientUtils.GetVaults(login.HubClient);

            Assert.Null(error);
            Assert.Equal(s.PersonalVaultId, Assert.Single(vaults).Id);
            var stored = LucidAuthenticationManager.LucidAuthenticationInformations.Single(a => a.CurrentUserEmail == s.Email);
            Assert.NotEqual(s.AccessToken, stored.AccessToken);
            Assert.NotEqual(s.RefreshToken, stored.RefreshToken);
        }

        [Fact]
        public async Task RefusedRefreshGivesTheUnauthorizedAnswer()
        {
            await using HubStandInServer hub = await HubStandInServer.Start();
            HubStandInSignIn s = SignIn(hub);
            HubAuthenticationResponse login = await Connect(hub, s);
            // With an unknown refresh token the refresh is refused, so GetVaults returns null
            // vaults and a HubClientException with status 401.
            LucidAuthenticationManager.LucidAuthenticationInformations.Single(a => a.CurrentUserEmail == s.Email).RefreshToken = "unknown";
            hub.ExpireAccessToken(s.AccessToken);

            var (vaults, error) = HubClientUtils.GetVaults(login.HubClient);

            Assert.Null(vaults);
            Assert.Equal(401, Assert.IsType<HubClientException>(error).StatusCode);
        }

        [Fact]
        public async Task PasswordHubServicesOfTheUser()
        {
            await using HubStandInServer hub = await HubStandInServer.Start();
            HubStandInSignIn s = SignIn(hub);
            hub.AddUserService(s.UserId, "Password Hub", "https://acme.hub.example");
            // DefaultProxy is process-wide, so the previous one is saved and restored in finally.
            IWebProxy previous = HttpClient.DefaultProxy;
            // The run's setting: the cloud hosts the code names are reached through the stand-in's proxy.
            HttpClient.DefaultProxy = new WebProxy(hub.CloudProxy, true);
            try
            {
                // Without a third argument, the user's single registered service comes back with
                // its name and URL. With expired as the third argument the services are null and
                // the error is set.
                var (services, error) = await HubClientUtils.GetPasswordHubUrls("https://acme.hub.example", s.Email);
                var (none, refused) = await HubClientUtils.GetPasswordHubUrls("https://acme.hub.example", s.Email, "expired");

                Assert.Null(error);
                Assert.Equal(("Password Hub", "https://acme.hub.example"), (Assert.Single(services).Name, services[0].Url));
                Assert.Null(none);
                Assert.NotNull(refused);
            }
            finally
            {
                HttpClient.DefaultProxy = previous;
            }
        }
    }
}
