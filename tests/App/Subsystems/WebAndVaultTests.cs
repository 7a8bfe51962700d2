/*
 * Runs password-manager, link-opening, browser-linker, extension-detection and install-ID jobs
 * inside the test process, against a ProgramRunner's user folder. Each test builds a ProgramRunner
 * and calls InUserFolder, which runs an action through runner.InProcess with standard error
 * redirected into a StringWriter and returns what was written. Outside resources are replaced by
 * local ones: an HttpListener on a port from FreePort answers the TeamPass request, an xdg-open
 * script put first on PATH records opened URLs, and HOME is pointed at the runner's folder for
 * extension lookups. PATH, HOME and the console error writer are put back in finally blocks, and
 * the cached install ID field is reset to null around each read.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services;
using Xunit;

namespace Tests.App.Subsystems
{
    /// <summary>
    /// Password-manager, web-link and application-information jobs the console has no command
    /// for, run in this process through the services and managers the program registers.
    /// </summary>
    [Collection("Program")]
    public class WebAndVaultTests
    {
        [Fact]
        public void LastPassAndZohoVaultSignInsAreRefusedAndReported()
        {
            using (var runner = new ProgramRunner())
            {
                string said = InUserFolder(runner, () =>
                {
                    // Init with a user name and password must leave the service uninitialized, and
                    // a later lookup must fail through its return value rather than throw.
                    var lastPass = ServiceRegistry.Get<ILastPassService>();
                    lastPass.Init(new CredentialsConnection { UserName = "user", Password = "pwd" });
                    Assert.False(lastPass.IsInitialized);
                    Assert.False(lastPass.TryGetItem("1", out _));

                    var zoho = ServiceRegistry.Get<IZohoVaultService>();
                    // InitializeVault reports the refusal by returning false, and GetAccounts then
                    // gives an empty collection, not null.
                    Assert.False(zoho.InitializeVault("user", "pwd", "phrase"));
                    Assert.Empty(zoho.GetAccounts());
                });

                // The refusals are checked in the standard-error text that InUserFolder captured,
                // so the wording must match exactly.
                Assert.Contains("LastPass sign-in is not available here.", said);
                Assert.Contains("Zoho Vault sign-in is not available here.", said);
            }
        }

        [Fact]
        public void TeamPassItemGivesLoginAndPassword()
        {
            // The listener answers one request: GetContext in the task below blocks until the
            // program's call arrives, records its path and query, and replies with a JSON object
            // keyed by item id.
            using (var server = new HttpListener())
            {
                int port = FreePort();
                server.Prefixes.Add($"http://127.0.0.1:{port}/");
                server.Start();
                string asked = null;
                var serve = Task.Run(() =>
                {
                    var context = server.GetContext();
                    asked = context.Request.Url.PathAndQuery;
                    // Item 7 carries login and pw fields, and the assertions below expect them at
                    // [0,0] and [0,1] of the returned array.
                    byte[] body = Encoding.UTF8.GetBytes("{\"7\":{\"id\":\"7\",\"label\":\"db\",\"login\":\"admin\",\"pw\":\"s3cret\"}}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });

                string[,] item = null;
                using (var runner = new ProgramRunner())
                {
                    // GetItem receives only the base address, and the asserted request shows that
                    // it appends /api/index.php/read/items/{id} and passes the key as the apikey
                    // query parameter.
                    InUserFolder(runner, () => item = ServiceRegistry.Get<ITeamPassService>().GetItem($"http://127.0.0.1:{port}", "key", "7"));
                }
                // The server task gets up to ten seconds, so asked is set before it is compared.
                serve.Wait(10000);
                Assert.Equal("/api/index.php/read/items/7?apikey=key", asked);
                Assert.Equal("admin", item[0, 0]);
                Assert.Equal("s3cret", item[0, 1]);
            }
        }

        [Fact]
        public void TrackedUrlReachesXdgOpenWithUtmParameters()
        {
            using (var runner = new ProgramRunner())
            {
                // The xdg-open script is placed first on PATH and appends its first argument to
                // opened.txt, so the URL the program hands to the desktop opener can be read back
                // without starting a browser.
                string bin = Path.Combine(runner.Home, "bin");
                string record = Path.Combine(runner.Home, "opened.txt");
                Directory.CreateDirectory(bin);
                string script = Path.Combine(bin, "xdg-open");
                File.WriteAllText(script, $"#!/bin/sh\necho \"$1\" >> '{record}'\n");
                // The script must be executable by its owner, or the PATH lookup passes over it.
                File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
                string path = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                try
                {
                    InUserFolder(runner, () =>
                    {
                        ServiceRegistry.Get<ITrackingService>().OpenUrl("https://site.example/page?a=1#top", TrackingManager.CampaignHelp);
                    });
                    // OpenUrl may hand off to the opener without waiting, so the test polls up to
                    // ten seconds for the record file instead of reading it at once.
                    Assert.True(System.Threading.SpinWait.SpinUntil(() => File.Exists(record), 10000));
                }
                finally
                {
                    // PATH is process-wide, and restoring it keeps later tests in the collection
                    // from finding the recording script.
                    Environment.SetEnvironmentVariable("PATH", path);
                }

                // The expected shape, traced from the input: the existing query a=1 is kept,
                // utm_source with any value, utm_medium=native and utm_campaign=help are appended
                // with &, and the #top fragment stays last, after the new parameters.
                Assert.Contains(File.ReadAllLines(record), opened => System.Text.RegularExpressions.Regex.IsMatch(opened, @"^https://site\.example/page\?a=1&utm_source=[^&#]+&utm_medium=native&utm_campaign=help#top$"));
            }
        }

        [Fact]
        public void BrowserLinkerAnswersExtensionsOnlyUntilStopped()
        {
            using (var runner = new ProgramRunner())
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
            {
                int port = FreePort();
                InUserFolder(runner, () =>
                {
                    // The linker takes its enabled flag and its port from the loaded options, so
                    // both are set before Start.
                    OptionManager.Options.DisableHttpLinker = false;
                    OptionManager.Options.HttpBrowserLinkerRDMPort = port;
                    HttpBrowserLinkerManager.Start();
                    try
                    {
                        string url = $"http://127.0.0.1:{port}/status";
                        var fromExtension = new HttpRequestMessage(HttpMethod.Get, url);
                        // A request with a chrome-extension origin gets 200 and a JSON status
                        // whose Version equals ApplicationManager.Version and whose Locked is
                        // false.
                        fromExtension.Headers.Add("Origin", "chrome-extension://abc");
                        var answer = client.Send(fromExtension);
                        Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
                        string status = answer.Content.ReadAsStringAsync().Result;
                        Assert.Contains("\"Version\":\"" + ApplicationManager.Version + "\"", status);
                        Assert.Contains("\"Locked\":false", status);

                        var fromPage = new HttpRequestMessage(HttpMethod.Get, url);
                        // The same path requested with a web-page origin gets 403, so the Origin
                        // header alone decides the answer.
                        fromPage.Headers.Add("Origin", "https://evil.example");
                        Assert.Equal(HttpStatusCode.Forbidden, client.Send(fromPage).StatusCode);
                    }
                    finally
                    {
                        // Stop runs in finally so that a failed assertion does not leave the port
                        // listening for later tests.
                        HttpBrowserLinkerManager.Stop();
                    }

                    // After Stop nothing listens on the port, so the connection itself fails and
                    // HttpClient throws instead of returning a status code.
                    Assert.ThrowsAny<HttpRequestException>(() => client.Send(new HttpRequestMessage(HttpMethod.Get, $"http://127.0.0.1:{port}/status")));
                });
            }
        }

        [Fact]
        public void InstalledBrowserExtensionVersionsAreReadFromTheUserFolder()
        {
            using (var runner = new ProgramRunner())
            {
                // The folders follow the Library/Application Support layout: Chrome's version is a
                // directory name, and Firefox's is inside manifest.json in an .xpi zip.
                string library = Path.Combine(runner.Home, "Library", "Application Support");
                Directory.CreateDirectory(Path.Combine(library, "Google/Chrome/Default/Extensions/neimonjjffhehnojilepgfejkneaidmo/2.3.1_0"));
                string profile = Path.Combine(library, "Firefox/Profiles/x1.default/extensions");
                Directory.CreateDirectory(profile);
                using (var zip = ZipFile.Open(Path.Combine(profile, "DWLFirefox@daldevel.net.xpi"), ZipArchiveMode.Create))
                using (var writer = new StreamWriter(zip.CreateEntry("manifest.json").Open()))
                {
                    writer.Write("{\"version\":\"1.4.2\"}");
                }

                string home = Environment.GetEnvironmentVariable("HOME");
                // The lookups are expected to start from HOME, so HOME is switched to the runner's
                // folder only for these calls and restored in finally.
                Environment.SetEnvironmentVariable("HOME", runner.Home);
                try
                {
                    Assert.Equal(new Version(2, 3, 1, 0), BrowserExtensionManager.GetChromeExtensionVersionInstalled());
                    Assert.Equal(new Version(1, 4, 2, 0), BrowserExtensionManager.GetFirefoxExtensionVersionInstalled());
                    // No Opera folder is created, so its check must report false.
                    Assert.False(BrowserExtensionManager.IsOperaExtensionInstalled());
                }
                finally
                {
                    Environment.SetEnvironmentVariable("HOME", home);
                }
            }
        }

        [Fact]
        public void InstallIdIsKeptForTheMachineAndTheTempFolderIsCleanedAtExit()
        {
            using (var runner = new ProgramRunner())
            {
                // applicationInstallUniqueID is the static field behind
                // ApplicationInstallUniqueID, and setting it to null makes the next read derive
                // the ID again.
                FieldInfo cached = typeof(ApplicationManager).GetField("applicationInstallUniqueID", BindingFlags.NonPublic | BindingFlags.Static);
                string leftover = null;
                InUserFolder(runner, () =>
                {
                    cached.SetValue(null, null);
                    // With the field empty the property yields a GUID string. Emptying it again
                    // and reloading the options must give the same value, which shows the ID was
                    // persisted.
                    string id = ApplicationManager.ApplicationInstallUniqueID;
                    Assert.True(Guid.TryParse(id, out _));
                    cached.SetValue(null, null);
                    OptionManager.LoadOptions();
                    Assert.Equal(id, ApplicationManager.ApplicationInstallUniqueID);

                    // An ID whose hash does not match this machine (copied from another) is replaced.
                    cached.SetValue(null, null);
                    OptionManager.OptionExtension.InstallationIDHash = "copied";
                    Assert.NotEqual(id, ApplicationManager.ApplicationInstallUniqueID);
                    // The replaced ID is dropped from the field again before the separate run
                    // below.
                    cached.SetValue(null, null);
                    // The file is created in the program's temp folder during the in-process step,
                    // and the separate run below must remove it by the time it exits.
                    leftover = Path.Combine(FileManager.TempDirectory, "left.txt");
                    File.WriteAllText(leftover, "x");
                });

                // A zero exit code is asserted first, with standard error as the message, so a
                // failed run is not taken for a cleanup result.
                var run = runner.Run(string.Empty, "/filter:x");
                Assert.True(run.ExitCode == 0, run.Error);
                Assert.False(File.Exists(leftover));
            }
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the system pick a free loopback port. The listener is stopped
            // at once and only the number is returned.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
        /// <summary>
        /// Runs the action in the program's services on the runner's user folder; gives what the
        /// program said on standard error meanwhile.
        /// </summary>
        private static string InUserFolder(ProgramRunner runner, Action action)
        {
            // The current error writer is saved and put back in finally, so output after the
            // action reaches the real standard error even if the action throws.
            TextWriter error = Console.Error;
            var said = new StringWriter();
            runner.InProcess(() =>
            {
                Console.SetError(said);
                try
                {
                    action();
                }
                finally
                {
                    Console.SetError(error);
                }
            });

            // Only what was written while the action ran is in said, and an empty string means
            // nothing was written.
            return said.ToString();
        }
    }
}
