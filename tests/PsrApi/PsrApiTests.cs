/*
 * Integration tests drive the PsrApi client against one in-process server that the tests of this
 * class share. They cover login with and without a second factor, container creation, filtering,
 * reading, updating and deletion, rights sharing, data bindings, forwarding rules, external links
 * and the AES helper. PsrServerFixture starts that server and creates three users, so state left
 * by earlier tests persists, and tests that count or search tag their containers with a fresh
 * GUID. Helpers log a user in by the name-plus-"-pw" convention the fixture uses, build a two-item
 * password container, and decrypt a named item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PsrApi;
using PsrApi.Data;
using PsrApi.Data.Enums;
using PsrApi.Internals.EncryptionHelpers;
using PsrServer;
using Xunit;

namespace Tests.PsrApi
{
    /// <summary>
    /// xUnit calls InitializeAsync once before the first test of PsrApiTests and DisposeAsync after
    /// the last, so the server and its users live for the whole class.
    /// </summary>
    public sealed class PsrServerFixture : IAsyncLifetime
    {
        public PsrStandInServer Server { get; private set; }
        /// <summary>
        /// Ids of alice and bob, kept so tests can name them in rights and fetch their public keys
        /// from the server; carol's id is not kept because she only takes part in login tests.
        /// </summary>
        public Guid Alice, Bob;

        public async Task InitializeAsync()
        {
            Server = await PsrStandInServer.Start();
            Alice = Server.AddUser("alice", "alice-pw");
            Bob = Server.AddUser("bob", "bob-pw");
            // Carol gets a third argument, the value her login callback later supplies as the
            // one-time token, and the login tests expect her, unlike alice and bob, to be asked
            // for a second factor.
            Server.AddUser("carol", "carol-pw", "424242");
        }

        public Task DisposeAsync() => Server.DisposeAsync().AsTask();
    }

    public class PsrApiTests : IClassFixture<PsrServerFixture>
    {
        private readonly PsrServerFixture _f;

        public PsrApiTests(PsrServerFixture fixture)
        {
            _f = fixture;
        }

        /// <summary>
        /// Each call creates a new client with its own session, and the password follows the
        /// fixture's user + "-pw" convention, so this works for alice and bob but not for carol.
        /// </summary>
        private async Task<global::PsrApi.PsrApi> Login(string user)
        {
            var api = new global::PsrApi.PsrApi(_f.Server.Address);
            await api.Login(user, user + "-pw");
            return api;
        }

        /// <summary>
        /// The User item keeps its text in Value while the Password item sets PlainTextValue; the
        /// listing test shows that the stored password item comes back with a null Value and is
        /// readable only through decryption.
        /// </summary>
        private static PsrContainer NewPassword(string name, string password) => new PsrContainer
        {
            ContainerType = PsrContainerType.Password,
            Name = name,
            Items = new List<PsrContainerItem>
            {
                new PsrContainerItem { Name = "User", ContainerItemType = PsrContainerItemType.ContainerItemText, Value = name + "-user" },
                new PsrContainerItem { Name = "Password", ContainerItemType = PsrContainerItemType.ContainerItemPassword, PlainTextValue = password }
            }
        };

        /// <summary>
        /// Takes three round trips: load the container, load the full item by the id found in the
        /// container's item list, then decrypt it. Single throws if the container has no item with
        /// that name, or more than one.
        /// </summary>
        private static async Task<string> Secret(global::PsrApi.PsrApi api, Guid containerId, string itemName = "Password")
        {
            var container = await api.ContainerManager.GetContainer(containerId);
            var item = await api.ContainerManager.GetContainerItem(container.Items.Single(i => i.Name == itemName).Id);
            return await api.ContainerManager.DecryptContainerItem(item, "test");
        }

        /// <summary>
        /// Returns the code of the PsrApiException the call throws; the assertion fails if it
        /// throws nothing or an exception of another type.
        /// </summary>
        private static async Task<PsrApiExceptionCode> Refused(Func<Task> login)
        {
            return (await Assert.ThrowsAsync<PsrApiException>(login)).Code;
        }

        [Fact]
        public async Task LoginWithAndWithoutMultiFactorAndLogout()
        {
            var api = await Login("alice");
            Assert.Equal("alice", api.CurrentUser.Name);
            await api.Logout();
            Assert.Null(api.CurrentUser);

            var carol = new global::PsrApi.PsrApi(_f.Server.Address);
            PsrMultiFactorAuthenticationRequest asked = null;
            // The callback receives the multi-factor request, records it for the
            // authenticator-type check, and fills the one-time-token field with the value
            // registered for carol in the fixture.
            await carol.Login("carol", "carol-pw", r =>
            {
                asked = r;
                r.RequiredFields.Single(f => f.Type == PsrMultiFactorField.OneTimeToken).Value = "424242";
            });
            Assert.Equal(PsrMultiFactorAuthType.GoogleAuthenticator, asked.AuthenticatorType);
            Assert.Equal("carol", carol.CurrentUser.Name);
        }

        [Fact]
        public async Task WrongPasswordOrSecondFactorIsRefused()
        {
            // Three refusals in turn: a wrong password, carol's correct password with no callback
            // to answer the second factor, and carol with a wrong token written into her first
            // required field.
            Assert.Equal(PsrApiExceptionCode.Unauthorized, await Refused(() => new global::PsrApi.PsrApi(_f.Server.Address).Login("alice", "wrong")));
            Assert.Equal(PsrApiExceptionCode.Unauthorized, await Refused(() => new global::PsrApi.PsrApi(_f.Server.Address).Login("carol", "carol-pw")));
            Assert.Equal(PsrApiExceptionCode.Unauthorized, await Refused(() => new global::PsrApi.PsrApi(_f.Server.Address)
                .Login("carol", "carol-pw", r => r.RequiredFields.First().Value = "000000")));
        }

        [Fact]
        public async Task ListFilterCountAndReadContainers()
        {
            var api = await Login("alice");
            // A fresh tag keeps the count to this test's two containers, even though the shared
            // server also holds containers from other tests.
            var tag = Guid.NewGuid().ToString("N");
            var mail = await api.ContainerManager.AddContainer(NewPassword("Mail " + tag, "mail-secret"), Guid.Empty);
            await api.ContainerManager.AddContainer(NewPassword("Bank " + tag, "bank-secret"), Guid.Empty);

            // The filter comes from the server and holds one content group. A search for the tag
            // matches both names, which gives the count of 2, and narrowing the search to "Mail "
            // + tag leaves only the mail container.
            var filter = await api.ContainerManager.GetContainerListFilter(PsrContainerType.Password, true);
            var content = filter.FilterGroups.OfType<PsrListFilterGroupContent>().Single();
            content.SearchList.Add(new PsrListFilterObjectContent { Search = tag, FilterActive = true });
            Assert.Equal(2, await api.ContainerManager.GetContainerCount(PsrContainerType.Password, filter));
            content.SearchList[0].Search = "Mail " + tag;
            var list = (await api.ContainerManager.GetContainerList(PsrContainerType.Password, filter)).ToList();
            Assert.Equal(mail.Id, Assert.Single(list).Id);

            var read = await api.ContainerManager.GetContainer(mail.Id);
            Assert.Equal("Mail " + tag + "-user", read.Items.Single(i => i.Name == "User").Value);
            // The password item read back carries no clear Value, yet Secret still decrypts it to
            // the original text.
            Assert.Null((await api.ContainerManager.GetContainerItem(read.Items.Single(i => i.Name == "Password").Id)).Value);
            Assert.Equal("mail-secret", await Secret(api, mail.Id));
        }

        [Fact]
        public async Task AddWithTemplateRightsUpdateAndDeleteContainer()
        {
            var alice = await Login("alice");
            // The template gives Bob read, write, delete and rights management on the new
            // container, and the steps that follow use these as Bob by decrypting, updating and
            // deleting it.
            var template = new PsrDataRightTemplate { LegitimateId = _f.Bob, Rights = PsrRights.RightRead | PsrRights.RightWrite | PsrRights.RightDelete | PsrRights.RightRight };
            var added = await alice.ContainerManager.AddContainer(NewPassword("Router", "router-secret"), Guid.NewGuid(), new List<PsrDataRightTemplate> { template });

            var bob = await Login("bob");
            Assert.Equal("router-secret", await Secret(bob, added.Id));

            var container = await bob.ContainerManager.GetContainer(added.Id);
            container.Name = "Router 2";
            container.Items.Add(new PsrContainerItem { Name = "PIN", ContainerItemType = PsrContainerItemType.ContainerItemPassword, PlainTextValue = "1234" });
            // After the update the original password must still decrypt and the new PIN item must
            // decrypt too, so the update keeps existing secrets and encrypts the added one.
            await bob.ContainerManager.UpdateContainer(container);
            Assert.Equal("Router 2", (await bob.ContainerManager.GetContainer(added.Id)).Name);
            Assert.Equal("router-secret", await Secret(bob, added.Id));
            Assert.Equal("1234", await Secret(bob, added.Id, "PIN"));

            await bob.ContainerManager.DeleteContainer(container);
            // Once the container is deleted, reading it fails with a service exception instead of
            // returning data.
            await Assert.ThrowsAsync<PsrServiceException>(() => bob.ContainerManager.GetContainer(added.Id));
        }

        [Fact]
        public async Task SaveRightsOnSeveralContainersSharesTheirSecrets()
        {
            var alice = await Login("alice");
            var first = await alice.ContainerManager.AddContainer(NewPassword("Wiki", "wiki-secret"), Guid.Empty);
            var second = await alice.ContainerManager.AddContainer(NewPassword("Mailbox", "mailbox-secret"), Guid.Empty);
            // Bob's entry carries his public key, taken from the server, next to his id, while
            // Alice keeps all rights and the owner flag in the same list.
            var bobUser = new PsrOrganisationUnitUser { Id = _f.Bob, PublicKey = _f.Server.PublicKeyOf(_f.Bob) };
            var rights = new List<PsrDataRight>
            {
                new PsrDataRight { LegitimateId = _f.Alice, Legitimate = alice.CurrentUser, Rights = PsrRights.RightAll, OwnerRight = true },
                new PsrDataRight { LegitimateId = _f.Bob, Legitimate = bobUser, Rights = PsrRights.RightRead }
            };
            var containers = new List<PsrData> { await alice.ContainerManager.GetContainer(first.Id), await alice.ContainerManager.GetContainer(second.Id) };
            // One call applies the list to both containers; Bob decrypting both secrets afterwards
            // shows that each one was shared with him.
            await alice.GenericRightManager.SaveRights(containers, rights, true, true);

            var bob = await Login("bob");
            Assert.Equal("wiki-secret", await Secret(bob, first.Id));
            Assert.Equal("mailbox-secret", await Secret(bob, second.Id));
        }

        [Fact]
        public async Task SaveRightsCompareModeAddsAndRemovesBits()
        {
            var alice = await Login("alice");
            var added = await alice.ContainerManager.AddContainer(NewPassword("Printer", "printer-secret"), Guid.Empty);
            var data = new List<PsrData> { await alice.ContainerManager.GetContainer(added.Id) };
            var own = new PsrDataRight { LegitimateId = _f.Alice, Legitimate = alice.CurrentUser, Rights = PsrRights.RightAll, OwnerRight = true };
            // Builds a fresh entry for Bob on each call, with his public key, so the two saves
            // differ only in the rights bits.
            PsrDataRight Bob(PsrRights rights) => new PsrDataRight
            {
                LegitimateId = _f.Bob, Legitimate = new PsrOrganisationUnitUser { Id = _f.Bob, PublicKey = _f.Server.PublicKeyOf(_f.Bob) }, Rights = rights
            };
            // The first save grants Read and Delete and the second Read and Write. Bob can then
            // rename the container but deleting it throws, so the second save both added Write and
            // dropped Delete.
            await alice.GenericRightManager.SaveRights(data, new List<PsrDataRight> { own, Bob(PsrRights.RightRead | PsrRights.RightDelete) }, false, false);
            await alice.GenericRightManager.SaveRights(data, new List<PsrDataRight> { own, Bob(PsrRights.RightRead | PsrRights.RightWrite) }, false, false);

            var bob = await Login("bob");
            var container = await bob.ContainerManager.GetContainer(added.Id);
            container.Name = "Printer 2";
            await bob.ContainerManager.UpdateContainer(container);
            await Assert.ThrowsAsync<PsrServiceException>(() => bob.ContainerManager.DeleteContainer(container));
        }

        [Fact]
        public async Task SaveRightsWithInheritOnAGroupReachesItsChildGroups()
        {
            var alice = await Login("alice");
            // Both groups are created directly on the server and owned by Alice, with the child
            // placed under the parent.
            var parent = _f.Server.AddGroup(_f.Alice);
            var child = _f.Server.AddGroup(_f.Alice, parent);
            var rights = new List<PsrDataRight>
            {
                new PsrDataRight { LegitimateId = _f.Alice, Legitimate = alice.CurrentUser, Rights = PsrRights.RightAll, OwnerRight = true },
                new PsrDataRight { LegitimateId = _f.Bob, Legitimate = new PsrOrganisationUnitUser { Id = _f.Bob, PublicKey = _f.Server.PublicKeyOf(_f.Bob) }, Rights = PsrRights.RightAll }
            };
            await alice.GenericRightManager.SaveRights(new List<PsrData> { new PsrOrganisationUnitGroup { Id = parent } }, rights, true, true);

            var bob = await Login("bob");
            // No assertion follows: the test passes when Bob's save on the child group, on which
            // Alice granted him nothing directly, completes without throwing.
            await bob.GenericRightManager.SaveRights(new List<PsrData> { new PsrOrganisationUnitGroup { Id = child } }, rights, false, true);
        }

        [Fact]
        public void TriggerAlertKeepsItsTimeStamp()
        {
            var alert = JsonConvert.DeserializeObject<PsrNotifyTriggerAlert>("{\"TimeStampUtc\":\"2024-05-01T10:30:00Z\"}");
            // DateTime equality compares ticks only, so this checks the instant parsed from the
            // ISO string with its trailing Z and not its Kind. Comparing as object lets the call
            // compile whatever the declared type of TimeStampUtc is.
            Assert.Equal<object>(new DateTime(2024, 5, 1, 10, 30, 0, DateTimeKind.Utc), alert.TimeStampUtc);
        }

        [Fact]
        public async Task DataBindingsAndForwardingRules()
        {
            var api = await Login("alice");
            Guid parent = Guid.NewGuid(), child = Guid.NewGuid(), other = Guid.NewGuid();
            var bindings = api.DataBindingManager;
            // Child is bound under parent as a password and other under the same parent as a
            // document. Removing child's binding leaves other as the parent's only binding, and
            // removing all of other's bindings empties the list.
            await bindings.AddDataBinding(child, PsrEntityObjectType.EntityObjectTypePassword, parent, PsrEntityObjectType.EntityObjectTypeGroup);
            await bindings.AddDataBinding(other, PsrEntityObjectType.EntityObjectTypeDocument, parent, PsrEntityObjectType.EntityObjectTypeGroup);
            Assert.Equal(parent, Assert.Single(await bindings.GetDataBindingsByData(child, PsrEntityObjectType.EntityObjectTypeGroup)).ParentDataId);
            Assert.Equal(other, Assert.Single(await bindings.GetDataBindingsByParent(parent, PsrEntityObjectType.EntityObjectTypeDocument)).DataId);
            await bindings.RemoveDataBinding(child, parent);
            Assert.Equal(other, Assert.Single(await bindings.GetDataBindingsByParent(parent)).DataId);
            await bindings.RemoveAllDataBinding(other);
            Assert.Empty(await bindings.GetDataBindingsByParent(parent));

            var rules = api.ForwardingRuleManager;
            // The returned rule carries the id that the later update, list lookup and delete rely
            // on.
            var rule = await rules.AddForwardingRule(new PsrForwardingRule { DescriptiveName = "to file", ForwardingParameters = "/var/log/psr" });
            rule.DescriptiveName = "to syslog";
            await rules.UpdateForwardingRule(rule);
            Assert.Equal("to syslog", (await rules.GetForwardingRuleList()).Single(r => r.Id == rule.Id).DescriptiveName);
            await rules.DeleteForwardingRule(rule);
            Assert.DoesNotContain(await rules.GetForwardingRuleList(), r => r.Id == rule.Id);
        }

        [Fact]
        public void ExternalLink()
        {
            // There is no login here, because the link is built without any server call and the
            // address only satisfies the constructor.
            var api = new global::PsrApi.PsrApi("localhost");
            Guid id = Guid.NewGuid(), parent = Guid.NewGuid();
            // A GUID's 16 bytes encode to 24 Base64 characters, the last two being == padding.
            // Taking the first 22 drops the padding, and replacing / and + gives a URL-safe form.
            string Short(Guid g) => Convert.ToBase64String(g.ToByteArray()).Replace("/", "_").Replace("+", "-").Substring(0, 22);
            var link = api.ExternalLinkManager.GetExternalLink(PsrExternalLinkType.Rdp, id, PsrExternalLinkType.Password, parent);
            Assert.Equal($"3:{Short(id)};0:{Short(parent)}", Encoding.UTF8.GetString(Convert.FromBase64String(link.Substring("ps8://".Length))));
        }

        [Fact]
        public void AesBytesAndFiles()
        {
            var key = RandomNumberGenerator.GetBytes(32);
            // Built from the key alone, the instance supplies its own IV; a second instance with
            // the same key and that IV must reverse the encryption.
            var aes = new PsrAes(key);
            var clear = Encoding.UTF8.GetBytes("some secret bytes");
            Assert.Equal(clear, new PsrAes(key, aes.Iv).Decrypt(aes.Encrypt(clear)));

            var dir = Directory.CreateTempSubdirectory().FullName;
            string plain = Path.Combine(dir, "plain"), cipher = Path.Combine(dir, "cipher");
            File.WriteAllBytes(plain, clear);
            // Before FileEncrypt writes to it, the target file already holds 100 zero bytes, more
            // than the 17 bytes of the plaintext.
            File.WriteAllBytes(cipher, new byte[100]);
            aes.FileEncrypt(plain, cipher);
            // Decrypts the file into a stream whose bytes must equal the original plaintext; the
            // using block disposes the stream before the directory is removed.
            using (var stream = new PsrAes(key, aes.Iv).StreamDecrypt(cipher))
            {
                Assert.Equal(clear, stream.ToArray());
            }
            Directory.Delete(dir, true);
        }
    }
}
