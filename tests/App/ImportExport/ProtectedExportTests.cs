/*
 * Tests that password-protected exports keep their secrets unreadable without the password. Each
 * test opens an ImportExportProgram, which registers the program's services and selects a fresh
 * XML data source, then exports the sample entry built by Entry. CSV and XML exports are read back
 * from the zip with the right and a wrong password. The HTML page's encrypted values go through
 * the page's own script under node, or through HtmlValueProtection when node is absent; Decrypt
 * and the Page harness do this. The "Program" collection keeps these tests from running in
 * parallel with the other tests of that collection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.Utils;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests.App.ImportExport
{
    /// <summary>Exports a password protects: CSV and XML in a password zip, the self-decrypting HTML page.</summary>
    [Collection("Program")]
    public class ProtectedExportTests
    {
        /// <summary>
        /// Besides the password, the entry gets a non-default port and a hidden custom field, so
        /// the CSV can show the port column and the HTML page has a second secret value
        /// ("4711-pin") to hide.
        /// </summary>
        private static Connection Entry()
        {
            var entry = ImportExportProgram.Rdp("web01", "web01.example.test", "dave", "S3cret-pw");
            entry.HostPort = 3390;
            entry.MetaInformation.CustomField1Title = "PIN";
            entry.MetaInformation.CustomField1Value = "4711-pin";
            entry.MetaInformation.CustomField1Hidden = true;
            return entry;
        }

        /// <summary>
        /// Only the first entry of the archive is read, as text; the tests expect a null or wrong
        /// password to make this throw.
        /// </summary>
        private static string ReadZip(string file, string password)
        {
            using (var zip = new ZipFile(file) { Password = password })
            using (var reader = new StreamReader(zip.GetInputStream(zip[0])))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void TheCsvExportIsAZipThatOnlyItsPasswordOpens()
        {
            using (var program = new ImportExportProgram())
            {
                string file = program.File("entries.zip");
                ServiceRegistry.Get<IImportExportService>().ExportConnectionToCsvFile(new[] { Entry() }, file, "zip-pw");

                // Reading without a password must fail before the right password is tried.
                Assert.ThrowsAny<Exception>(() => ReadZip(file, null));
                string[] lines = ReadZip(file, "zip-pw").Split("\r\n");
                string[] header = lines[0].Split(','), row = lines[1].Split(',');
                // Values are looked up by header name, so column order does not matter; plain
                // comma splitting works only because none of these values holds a comma or a
                // quote.
                string Column(string name) => row[Array.IndexOf(header, name)];
                Assert.Equal(("web01", "web01.example.test", "3390", "dave", "S3cret-pw"), (Column("Name"), Column("Host"), Column("Port"), Column("Username"), Column("Password")));
            }
        }

        [Fact]
        public void TheXmlExportIsAZipOfXmlThatReads()
        {
            using (var program = new ImportExportProgram())
            {
                string file = program.File("entries.zip");
                // An OTP data entry is exported next to the RDP entry, so the XML must hold both
                // an RDP and a DataEntry element.
                var otp = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, false);
                otp.Name = "otp01";
                otp.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.OTP, null));
                ServiceRegistry.Get<IImportExportService>().ExportConnectionToXmlFile(new[] { Entry(), otp }, file, "xml-pw");

                Assert.ThrowsAny<Exception>(() => ReadZip(file, "bad"));
                var document = new XmlDocument();
                using (var zip = new ZipFile(file) { Password = "xml-pw" })
                {
                    // The XML is loaded straight from the decrypted entry stream; no extracted
                    // file is written.
                    document.Load(zip.GetInputStream(zip[0]));
                }

                Assert.Equal("web01", document.SelectSingleNode("/Connections/RDP/Name").InnerText);
                // Inside the zip the password is in clear text, so the zip password is its only
                // protection.
                Assert.Equal("S3cret-pw", document.SelectSingleNode("/Connections/RDP/RDP/Password").InnerText);
                Assert.Equal("otp01", document.SelectSingleNode("/Connections/DataEntry/Name").InnerText);
            }
        }

        [Fact]
        public void TheHtmlZipExportLeavesNoPageBehindWhenTheZipCannotBeWritten()
        {
            using (var program = new ImportExportProgram())
            {
                // The start time is set one second back, so that a temporary file written in the
                // same second as the export still counts despite coarse file times.
                var start = DateTime.Now.AddSeconds(-1);
                // The "missing" folder does not exist, so writing the zip fails.
                Assert.ThrowsAny<Exception>(() => ImportExportManager.ExportConnectionToHtmlZipFile(new[] { Entry() }, program.File("missing/entries.zip"), "zip-pw"));

                // Any tmp*.tmp written since the start that holds the entry's host would be a page
                // left behind by the failed export.
                Assert.DoesNotContain(Directory.GetFiles(Path.GetTempPath(), "tmp*.tmp"), f => File.GetLastWriteTime(f) >= start && File.ReadAllText(f).Contains("web01.example.test"));
            }
        }

        [Fact]
        public void TheHtmlPageHidesTheSecretsUntilItsScriptDecryptsThem()
        {
            using (var program = new ImportExportProgram())
            {
                string file = program.File("entries.html");
                ServiceRegistry.Get<IImportExportService>().ExportConnectionToHtmlFile(new[] { Entry() }, file, "html-pw", true);

                string page = File.ReadAllText(file);
                // The host stays readable; only the password and the hidden field are encrypted.
                Assert.Contains("web01.example.test", page);
                Assert.DoesNotContain("S3cret-pw", page);
                Assert.DoesNotContain("4711-pin", page);
                // Attribute values are HTML-decoded so that both decryptors get the exact
                // ciphertext, in page order: password first, then PIN, as the next assertion
                // expects.
                string[] encrypted = Regex.Matches(page, "data-encrypted=\"([^\"]*)\"").Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToArray();
                // Singleline lets the pattern cross line breaks, so the whole script body is
                // captured.
                string script = Regex.Match(page, "<script>(.*)</script>", RegexOptions.Singleline).Groups[1].Value;

                Assert.Equal(new[] { "S3cret-pw", "4711-pin" }, Decrypt(script, "html-pw", encrypted, program.File("page.js")));
                // With a wrong password the values stay masked (node) or come back null (C#);
                // neither may be the password.
                Assert.DoesNotContain("S3cret-pw", Decrypt(script, "bad-pw", encrypted, program.File("page.js")));
            }
        }

        /// <summary>
        /// What the page shows once the reader gives the password: its own script run by node in a
        /// small stand-in of the browser page, or (without node) the format's C# counterpart.
        /// </summary>
        private static string[] Decrypt(string script, string password, string[] encrypted, string scriptFile)
        {
            // Without node at /usr/bin/node the C# decryptor is used instead, and a value that
            // fails to decrypt becomes null rather than an exception.
            if (!File.Exists("/usr/bin/node"))
            {
                return encrypted.Select(e => { try { return HtmlValueProtection.Decrypt(e, password); } catch (Exception) { return null; } }).ToArray();
            }

            // The harness is put before the script, so window and document exist when the script
            // starts.
            File.WriteAllText(scriptFile, Page + script);
            var start = new ProcessStartInfo("/usr/bin/node") { RedirectStandardOutput = true, UseShellExecute = false };
            // ArgumentList passes each value as a separate argument with no shell quoting; the
            // harness reads them back from process.argv.slice(2) as the password followed by the
            // values.
            start.ArgumentList.Add(scriptFile);
            start.ArgumentList.Add(password);
            foreach (string value in encrypted)
            {
                start.ArgumentList.Add(value);
            }

            using (var node = Process.Start(start))
            {
                // The output is read to its end before waiting, so node cannot block on a full
                // pipe.
                string output = node.StandardOutput.ReadToEnd();
                Assert.True(node.WaitForExit(30000));
                // The harness prints one line per shown value.
                return output.Trim().Split('\n');
            }
        }

        /// <summary>The page's elements the script uses; the values it shows are printed once it has decrypted them or refused the password (the emptied password field takes the focus).</summary>
        private const string Page = @"
const [password, ...values] = process.argv.slice(2), made = [];
const element = tag => { const e = { tag, attrs: {}, appendChild: c => c, insertBefore: c => c, focus() { if (this.value === '') done(); },
  getAttribute(n) { return this.attrs[n]; }, removeAttribute(n) { delete this.attrs[n]; } }; made.push(e); return e; };
const shown = values.map(v => { const e = element('span'); e.attrs['data-encrypted'] = v; e.textContent = '********'; return e; });
function done() { console.log(shown.map(e => e.textContent).join('\n')); process.exit(0); }
globalThis.window = globalThis;
globalThis.document = { readyState: 'complete', body: { appendChild: c => c, removeChild: done }, createElement: element,
  querySelector: () => shown[0], querySelectorAll: () => shown };
setTimeout(() => { made.find(e => e.tag === 'input').value = password; made.find(e => e.tag === 'form').onsubmit({ preventDefault() {} }); }, 0);
setTimeout(done, 10000);
";
    }
}
