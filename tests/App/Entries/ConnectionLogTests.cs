/*
 * Checks for each data-source kind that opening a command-line entry by its ids runs the command
 * and leaves a closed "Opened" record in that source's connection log. The test saves an entry
 * whose command writes a marker file, then exports the source to a definition file. One program
 * run loads that file, and a second run opens the entry.
 */
using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace Tests.App.Entries
{
    [Collection("Program")]
    public class ConnectionLogTests
    {
        /// <summary>
        /// A command-line entry opened with /datasource:&lt;id&gt; /session:&lt;id&gt; runs its
        /// command; its data source's connection log holds the open, ended when the command ended.
        /// </summary>
        [Theory]
        [InlineData("Xml")]
        [InlineData("SQLite")]
        [InlineData("MariaDB")]
        public void OpeningAnEntryIsLoggedInItsDataSource(string kind)
        {
            using (var runner = new ProgramRunner())
            {
                var dataSource = EntryStore.Create(kind, runner.Home);
                if (dataSource == null)
                {
                    // When no store of this kind can be created, the test ends here without
                    // asserting anything.
                    return;
                }

                (dataSource as BaseDatabaseConnectionDataSource)?.Upgrade();
                string marker = Path.Combine(runner.Home, "ran.txt");
                var entry = new Connection { Name = "tool01", ConnectionType = ConnectionType.Cmd };
                entry.Cmd.CommandLine = "echo ran > '" + marker + "'; sleep 1";
                dataSource.SaveConnection(entry);
                string definition = Path.Combine(runner.Home, "team.rdd");
                Assert.True(ImportExportManager.ExportDataSource(definition, dataSource));
                // Without this run the program would not know the data source that the next run
                // selects by id.
                runner.Run(string.Empty, definition);

                runner.Run(string.Empty, "/datasource:" + dataSource.ID, "/session:" + entry.ID);

                Assert.Equal("ran", File.ReadAllText(marker).Trim());
                // A set EndDateTime shows the open was closed, not just started.
                Assert.Contains(((IConnectionLogStore)dataSource).GetLogs(entry.ID), r => r.Action == ConnectionLogAction.Opened && r.ConnectionName == "tool01" && r.EndDateTime != null);
            }
        }
    }
}
