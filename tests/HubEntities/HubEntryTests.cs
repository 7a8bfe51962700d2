/*
 * Checks that each hub entry type turns into an `AssetEntry` with `ToAsset` and is read back
 * through its constructor that takes one. `Filled` uses reflection to set every writable declared
 * property to a value from `Sample`, which tells the properties apart, and a lost value shows as a
 * difference in the JSON. The asset or property JSON is compared before and after the round trip.
 * Other tests cover the masked descriptions, encryption and decryption, the skipping of unknown
 * property keys, and the fallback rules for document extensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using Daldevel.Cryptography;
using Daldevel.Hub.Interoperability.Attributes;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Hub.Interoperability.Entities.Entries;
using Daldevel.Hub.Interoperability.Entities.Entries.Property;
using Daldevel.Hub.Interoperability.Entities.Instances;
using Newtonsoft.Json;
using Xunit;

namespace Tests.HubEntities
{
    public class HubEntryTests
    {
        /// <summary>
        /// The 23 entry types, each paired with the definition key that a new instance must report.
        /// </summary>
        public static TheoryData<Type, string> EntryTypes => new TheoryData<Type, string>
        {
            { typeof(CommandLineEntry), "!CommandLine" }, { typeof(ComputerEntry), "!Host" },
            { typeof(ContactEntry), "!Contact" }, { typeof(CredentialEntry), "!Credentials" },
            { typeof(CreditCardEntry), "!CreditCard" }, { typeof(DocumentEntry), "!Document" },
            { typeof(DriverLicenseEntry), "!DriverLicense" }, { typeof(EmailAccountEntry), "!EmailAccount" },
            { typeof(MembershipEntry), "!Membership" }, { typeof(PassportEntry), "!Passport" },
            { typeof(RDPEntry), "!RDPConnection" }, { typeof(SINEntry), "!SIN" },
            { typeof(SSHPortForwardEntry), "!SshPortForward" }, { typeof(SSHShellEntry), "!SshShell" },
            { typeof(SSHTunnelEntry), "!SshTunnel" }, { typeof(SafetyDepositEntry), "!SafetyDeposit" },
            { typeof(SecureNoteEntry), "!Note" }, { typeof(SoftwareLicenseEntry), "!SoftwareLicense" },
            { typeof(TelnetEntry), "!Telnet" }, { typeof(VNCEntry), "!VNCConnection" },
            { typeof(WaykEntry), "!WaykConnection" }, { typeof(WebsiteEntry), "!WebLogin" },
            { typeof(WifiEntry), "!Wifi" }
        };

        [Theory, MemberData(nameof(EntryTypes))]
        public void NewEntryCarriesItsKeyAndRoundTripKeepsEveryWrittenValue(Type type, string key)
        {
            // The parameterless constructor must already set the key.
            HubEntry entry = (HubEntry)Activator.CreateInstance(type);
            Assert.Equal(key, entry.EntryDefinitionKey);

            AssetEntry asset = Filled(entry).ToAsset();
            Assert.Equal(key, asset.EntryDefinitionKey);
            foreach (AssetProperty p in asset.Properties)
            {
                // Takes the first non-empty value array, checking string, integer, boolean and
                // date in that order, and gives 0 when all are empty.
                AssetPropertyType kind = p.StringValues?.Length > 0 ? AssetPropertyType.String
                    : p.IntegerValues?.Length > 0 ? AssetPropertyType.Integer
                    : p.BooleanValues?.Length > 0 ? AssetPropertyType.Boolean
                    : p.DateValues?.Length > 0 ? AssetPropertyType.Date : 0;
                // `HasFlag(0)` is always true, so a property that holds no values passes whatever
                // its declared type.
                Assert.True(p.Type.HasFlag(kind), $"{p.PropertyDefinitionKey} holds {kind} values but is typed {p.Type}");
            }

            // Reads the asset back through the type's constructor that takes an `AssetEntry`.
            HubEntry back = (HubEntry)Activator.CreateInstance(type, asset);
            // Matching JSON from the second export shows that no written value was dropped or
            // changed.
            Assert.Equal(JsonConvert.SerializeObject(asset), JsonConvert.SerializeObject(back.ToAsset()));
        }

        /// <summary>
        /// For the connection types, every property that carries a definition-key attribute must
        /// have the same value after a save and read back.
        /// </summary>
        [Theory]
        [InlineData(typeof(CommandLineEntry))]
        [InlineData(typeof(RDPEntry))]
        [InlineData(typeof(SSHShellEntry))]
        [InlineData(typeof(SSHPortForwardEntry))]
        [InlineData(typeof(SSHTunnelEntry))]
        [InlineData(typeof(TelnetEntry))]
        [InlineData(typeof(VNCEntry))]
        [InlineData(typeof(WaykEntry))]
        public void SavingKeepsEverySettingTheEntryReads(Type type)
        {
            HubEntry entry = Filled((HubEntry)Activator.CreateInstance(type));
            HubEntry back = (HubEntry)Activator.CreateInstance(type, entry.ToAsset());
            // Values are compared as JSON, so arrays and lists match by content rather than by
            // reference.
            foreach (PropertyInfo p in type.GetProperties().Where(p => p.GetCustomAttribute<PropertyDefinitionKeyAttribute>() != null))
                Assert.True(JsonConvert.SerializeObject(p.GetValue(entry)) == JsonConvert.SerializeObject(p.GetValue(back)), $"{p.Name} is lost on save");
        }

        [Theory]
        [InlineData(typeof(SSHPortForwardEntry))]
        [InlineData(typeof(SSHShellEntry))]
        public void SavingMarksALinkedCredentialAsLinked(Type type)
        {
            HubEntry entry = (HubEntry)Activator.CreateInstance(type);
            // A new entry already has a `Credential`; giving it a source ID alone is enough for
            // the saved credentials to be marked as linked.
            entry.Credential.SourceCredentialID = Guid.NewGuid();
            Assert.Equal(AssetCredentialsSource.LinkedCredentials, entry.ToAsset().Credentials.Source);
        }

        /// <summary>
        /// Expected summaries. A default port is left out (RDP 3389, SSH 22 or 0, Telnet 23, VNC
        /// 5900), while any other port is added after a colon. Numbers are masked: 16 card digits
        /// give 12 stars and the last 4, the 11-character licence keeps its first 3, the passport
        /// keeps its last 4, and the SIN keeps its last 3 in a dashed pattern. A website uses its
        /// first URL.
        /// </summary>
        public static TheoryData<HubEntry, string> Descriptions => new TheoryData<HubEntry, string>
        {
            { new RDPEntry { HostName = "srv", Port = 3389 }, "srv" },
            { new RDPEntry { HostName = "srv", Port = 3390 }, "srv:3390" },
            { new SSHShellEntry { Host = "srv", HostPort = 22 }, "srv" },
            { new SSHTunnelEntry { Host = "srv", HostPort = 2222 }, "srv:2222" },
            { new SSHPortForwardEntry { Host = "srv", HostPort = 0 }, "srv" },
            { new TelnetEntry { Host = "box", HostPort = 23 }, "box" },
            { new VNCEntry { Host = "srv", Port = 5900 }, "srv" },
            { new VNCEntry { Host = "srv", Port = 22 }, "srv:22" },
            { new CreditCardEntry { CardNumber = "4111222233334444" }, "************4444" },
            { new DriverLicenseEntry { LicenseNumber = "D1234567890" }, "D12********" },
            { new PassportEntry { PassportNumber = "X1234567" }, "****4567" },
            { new SINEntry { SIN = "123456789" }, "***-***-789" },
            { new WebsiteEntry { Urls = new[] { "https://a.example", "https://b.example" } }, "https://a.example" },
            { new CommandLineEntry { Host = "h" }, "h" },
            { new ComputerEntry { Computer = "pc-42" }, "pc-42" },
            { new ContactEntry { JobTitle = "Admin" }, "Admin" },
            { new CredentialEntry { Credential = { Username = "bob" } }, "bob" },
            { new EmailAccountEntry { EmailAddress = "a@b.example" }, "a@b.example" },
            { new MembershipEntry { Membership = "Gold" }, "Gold" },
            { new SafetyDepositEntry { Institution = "Bank" }, "Bank" },
            { new SoftwareLicenseEntry { Version = "2.1" }, "2.1" },
            { new WaykEntry { Target = "t" }, "t" },
            { new WifiEntry { NetworkName = "net" }, "net" },
            { new SecureNoteEntry { Description = "kept" }, "kept" }
        };

        [Theory, MemberData(nameof(Descriptions))]
        public void UpdateDescriptionGivesTheTypesSummary(HubEntry entry, string expected)
        {
            // `UpdateDescription` both returns the summary and stores it in `Description`.
            Assert.Equal(expected, entry.UpdateDescription());
            Assert.Equal(expected, entry.Description);
        }

        [Fact]
        public void EncryptHidesSecretsAndDecryptRestoresThem()
        {
            // A random 32-byte key, so each test run encrypts with a new key.
            var instance = new HubInstance(RandomNumberGenerator.GetBytes(32));

            var rdp = new RDPEntry { Credential = { Password = "s3cret" } };
            rdp.Encrypt(instance);
            // After `Encrypt`, the saved asset no longer holds the plain password; `Decrypt` with
            // the same instance restores it.
            Assert.NotEqual("s3cret", rdp.ToAsset().Credentials.Password);
            rdp.Decrypt(instance);
            Assert.Equal("s3cret", rdp.Credential.Password);

            var card = new CreditCardEntry { CardOwner = "Ann", CardNumber = "4111" };
            card.Encrypt(instance);
            // Only the card number is encrypted; the owner stays readable.
            Assert.Equal("Ann", card.CardOwner);
            Assert.NotEqual("4111", card.CardNumber);
            card.Decrypt(instance);
            Assert.Equal("4111", card.CardNumber);

            byte[] file = { 1, 2, 3, 4 };
            // The document content is given to the constructor as base64.
            var document = new DocumentEntry(new AssetDocument { Content = Convert.ToBase64String(file), Extension = "bin" },
                new AssetServerInformation { Version = "1.0.0.0" });
            document.Encrypt(instance);
            AssetEntry asset = document.ToAsset();
            Assert.Equal("!Document", asset.EntryDefinitionKey);
            // The exported content differs from the raw file bytes.
            Assert.NotEqual(file, asset.DocumentWithContent.Content);
            // An instance with another random key cannot decrypt the content and throws.
            Assert.Throws<DaldevelCryptoException>(() => new HubInstance(RandomNumberGenerator.GetBytes(32)).DecryptFile(asset.DocumentWithContent.Content));
            // Read back from the asset and decrypted with the first instance, the original four
            // bytes come back.
            var back = new DocumentEntry(asset);
            back.Decrypt(instance);
            Assert.Equal(file, back.File);
        }

        [Theory, MemberData(nameof(EntryTypes))]
        public void UnknownPropertyKeyIsSkipped(Type type, string key)
        {
            AssetEntry asset = Filled((HubEntry)Activator.CreateInstance(type)).ToAsset();
            string expected = JsonConvert.SerializeObject(asset);
            // An extra property with a key that no entry type knows is put first.
            asset.Properties = asset.Properties.Prepend(new AssetProperty("!NotKnownHere", AssetPropertyType.String, "x")).ToArray();

            HubEntry back = (HubEntry)Activator.CreateInstance(type, asset);
            Assert.Equal(key, back.EntryDefinitionKey);
            // The result equals the export made before the extra property was added, so the
            // unknown key is dropped without disturbing the rest.
            Assert.Equal(expected, JsonConvert.SerializeObject(back.ToAsset()));
        }

        [Fact]
        public void MissingDocumentExtensionFallsBackOrIsTakenFromTheFileName()
        {
            AssetEntry bare = new DocumentEntry { Name = "Report", File = new byte[] { 1 } }.ToAsset();
            // Without an extension, the media type falls back to octet-stream, the image key is
            // the plain "Document", and the file name is the entry name.
            Assert.Equal("application/octet-stream", bare.Document.MediaType);
            Assert.Equal("Document", bare.ImageKey);
            Assert.Equal("Report", bare.Document.Filename);

            // An older record that has only `DocumentWithContent`, whose file name carries the
            // extension.
            var oldRecord = new AssetEntry
            {
                Name = "Report",
                DocumentWithContent = new AssetDocumentWithContent { MediaType = "text/x-custom", Filename = "scan.pdf", Content = new byte[] { 1 } }
            };
            AssetEntry asset = new DocumentEntry(oldRecord).ToAsset();
            Assert.Equal("text/x-custom", asset.Document.MediaType);
            // The extension from "scan.pdf" is added to the entry name, giving "Report.pdf", while
            // the stored media type is kept and the image key follows the extension.
            Assert.Equal("Report.pdf", asset.Document.Filename);
            Assert.Equal("DocumentPdf", asset.ImageKey);
        }

        private static T Filled<T>(T target)
        {
            int n = 1;
            // Only properties that the concrete type declares are filled; the inherited name,
            // description and credential are set below.
            foreach (PropertyInfo p in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(p => p.CanWrite))
            {
                // `n` goes up even when no sample exists for the type, so every property gets its
                // own number; for example, a string property "Host" filled as the third property
                // gets "Host3".
                object value = Sample(p.PropertyType, p.Name, n++);
                if (value != null)
                    p.SetValue(target, value);
            }
            if (target is HubEntry entry)
            {
                entry.Name = "name";
                entry.Description = "description";
                // The credential is filled the same way, from its own declared properties.
                entry.Credential = Filled(new HubCredential());
            }
            return target;
        }

        /// <summary>
        /// Sample values are derived from the property name and `n`: a Guid has `n` as its first
        /// field, a date is 1 January 2020 plus `n` days, and the enum array is `n` and `n`+1. The
        /// port-forward list holds one filled item and one with only port 8080. Any other type
        /// gives null, and that property is left unchanged.
        /// </summary>
        private static object Sample(Type t, string name, int n) =>
            t == typeof(string) ? name + n
            : t == typeof(long) ? (long)n
            : t == typeof(int) ? n
            : t == typeof(bool) ? true
            : t == typeof(Guid) ? new Guid(n, 0, 0, new byte[8])
            : t == typeof(DateTime) ? new DateTime(2020, 1, 1).AddDays(n)
            : t == typeof(string[]) ? new[] { name, name + n }
            : t == typeof(byte[]) ? new byte[] { 1, 2, (byte)n }
            : t == typeof(MatchDetectionType[]) ? new[] { (MatchDetectionType)n, (MatchDetectionType)(n + 1) }
            : t == typeof(PropPortForward) ? Filled(new PropPortForward())
            : t == typeof(List<PropPortForward>) ? new List<PropPortForward> { Filled(new PropPortForward()), new PropPortForward { SourcePort = 8080 } }
            : (object)null;
    }
}
