/*
 * Tests the program's synchronizer, layout, batch-action, vault-export and clipboard managers by
 * calling them directly in the test process. Each test runs inside a `using` block of
 * `ImportExportProgram` and works on the data source it finds in `ConnectionManager.DataSource`.
 * The managers keep static state, and some tests swap the console streams, so the class joins the
 * xUnit collection "Program"; xUnit does not run tests of one collection in parallel. The `Entry`
 * helper builds bare entries, and `ExportMode` supplies fixed export settings for the vault test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services.Managers;
using Daldevel.Utils;
using Tests.App.Entries;
using Tests.App.ImportExport;
using Xunit;

namespace Tests.App.Subsystems
{
    /// <summary>
    /// Synchronizer results, batch actions and .rdx vault files, run in this process through the
    /// program's own managers on a data source of the test's own (the console has no command for them).
    /// </summary>
    [Collection("Program")]
    public class ManagerJobsTests
    {
        /// <summary>
        /// A synchronizer entry and three RDP entries are stored, and then one result lists a
        /// deletion, a move, an update and an addition. The saved entries and the returned log are
        /// then checked against it.
        /// </summary>
        [Fact]
        public void ASynchronizerResultDeletesMovesUpdatesAndAddsEntries()
        {
            using (new ImportExportProgram())
            {
                var ds = ConnectionManager.DataSource;
                var source = Entry(ConnectionType.Synchronizer, "EC2 sync", null);
                // The destination group is placed in front of the moved entry's own group, so
                // "Servers" becomes "Archive\Servers" in the assertion below.
                source.Sync.EntryMismatchDestinationGroup = "Archive";
                var gone = Entry(ConnectionType.RDP, "gone", "Servers");
                var moved = Entry(ConnectionType.RDP, "moved", "Servers");
                var changed = Entry(ConnectionType.RDP, "changed", "Servers");
                foreach (var entry in new[] { source, gone, moved, changed })
                {
                    ConnectionManager.AddConnection(ds, entry, false, false);
                }

                var action = new SyncConnectionAction(source);
                action.DeletedConnections.Add(gone);
                action.MovedConnections.Add(moved);
                changed.Host = "changed.example.test";
                action.UpdatedConnections.Add(changed);
                action.NewConnections.Add(Entry(ConnectionType.RDP, "new", "Servers"));
                var result = new SyncConnectionResult(1, ConnectionManager.DataSourceID, RepositoryManager.RepositoryID);
                result.AddAction(action);
                // `ProcessResult` returns null while the result's task is not completed; only
                // after `CompleteTask` does the same call apply the actions and return a log.
                Assert.Null(SyncTypeManager.ProcessResult(result, false));
                result.CompleteTask();

                var log = SyncTypeManager.ProcessResult(result, false);

                // Filtering on RDP leaves out the synchronizer entry itself; `ToDictionary` throws
                // if two saved entries share a name, so a duplicate would fail the test here.
                var saved = ds.GetConnections().Where(c => c.ConnectionType == ConnectionType.RDP).ToDictionary(c => c.Name);
                // "gone" is no longer there and "new" now is, so deletion and addition both took
                // effect.
                Assert.Equal(new[] { "changed", "moved", "new" }, saved.Keys.OrderBy(n => n));
                Assert.Equal(@"Archive\Servers", saved["moved"].Group);
                Assert.Equal("changed.example.test", saved["changed"].Host);
                // The log has four non-empty lines, the same count as the four entries that the
                // action lists.
                Assert.Equal(4, log.Message.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
            }
        }

        /// <summary>
        /// The same EC2 synchronizer gives one message on the test's data source and another one on
        /// a database data source.
        /// </summary>
        [Fact]
        public void TheEC2SynchronizerSaysItIsNotAvailableOnAnEnterpriseDataSourceOnly()
        {
            using (new ImportExportProgram())
            {
                var source = Entry(ConnectionType.Synchronizer, "EC2 sync", null);
                source.Sync.SyncType = SyncConnectionType.EC2;
                // The original writers are kept so that the `finally` block can put them back even
                // when an assertion fails.
                TextWriter output = Console.Out, error = Console.Error;
                var said = new StringWriter();
                // A synchronized writer is used because the second message arrives while the loop
                // below is still polling, which may happen on another thread.
                Console.SetOut(TextWriter.Synchronized(said));
                // Errors go to the same writer, so a message written to either stream is caught.
                Console.SetError(Console.Out);
                try
                {
                    SyncTypeManager.Synchronize(source);
                    Assert.Contains("The synchronization is only supported in the Enterprise edition.", said.ToString());

                    ConnectionManager.DataSource = EntryStore.MariaDB();
                    // When no database data source can be had or refreshed, the test returns early
                    // and passes without the second check.
                    if (ConnectionManager.DataSource == null || !ConnectionManager.RefreshConnections())
                    {
                        return;
                    }

                    SyncTypeManager.Synchronize(source);
                    // Polls at most 100 times, 100 ms apart, so it waits about 10 s for the
                    // message before the assertion runs.
                    for (int i = 0; i < 100 && !said.ToString().Contains("not available"); i++)
                    {
                        System.Threading.Thread.Sleep(100);
                    }

                    Assert.Contains("EC2 sync: the Amazon EC2 synchronizer is not available here.", said.ToString());

                    // The synchronizer's continuation (it applies the empty result) ends before the next test empties the database.
                    System.Threading.Thread.Sleep(1000);
                }
                finally
                {
                    // Restores the console streams for the tests that come after this one.
                    Console.SetOut(output);
                    Console.SetError(error);
                }
            }
        }

        [Fact]
        public void AWindowLayoutIsSavedAndLoadedBack()
        {
            using (new ImportExportProgram())
            {
                // The layout file is removed first so the load that follows has nothing to read
                // and gives null.
                File.Delete(FileManager.CurrentOptionLayoutFileName);
                Assert.Null(LayoutManager.LoadLayout<WindowLayout>());

                LayoutManager.SaveLayout(new WindowLayout { Width = 1280, Panel = "Tree" });

                var back = LayoutManager.LoadLayout<WindowLayout>();
                Assert.Equal((1280, "Tree"), (back.Width, back.Panel));
                // A truncated XML file also loads as null rather than throwing.
                File.WriteAllText(FileManager.CurrentOptionLayoutFileName, "<WindowLayout><Width>x");
                Assert.Null(LayoutManager.LoadLayout<WindowLayout>());
                // The file is deleted again so that no later test starts with a saved layout.
                File.Delete(FileManager.CurrentOptionLayoutFileName);
            }
        }

        [Fact]
        public void AutofillBatchActionSetsTheWebFieldsOfWebEntriesOnly()
        {
            using (new ImportExportProgram())
            {
                var ds = ConnectionManager.DataSource;
                var web = Entry(ConnectionType.WebBrowser, "portal", null);
                var rdp = Entry(ConnectionType.RDP, "server", null);
                ConnectionManager.AddConnection(ds, web, false, false);
                ConnectionManager.AddConnection(ds, rdp, false, false);
                // `Single` requires exactly one registered batch action and throws if there are
                // none or several.
                var autofill = BatchActionManager.Actions.Single();

                // The same action succeeds on the web entry and reports an error on the RDP entry.
                Assert.Equal(BatchActionResultStatus.Success, BatchActionManager.ExecuteBatchAction(autofill, web, new BatchActionParameter()).Status);
                Assert.Equal(BatchActionResultStatus.Error, BatchActionManager.ExecuteBatchAction(autofill, rdp, new BatchActionParameter()).Status);

                var saved = ds.GetConnections().Single(c => c.Name == "portal");
                // Only the web entry's control IDs are set to the two bracketed placeholders.
                Assert.Equal(("[UserName]", "[Password]"), (saved.Web.UserNameControlId, saved.Web.PasswordControlId));
            }
        }

        [Fact]
        public void AVaultExportIsProtectedWrittenAndReadBackWithItsKey()
        {
            using (var program = new ImportExportProgram())
            {
                ConnectionManager.AddConnection(ConnectionManager.DataSource, ImportExportProgram.Rdp("db01", "db01.example.test", "carol", "Pa55-word!"), false, false);
                // Exports the current vault with `ExportMode`: version 2, credentials included,
                // and a master key equal to the protection key used below.
                var vault = ImportExportManager.GetRDMExportStringForCurrentVault(new ExportMode(), RepositoryManager.Repository, null, true);
                string file = program.File("vault.rdx");
                File.WriteAllText(file, ImportExportManager.ProtectRDMVaultExports("k3y!".ToSecureString(), new[] { vault }));
                // The protected file does not contain the entry's name in plain text.
                Assert.DoesNotContain("db01", File.ReadAllText(file));

                // A wrong key gives null rather than an exception.
                Assert.Null(ImportExportManager.DeserializeRDXFile(file, "wrong"));
                var back = ImportExportManager.DeserializeRDXFile(file, "k3y!").Single().RDMExport.Connections.Single(c => c.Name == "db01");
                Assert.Equal(("db01.example.test", "carol", "Pa55-word!"), (back.Host, back.HostUserName, back.HostPassword));

                // Read as a user opens it: the key is asked for.
                Console.SetIn(new StringReader("k3y!\n"));
                // This overload reads the key from the console input set above.
                Assert.Equal(vault.VaultID, ImportExportManager.GetRDMVaultExportsFromFile(file).Single().VaultID);
            }
        }

        /// <summary>
        /// Copies an entry that has password history and a child, then reads the clipboard text
        /// back as an export.
        /// </summary>
        [Fact]
        public void EntriesCopiedWithTheirVariablesResolvedLeaveHistoryAndSubEntriesBehindOnTheClipboardOnly()
        {
            // GTK is initialized with no arguments when a display is already set.
            var args = new string[0];
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
            {
                // GTK's clipboard needs an X display: an Xvfb of the test's own, ending with its last client.
                var xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -nolisten tcp -terminate") { RedirectStandardOutput = true });
                // With `-displayfd 1`, Xvfb writes its display number as one line on standard
                // output, so one read is enough to get it.
                Environment.SetEnvironmentVariable("DISPLAY", ":" + xvfb.StandardOutput.ReadLine());
                args = new[] { "--display", Environment.GetEnvironmentVariable("DISPLAY") };
            }

            // The program's private GTK setup is invoked by reflection and must report success
            // before the clipboard can be used.
            Assert.True((bool)typeof(Program).GetMethod("InitializeGtk", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args }));
            using (new ImportExportProgram())
            {
                var entry = ImportExportProgram.Rdp("db01", "db01.example.test", "carol", "Pa55-word!");
                entry.MetaInformation.PasswordHistory = new[] { new PasswordHistory { Password = "old-password" } };
                entry.Children = new[] { Entry(ConnectionType.RDP, "child", null) };

                ClipboardManager.Copy(new[] { entry }, null, new ConnectionCopyParameters { ResolveVariables = true });

                var copied = ((RDMExport)SerializationManager.LoadObjectFromString(ClipboardManager.GetText(), typeof(RDMExport), false)).Connections.Single();
                // The copy has the same name but an empty history and no children.
                Assert.Equal(("db01", 0, 0), (copied.Name, copied.MetaInformation.PasswordHistory.Length, copied.Children.Length));
                // The original entry is left unchanged by the copy.
                Assert.Equal((1, 1), (entry.MetaInformation.PasswordHistory.Length, entry.Children.Length));
            }
        }

        /// <summary>
        /// Creates an entry of the given type with `CreateConnectionInstance(type, false)` and sets
        /// only its name and group; it is not stored.
        /// </summary>
        private static Connection Entry(ConnectionType type, string name, string group)
        {
            var entry = ConnectionManager.CreateConnectionInstance(type, false);
            entry.Name = name;
            entry.Group = group;
            return entry;
        }

        /// <summary>
        /// Plain two-property type, used only for the layout save and load round trip.
        /// </summary>
        public class WindowLayout
        {
            public int Width { get; set; }

            public string Panel { get; set; }
        }

        /// <summary>
        /// Fixed export options: version 2, credentials in, attachments, documentation, security
        /// groups out, folders kept.
        /// </summary>
        private sealed class ExportMode : IExportModeResult
        {
            public RDMExportVersion ExportFileVersion => RDMExportVersion.Version2;
            public bool IncludeAttachments => false;
            public bool IncludeCredentials => true;
            public bool IncludeDocumentation => false;
            public bool IncludeSecurityGroups => false;
            public string MasterKey => "k3y!";
            public bool RemoveAllFolders => false;
        }
    }
}
