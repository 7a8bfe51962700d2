/*
 * Tests .rdm export and import round trips against the XML data source that ImportExportProgram
 * selects, plus one run of the whole program on an .rdm file. Exports go through the registered
 * IImportExportService or ImportExportManager. Imports use ImportFromRDMFile with
 * AutomaticallySaveToDataSource, so imported entries land in ConnectionManager.DataSource, where
 * the tests read them back.
 */
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.Utils;
using Xunit;

namespace Tests.App.ImportExport
{
    /// <summary>.rdm files: exported with a master key and imported back, and opened by the program.</summary>
    [Collection("Program")]
    public class RdmFileTests
    {
        [Fact]
        public void AnRdmExportWithAKeyImportsBackWithItsPasswordsOnlyWithThatKey()
        {
            using (var program = new ImportExportProgram())
            {
                var service = ServiceRegistry.Get<IImportExportService>();
                var entry = ImportExportProgram.Rdp("db01", "db01.example.test", "carol", "Pa55-word!");
                var note = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, false);
                note.Name = "note01";
                note.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.SecureNote, null));
                note.DataEntry.ClearTextSecureNote = "the safe's code";
                string file = program.File("export.rdm");

                // Credentials are included, and a master key given as a SecureString protects the
                // file.
                service.ExportToRDMFile(file, new[] { entry, note }, new ConnectionExportSettings { IncludeCredentials = true, MasterKey = "k3y!".ToSecureString() });

                string content = File.ReadAllText(file);
                Assert.DoesNotContain("Pa55-word!", content);
                // Not even the entry name appears in the file, so the whole content is encrypted,
                // not just the passwords.
                Assert.DoesNotContain("db01", content);
                var save = new ImportParameter { AutomaticallySaveToDataSource = true };
                // With the wrong key the import returns null and nothing is saved.
                Assert.Null(ImportExportManager.ImportFromRDMFile(null, file, save, "wrong key"));
                Assert.DoesNotContain(ConnectionManager.DataSource.GetConnections(), c => c.Name == "db01");

                var result = ImportExportManager.ImportFromRDMFile(null, file, save, "k3y!");

                // Both the RDP entry and the secure note are added.
                Assert.Equal(2, result.AddCount);
                var back = ConnectionManager.DataSource.GetConnections();
                var server = back.Single(c => c.Name == "db01");
                Assert.Equal(("db01.example.test", "carol", "Pa55-word!"), (server.Host, server.HostUserName, server.HostPassword));
                Assert.Equal("the safe's code", back.Single(c => c.Name == "note01").DataEntry.ClearTextSecureNote);
            }
        }

        [Fact]
        public void AnImportedDuplicateIsSkippedWhenAskedTo()
        {
            using (var program = new ImportExportProgram())
            {
                var entry = ImportExportProgram.Rdp("dup", "dup.example.test", "u", "p");
                // The entry is saved to the data source before it is exported, so importing the
                // file brings back an entry that is already there.
                ConnectionManager.AddConnection(ConnectionManager.DataSource, entry, false, false);
                string file = program.File("dup.rdm");
                ImportExportManager.ExportToRDMFile(file, new[] { entry }, new ConnectionExportSettings());

                var result = ImportExportManager.ImportFromRDMFile(null, file, new ImportParameter { AutomaticallySaveToDataSource = true, DuplicationAction = DuplicateAction.Ignore });

                // With DuplicateAction.Ignore, nothing is added and one entry is counted as
                // ignored, and the data source still holds a single "dup".
                Assert.Equal((0, 1), (result.AddCount, result.IgnoreCount));
                Assert.Single(ConnectionManager.DataSource.GetConnections(), c => c.Name == "dup");
            }
        }

        [Fact]
        public void ARelatedCredentialEntryLeavesItsPasswordBehindWhenCredentialsAreExcluded()
        {
            using (var program = new ImportExportProgram())
            {
                var credential = ConnectionManager.CreateConnectionInstance(ConnectionType.Credential, false);
                credential.Name = "cred01";
                credential.Credentials.UserName = "dave";
                credential.Credentials.Password = "linked-secret";
                ConnectionManager.AddConnection(ConnectionManager.DataSource, credential, false, false);
                var entry = ImportExportProgram.Rdp("web01", "web01.example.test", null, null);
                // The RDP entry points to the credential entry by its ID as gateway credentials;
                // this is what IncludeRelated follows.
                entry.RDP.GatewayCredentialConnectionID = credential.ID.ToString();
                string file = program.File("related.rdm");

                // IncludeRelated pulls cred01 into the export, but IncludeCredentials is not set.
                ImportExportManager.ExportToRDMFile(file, new[] { entry }, new ConnectionExportSettings { IncludeRelated = true });

                // The file is read back without importing it; the related entry is present, but
                // its user name and password are empty strings.
                var exported = ImportExportManager.DeserializeRDMFile(file).Connections.Single(c => c.Name == "cred01");
                Assert.Equal((string.Empty, string.Empty), (exported.Credentials.UserName, exported.Credentials.Password));
            }
        }

        [Fact]
        public void AnRdmFileAsTheOnlyArgumentOpensItsEntry()
        {
            string file;
            using (var program = new ImportExportProgram())
            {
                // The file goes to the system temp folder, outside program.Folder, so it survives
                // the Dispose at the end of this block, which deletes that folder.
                file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".rdm");
                var settings = new ConnectionExportSettings { IncludeCredentials = true, Version = RDMExportVersion.Version1 };
                ImportExportManager.ExportToRDMFile(file, new[] { ImportExportProgram.Rdp("lab", "127.0.0.1", "alice", "secret") }, settings);
            }

            try
            {
                using (var runner = new ProgramRunner())
                {
                    // The environment of the program run holds "alice:secret", the same account as
                    // the exported entry's credentials.
                    runner.Environment["RDP_STANDIN_ACCOUNT"] = "alice:secret";
                    // The .rdm file is the only argument, and standard input is empty.
                    var result = runner.Run(string.Empty, file);

                    // A successful connection to the exported host is printed, and the program
                    // exits with 0.
                    Assert.Contains("127.0.0.1: connected", result.Output);
                    Assert.Equal(0, result.ExitCode);
                }
            }
            finally
            {
                // The file is deleted even when the program run or an assertion fails.
                File.Delete(file);
            }
        }
    }
}
