/*
 * Checks the .rdp import and export paths of ImportExportManager and IImportExportService against
 * a shared sample text. Each test creates an ImportExportProgram in a using block; it selects an
 * XML data source in a folder of its own and deletes that folder on dispose. Imports land in
 * ConnectionManager.DataSource, and exports are written into that same folder. The tests cover
 * file import, a UTF-16 export read back, parsing of text where the screen mode beats width and
 * height, and an export that leaves an existing file in place.
 */
using System.IO;
using System.Linq;
using System.Text;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services;
using Xunit;

namespace Tests.App.ImportExport
{
    /// <summary>.rdp files imported as entries and entries written as .rdp files.</summary>
    [Collection("Program")]
    public class RdpFileTests
    {
        /// <summary>
        /// One setting per line as name:type:value, separated by CRLF; the values asserted below
        /// (host, port 3390, Alice, CORP, 1024 by 768, 16 bit, clipboard on) come from these lines.
        /// </summary>
        private const string Rdp = "screen mode id:i:1\r\ndesktopwidth:i:1024\r\ndesktopheight:i:768\r\nsession bpp:i:16\r\n" +
            "full address:s:srv01.example.test\r\nserver port:i:3390\r\nusername:s:Alice\r\ndomain:s:CORP\r\nredirectclipboard:i:1\r\n";

        [Fact]
        public void AnRdpFileComesInAsAnEntryOfTheDataSource()
        {
            using (var program = new ImportExportProgram())
            {
                string file = program.File("srv01.rdp");
                File.WriteAllText(file, Rdp);

                Assert.True(ImportExportManager.ImportOrLinkFiles(new[] { file }, null, false));

                // The entry is read from the XML data source that ImportExportProgram selected, by
                // the name srv01.
                var entry = ConnectionManager.DataSource.GetConnections().Single(c => c.Name == "srv01");
                Assert.Equal(ConnectionType.RDP, entry.ConnectionType);
                Assert.Equal(("srv01.example.test", 3390, "Alice", "CORP"), (entry.Host, entry.HostPort, entry.HostUserName, entry.HostDomain));
                // Width 1024 with height 768 maps to X1024x768, session bpp 16 maps to Color16,
                // and redirectclipboard 1 maps to UsesClipboard true.
                Assert.Equal((ScreenSize.X1024x768, ScreenColor.Color16, true), (entry.ScreenSize, entry.ScreenColor, entry.UsesClipboard));
            }
        }

        [Fact]
        public void AnEntryWrittenAsRdpIsUtf16AndReadsBack()
        {
            using (var program = new ImportExportProgram())
            {
                var entry = ImportExportProgram.Rdp("srv02", "srv02.example.test", "bob", "pw");
                entry.HostDomain = "CORP";
                entry.ScreenSize = ScreenSize.X1280x1024;
                entry.ScreenColor = ScreenColor.Color24;
                string file = program.File("srv02.rdp");

                ServiceRegistry.Get<IImportExportService>().ExportToRDPFile(entry, file, OpenConnectionMode.Normal);

                byte[] bytes = File.ReadAllBytes(file);
                // FF FE at the start is the UTF-16 little-endian byte order mark, which is why the
                // next line decodes the file with Encoding.Unicode.
                Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2));
                Assert.Contains("full address:s:srv02.example.test", Encoding.Unicode.GetString(bytes));
                var back = ConnectionManager.CreateConnectionInstance(ConnectionType.RDP, false);
                // ImportFromRDPFile fills an RDP instance that already exists rather than
                // returning a new one.
                Assert.True(ImportExportManager.ImportFromRDPFile(back, file));
                // On the round trip the user name comes back prefixed with the domain, as
                // CORP\bob, while HostDomain stays CORP.
                Assert.Equal(("srv02.example.test", "CORP\\bob", "CORP"), (back.Host, back.HostUserName, back.HostDomain));
                Assert.Equal((ScreenSize.X1280x1024, ScreenColor.Color24), (back.ScreenSize, back.ScreenColor));
            }
        }

        [Fact]
        public void RdpTextBuildsAnEntryAndFullScreenWinsOverTheSize()
        {
            using (new ImportExportProgram())
            {
                // Both the service and ImportExportManager.BuildRDPConnection parse text directly,
                // with no file.
                var entry = ServiceRegistry.Get<IImportExportService>().BuildRDPConnection(Rdp);
                Assert.Equal(("srv01.example.test", 3390, "Alice", ScreenSize.X1024x768), (entry.Host, entry.HostPort, entry.HostUserName, entry.ScreenSize));

                // Screen mode 2 sits between the width and height lines, and the result is still
                // Fullscreen even though a size is given around it.
                var fullScreen = ImportExportManager.BuildRDPConnection("desktopwidth:i:1024\r\nscreen mode id:i:2\r\ndesktopheight:i:768\r\n");
                Assert.Equal(ScreenSize.Fullscreen, fullScreen.ScreenSize);
            }
        }

        [Fact]
        public void ExportingOverAnExistingRdpFileWritesANumberedOne()
        {
            using (var program = new ImportExportProgram())
            {
                string file = program.File("srv.rdp");
                File.WriteAllText(file, "kept");

                // Entries and target file names are passed as parallel lists.
                ImportExportManager.ExportToRDPFile(new[] { ImportExportProgram.Rdp("srv", "srv.example.test", "u", "p") }, new System.Collections.Generic.List<string> { file }, OpenConnectionMode.Normal);

                // The existing file keeps its text, and the entry is written to srv (1).rdp
                // instead.
                Assert.Equal("kept", File.ReadAllText(file));
                Assert.Contains("full address:s:srv.example.test", File.ReadAllText(program.File("srv (1).rdp")));
            }
        }
    }
}
