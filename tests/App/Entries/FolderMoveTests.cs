/*
 * Checks on a SQLite data source that moving a folder into another one carries its entries and its
 * group entry with it. The test selects and loads the data source, adds Servers and Archive group
 * entries and an entry inside Servers, moves the Servers folder into Archive, and reads the store
 * back. The data source is cleared and the temporary folder deleted in the finally block.
 */
using System;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace Tests.App.Entries
{
    /// <summary>
    /// Tests in one xUnit collection do not run in parallel, which matters here because
    /// ConnectionManager.DataSource is static.
    /// </summary>
    [Collection("Program")]
    public class FolderMoveTests
    {
        /// <summary>A folder moved into another takes its entries along: both come back under the new path.</summary>
        [Fact]
        public void MovedFolderTakesItsEntriesAlong()
        {
            EntryStore.RegisterProgramServices();
            string folder = Path.Combine(Path.GetTempPath(), "rdm-entries-" + Guid.NewGuid().ToString("N"));
            try
            {
                var dataSource = EntryStore.Create("SQLite", folder);
                ConnectionManager.DataSource = dataSource;
                Assert.True(ConnectionManager.RefreshConnections());
                foreach (var group in new[] { "Servers", "Archive" })
                {
                    ConnectionManager.AddConnection(dataSource, ConnectionManager.CreateGroupConnection(group), false);
                }

                var entry = ConnectionManager.CreateNewConnection("Servers", null, ConnectionType.RDP);
                entry.Name = "old01";
                ConnectionManager.AddConnection(dataSource, entry, false);

                // With no entries and one folder name given, the Servers folder itself is moved
                // into Archive.
                GroupConnectionManager.MoveConnections(dataSource, null, "Archive", new Connection[0], new[] { "Servers" }, 0);

                var saved = dataSource.GetConnections();
                // Paths nest with a backslash, so the entry's group changes from Servers to
                // Archive\Servers.
                Assert.Equal(@"Archive\Servers", saved.Single(c => c.ID == entry.ID).Group);
                Assert.Contains(saved, c => c.ConnectionType == ConnectionType.Group && c.Group == @"Archive\Servers");
                // The old group entry must not remain at the root path.
                Assert.DoesNotContain(saved, c => c.ConnectionType == ConnectionType.Group && c.Group == "Servers");
            }
            finally
            {
                ConnectionManager.DataSource = null;
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
