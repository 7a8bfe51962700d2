using System.IO;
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
                Assert.True(dataSource.IsUpgradeRequired());

                var opened = runner.Run(string.Empty, "/datasource:" + dataSource.ID);
                Assert.Contains("* " + dataSource.Name + " (" + dataSource.ID + ")", opened.Output);
                Assert.False(dataSource.IsUpgradeRequired());
            }
        }
    }
}
