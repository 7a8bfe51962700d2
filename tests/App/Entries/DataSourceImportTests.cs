using System.IO;
using System.Net;
using System.Net.Sockets;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace Tests.App.Entries
{
    [Collection("Program")]
    public class DataSourceImportTests
    {
        /// <summary>
        /// A data-source definition file (.rdd) given to the program adds its data source to the
        /// user's options; /datasource:&lt;id&gt; then selects it, and loading it creates the
        /// database's schema through the upgrade path.
        /// </summary>
        [Theory]
        [InlineData("SQLite")]
        [InlineData("MariaDB")]
        public void DefinitionFileAddsTheDataSourceThatTheProgramThenOpens(string kind)
        {
            using (var runner = new ProgramRunner())
            {
                var dataSource = (BaseDatabaseConnectionDataSource)EntryStore.Create(kind, runner.Home);
                if (dataSource == null)
                {
                    return;
                }

                string definition = Path.Combine(runner.Home, "team.rdd");
                Assert.True(ImportExportManager.ExportDataSource(definition, dataSource));

                runner.Run(string.Empty, definition);
                runner.Run(string.Empty, definition);
                Assert.True(dataSource.IsUpgradeRequired());

                var opened = runner.Run(string.Empty, "/datasource:" + dataSource.ID);
                Assert.Contains("* " + dataSource.Name + " (" + dataSource.ID + ")", opened.Output);
                Assert.Single(opened.Output.Split('\n'), line => line.Contains(dataSource.ID.ToString()));
                Assert.False(dataSource.IsUpgradeRequired());
            }
        }

        /// <summary>A database that does not answer is reported, nothing of it is loaded, and the program ends with 1.</summary>
        [Fact]
        public void UnreachableDatabaseIsReported()
        {
            using (var runner = new ProgramRunner())
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                var dataSource = new MariaDBConnectionDataSource { Name = "Gone", Server = "127.0.0.1", Port = closedPort, Database = "none", UserName = "none", Password = "none" };
                string definition = Path.Combine(runner.Home, "gone.rdd");
                Assert.True(ImportExportManager.ExportDataSource(definition, dataSource));
                runner.Run(string.Empty, definition);

                var result = runner.Run(string.Empty, "/datasource:" + dataSource.ID);
                Assert.Contains("Unable to connect to the data source Gone (none@127.0.0.1:" + closedPort + "/none)", result.Error);
                Assert.Equal(1, result.ExitCode);
            }
        }
    }
}
