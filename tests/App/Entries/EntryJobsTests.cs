/*
 * Runs one entry through add, edit, clone, move into a folder and delete on each of three data
 * source kinds, and after each change checks what a freshly built copy of the data source reads
 * back. Services are registered once through EntryStore, the data source is made by
 * EntryStore.Create in a temporary folder, and ConnectionManager.DataSource is set before any
 * entry work and cleared in the finally block. Reload turns the data source's settings into a
 * string and loads a new instance of the same type, so each check reads through an instance other
 * than the one that made the change.
 */
using System;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services;
using Xunit;

namespace Tests.App.Entries
{
    /// <summary>
    /// Entries added, edited, cloned, moved and deleted through the program's own managers, each
    /// step read back from a fresh instance of the data source.
    /// </summary>
    [Collection("Program")]
    public class EntryJobsTests
    {
        [Theory]
        [InlineData("Xml")]
        [InlineData("SQLite")]
        [InlineData("MariaDB")]
        public void EntriesComeBackFromTheDataSourceAfterEachChange(string kind)
        {
            // Registration happens at most once per process; later calls return at once, so every
            // theory case can call it.
            EntryStore.RegisterProgramServices();
            // A unique folder per case keeps the XML and SQLite files of different runs apart; the
            // finally block deletes it.
            string folder = Path.Combine(Path.GetTempPath(), "rdm-entries-" + Guid.NewGuid().ToString("N"));
            try
            {
                var dataSource = EntryStore.Create(kind, folder);
                // Create returns null only for MariaDB, when no server answers and CI is not
                // "true"; the case then ends as a pass with no checks.
                if (dataSource == null)
                {
                    return;
                }

                var service = ServiceRegistry.Get<IConnectionService>();
                // A new SQLite file or an empty database gets its schema on the first load.
                Assert.Equal(kind != "Xml", DataSourceManager.IsDatabaseUpgradeRequired(dataSource));
                // RefreshConnections loads through ConnectionManager.DataSource, so the data
                // source must be set first; after that load, no kind has an upgrade pending.
                ConnectionManager.DataSource = dataSource;
                Assert.True(ConnectionManager.RefreshConnections());
                Assert.False(DataSourceManager.IsDatabaseUpgradeRequired(dataSource));

                // An empty group puts the entry at the root, so the later move can show Group
                // changing to Servers.
                var entry = ConnectionManager.CreateNewConnection(string.Empty, null, ConnectionType.RDP);
                entry.Name = "build01";
                entry.Host = "build01.example.test";
                service.AddConnection(dataSource, entry, false);
                // Single also proves the entry was written exactly once under its ID.
                Assert.Equal("build01.example.test", Reload(kind, dataSource).Single(c => c.ID == entry.ID).Host);

                var edited = entry.Clone();
                edited.Host = "build02.example.test";
                // SaveConnection takes the edited clone and the original; the reload shows the new
                // host under the unchanged ID.
                service.SaveConnection(dataSource, edited, entry);
                Assert.Equal("build02.example.test", Reload(kind, dataSource).Single(c => c.ID == entry.ID).Host);

                // The copy must get a new ID and a name other than build01, both asserted below,
                // while it keeps the edited host.
                var copy = service.CloneConnection(edited, false);
                service.AddConnection(dataSource, copy, false);
                var copyBack = Reload(kind, dataSource).Single(c => c.ID == copy.ID);
                Assert.Equal(("build02.example.test", (string)copy.Name), (copyBack.Host, (string)copyBack.Name));
                Assert.NotEqual("build01", copy.Name);
                Assert.NotEqual(copy.ID, entry.ID);

                // The group entry is added first so that the Servers folder exists in the data
                // source before anything is moved into it.
                var folderEntry = ConnectionManager.CreateGroupConnection("Servers");
                service.AddConnection(dataSource, folderEntry, false);
                // Only edited is moved and no folders are; it shares entry's ID, so the reload is
                // looked up by entry.ID.
                GroupConnectionManager.MoveConnections(dataSource, null, "Servers", new[] { edited }, new string[0], 0);
                Assert.Equal("Servers", Reload(kind, dataSource).Single(c => c.ID == entry.ID).Group);

                Assert.True(service.DeleteConnection(dataSource, copy));
                Assert.DoesNotContain(Reload(kind, dataSource), c => c.ID == copy.ID);
            }
            finally
            {
                // Clearing the shared static data source keeps later tests in the collection off
                // this test's store.
                ConnectionManager.DataSource = null;
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        /// <summary>What a new instance of the same data source reads.</summary>
        private static Connection[] Reload(string kind, BaseConnectionDataSource dataSource)
        {
            // The data source goes through its own serialized settings into a new object of the
            // same runtime type, which then reads its connections again.
            var fresh = (BaseConnectionDataSource)SerializationManager.LoadObjectFromString(SerializationManager.SaveObjectToString(dataSource), dataSource.GetType());
            return fresh.GetConnections();
        }
    }
}
