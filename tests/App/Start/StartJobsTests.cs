/*
 * Runs the program end to end through ProgramRunner and checks its exit code, standard output and
 * standard error. StartUser.Start first runs it with no arguments so that it writes its options
 * file and local XML data source. Tests then edit those files directly, adding entries or
 * templates or changing a stored date, before running the program again with switches. Entries are
 * command line ones whose command appends text to a file under the runner's home, so that file's
 * existence or contents show whether an entry was opened. Exit code 255 marks a refused command
 * line.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Daldevel.RemoteDesktopManager.Business;
using Xunit;

namespace Tests.App.Start
{
    /// <summary>
    /// The program started as a user starts it, each run in its own process and user folder.
    /// </summary>
    public class StartJobsTests
    {
        [Fact]
        public void WithoutDataSourceTheLocalXmlDataSourceIsMadeAndUsed()
        {
            using (var runner = new ProgramRunner())
            {
                // A session bus that does not answer: the trial notification is simply not shown.
                runner.Environment["DBUS_SESSION_BUS_ADDRESS"] = "unix:path=" + Path.Combine(runner.Home, "no-bus");
                var first = runner.Run(string.Empty);
                // The error stream is the assertion message, so a failed start shows what the
                // program printed.
                Assert.True(first.ExitCode == 0, first.Error);
                Assert.Contains("Loading sessions from the data source Local Data Source", first.Error);
                Assert.Contains("Entries (0):", first.Output);
                // With no data source chosen, the first start writes Connections.xml into the user
                // folder with a root connection of type AppConfig.
                Assert.Contains("<ConnectionType>AppConfig</ConnectionType>", File.ReadAllText(Path.Combine(StartUser.Folder(runner), "Connections.xml")));

                // The data is migrated once; the root entry keeps its version.
                var second = runner.Run(string.Empty);
                Assert.True(second.ExitCode == 0, second.Error);
                // Checked on standard error, where the first start also reported which data source
                // it loaded.
                Assert.DoesNotContain("Migrating", second.Error);
                Assert.Contains("Entries (0):", second.Output);
            }
        }

        [Fact]
        public void UnregisteredRunsAsTrialThenLimitedModeOpensNothing()
        {
            using (var runner = new ProgramRunner())
            {
                string dataSource = StartUser.Start(runner);
                string opened = Path.Combine(runner.Home, "opened.txt");
                StartUser.AddEntry(runner, StartUser.CommandEntry(StartUser.EntryID, opened));
                // An unregistered first run reports the full trial length on standard error.
                Assert.Contains("not registered: 30 day(s) of trial left", runner.Run(string.Empty).Error);

                string options = Path.Combine(StartUser.Folder(runner), "RemoteDesktopManager.cfg");
                // Replaces whatever creation date the program stored in the options file with a
                // fixed past value, so the next start counts the trial as over.
                File.WriteAllText(options, Regex.Replace(File.ReadAllText(options), "<CreationDate>[^<]*</CreationDate>", "<CreationDate>2020-01-01T00:00:00+00:00</CreationDate>"));
                // The data source and session switches ask for the entry to be opened; in limited
                // mode it is not opened, so its command never creates the output file.
                var limited = runner.Run(string.Empty, "/datasource:" + dataSource, "/session:" + StartUser.EntryID);
                Assert.Contains("its trial is over: it runs in limited mode", limited.Error);
                Assert.False(File.Exists(opened));
            }
        }

        /// <summary>
        /// Each case gives one bad switch, and the test adds the other switch with a valid value so
        /// that only the bad one can cause the refusal.
        /// </summary>
        [Theory]
        [InlineData("/datasource:not-a-guid", "Invalid data source")]
        [InlineData("/datasource:00000000-0000-0000-0000-0000000000aa", "Data source not found")]
        [InlineData("/session:not-a-guid", "Invalid session")]
        public void AWrongDataSourceOrSessionIsRefused(string argument, string message)
        {
            using (var runner = new ProgramRunner())
            {
                string dataSource = StartUser.Start(runner);
                // A bad session switch is paired with the real data source ID, and a bad data
                // source switch with the known entry ID.
                string other = argument.StartsWith("/session") ? "/datasource:" + dataSource : "/session:" + StartUser.EntryID;
                var result = runner.Run(string.Empty, argument, other);
                Assert.Equal(255, result.ExitCode);
                // The message may appear on either stream, and its case is ignored.
                Assert.Contains(message, result.Output + result.Error, StringComparison.OrdinalIgnoreCase);
            }
        }

        [Fact]
        public void ChangePasswordSavesTheEntrysNewPassword()
        {
            using (var runner = new ProgramRunner())
            {
                string dataSource = StartUser.Start(runner);
                StartUser.AddEntry(runner, StartUser.CommandEntry(StartUser.EntryID, Path.Combine(runner.Home, "opened.txt")));

                // The new password is given on the command line for the entry named Touch.
                var result = runner.Run(string.Empty, "/datasource:" + dataSource, "/session:" + StartUser.EntryID, "/changepassword:N3w-secret");
                Assert.True(result.ExitCode == 0, result.Error);
                Assert.Contains("Password changed for Touch", result.Output);
                // Reads the stored password straight from the data source file; it only equals the
                // given text after EntrySecret.Unprotect.
                string stored = Regex.Match(File.ReadAllText(Path.Combine(StartUser.Folder(runner), "Connections.xml")), "<SafePassword>([^<]+)</SafePassword>").Groups[1].Value;
                Assert.Equal("N3w-secret", EntrySecret.Unprotect(stored));
            }
        }

        [Fact]
        public void HostAndUserNameQuickConnectOverRdp()
        {
            using (var runner = new ProgramRunner())
            {
                // RDP_STANDIN_ACCOUNT is set to the same user and password that the command line
                // passes.
                runner.Environment["RDP_STANDIN_ACCOUNT"] = "demo:secret";
                // Standard input gets the line ~. and the output must hold both the connected and
                // the disconnected line for the host.
                var result = runner.Run("~.\n", "/host:localhost", "/username:demo", "/password:secret");
                Assert.True(result.ExitCode == 0, result.Error);
                Assert.Contains("Microsoft Remote Desktop (RDP) localhost: connected", result.Output);
                Assert.Contains("localhost: disconnected", result.Output);
            }
        }

        [Fact]
        public void TemplateWithHostOpensAnEntryMadeFromTheTemplate()
        {
            using (var runner = new ProgramRunner())
            {
                StartUser.Start(runner);
                string opened = Path.Combine(runner.Home, "template.txt");
                const string template = "99999999-2222-3333-4444-555555555555";
                // The template is an embedded command entry that writes the word template;
                // AddTemplate puts it in the options file, not in the data source.
                StartUser.AddTemplate(runner, StartUser.CommandEntry(template, opened, "template", true));

                var result = runner.Run(string.Empty, "/template:" + template, "/host:build01");
                Assert.True(result.ExitCode == 0, result.Error);
                Assert.Equal("template", File.ReadAllText(opened).Trim());

                // Without /host the same template is refused with exit code 255 and a message on
                // standard output.
                var withoutHost = runner.Run(string.Empty, "/template:" + template);
                Assert.Equal(255, withoutHost.ExitCode);
                Assert.Contains("The host name must be specified", withoutHost.Output);
                // Here the template switch holds a value that is not a GUID, and the refusal is
                // reported on standard error.
                Assert.Contains("Unable to find the selected template", runner.Run(string.Empty, "/template:Nothing", "/host:build01").Error);
            }
        }

        [Fact]
        public void FilterListsTheMatchingEntries()
        {
            using (var runner = new ProgramRunner())
            {
                StartUser.Start(runner);
                StartUser.AddEntry(runner, StartUser.CommandEntry(StartUser.EntryID, Path.Combine(runner.Home, "opened.txt")));

                // The filter matches part of the name Touch; the header gives the filter and the
                // count, and each match is listed as name, type in brackets and ID.
                Assert.Contains("Entries matching \"ouc\" (1):\n  Touch [Cmd] " + StartUser.EntryID, runner.Run(string.Empty, "/filter:ouc").Output);
                Assert.Contains("Entries matching \"zzz\" (0):", runner.Run(string.Empty, "/filter:zzz").Output);
            }
        }

        [Fact]
        public void CloseNamesTheSessionsToClose()
        {
            using (var runner = new ProgramRunner())
            {
                // Nothing was opened in this folder, so closing a session only reports on standard
                // error that none is open and exits with 0; /close with no session is refused.
                var result = runner.Run(string.Empty, "/close", "/session:" + StartUser.EntryID);
                Assert.Equal(0, result.ExitCode);
                Assert.Contains($"No session of {StartUser.EntryID} is open.", result.Error);
                Assert.Equal(255, runner.Run(string.Empty, "/close").ExitCode);
            }
        }

        [Fact]
        public void SessionFileOpensItsMainEntryNotItsPlayList()
        {
            using (var runner = new ProgramRunner())
            {
                string opened = Path.Combine(runner.Home, "rdm.txt");
                string file = Path.Combine(runner.Home, "session.rdm");
                // The .rdm file holds a PlayList connection first and the command entry second;
                // only the command entry's text may reach the output file.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><ArrayOfConnection><Connection><ID>" + Guid.NewGuid() +
                    "</ID><Name>List</Name><ConnectionType>PlayList</ConnectionType></Connection>" + StartUser.CommandEntry(Guid.NewGuid().ToString(), opened, "rdm") + "</ArrayOfConnection>");
                var result = runner.Run(string.Empty, file);
                Assert.True(result.ExitCode == 0, result.Error);
                Assert.Equal("rdm", File.ReadAllText(opened).Trim());

                // A session file with no connections is refused.
                File.WriteAllText(file, "<ArrayOfConnection />");
                Assert.Equal(255, runner.Run(string.Empty, file).ExitCode);
            }
        }
    }
}
