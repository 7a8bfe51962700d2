/*
 * Checks the CSV host list and the HTML report made by the program's export services, each inside
 * an ImportExportProgram that registers the services and selects a temporary data source. Entries
 * are built in memory and passed straight to the exports. The HTML tests match the returned page
 * string by section markers and by the order of the text.
 */
using System.Collections.Generic;
using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Services;
using Xunit;

namespace Tests.App.ImportExport
{
    /// <summary>The plain host list and the HTML entry report.</summary>
    [Collection("Program")]
    public class ReportExportTests
    {
        [Fact]
        public void TheHostListHoldsTheEntriesThatHaveAHost()
        {
            using (var program = new ImportExportProgram())
            {
                var entry = ImportExportProgram.Rdp("app01", "app01.example.test", "u", "p");
                entry.HostPort = 3390;
                entry.Description = "App, server";
                var noHost = ImportExportProgram.Rdp("nohost", string.Empty, "u", "p");
                string file = program.File("hosts.csv");

                // Of the two entries, only the one that has a host is written, after a header
                // line.
                ServiceRegistry.Get<IImportExportService>().ExportToCsvFile(file, new[] { entry, noHost }, true);

                // The description holds a comma, so it is quoted; Group and Security Group are
                // empty, which leaves two trailing commas.
                Assert.Equal(new[] { "Host,Port,Description,Display Name,Group,Security Group", "app01.example.test,3390,\"App, server\",app01,," }, File.ReadAllLines(file));
            }
        }

        [Fact]
        public void TheEntryReportShowsTheEntrysSectionsWithItsValues()
        {
            using (new ImportExportProgram())
            {
                var entry = ImportExportProgram.Rdp("rep01", "rep01.example.test", "erin", "pw");
                entry.HostPort = 3390;
                entry.Description = "Reporting server";
                entry.MetaInformation.CustomField1Title = "Rack";
                entry.MetaInformation.CustomField1Value = "B-12";

                // EmbedAsset true puts the assets into the page itself, as the @font-face check
                // below shows.
                string page = ServiceRegistry.Get<IHtmlExportService>().Export(new List<Connection> { entry }, "Overview", new HtmlExportParameters { EmbedAsset = true });

                Assert.Contains("<h2>rep01</h2>", page);
                // (?s) lets . match across lines, so each pattern checks that the values appear
                // after their section marker somewhere later in the page.
                Assert.Matches("(?s)data-section-container general.*rep01\\.example\\.test.*Reporting server", page);
                Assert.Matches("(?s)data-section-container connection.*3390.*erin", page);
                Assert.Matches("(?s)data-section-container custom-fields.*Rack.*B-12", page);
                Assert.Contains("@font-face", page);
                // An entry with no events gets no warning notice; the next test shows that one
                // appears for a command line event.
                Assert.DoesNotContain("notice warn", page);
            }
        }

        [Fact]
        public void TheReportWarnsOfAnEntrysCommandLineEvent()
        {
            using (new ImportExportProgram())
            {
                var entry = ImportExportProgram.Rdp("evt01", "evt01.example.test", "u", "p");
                // The command line before-connection event is the only change from a plain entry,
                // and default parameters are enough to get the warning.
                entry.Events.BeforeConnectionEvent = ConnectionEventType.CommandLine;

                string page = ServiceRegistry.Get<IHtmlExportService>().Export(new List<Connection> { entry }, "Overview", new HtmlExportParameters());

                Assert.Contains("notice warn", page);
            }
        }
    }
}
