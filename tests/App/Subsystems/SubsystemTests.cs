/*
 * Runs the program with a session file (.rdm) holding one command entry, written by
 * WriteSessionFile, whose shell command records what happened in a file under the runner's home;
 * tests check those files together with the exit code and output. The servers the tests need, an X
 * display and a D-Bus session bus, are started by PrivateProcess, which reads the address each
 * prints on its first output line and kills the process on dispose. The notification test answers
 * on that bus with NotificationListener under the desktop notification service name, and the
 * update test serves a version feed on loopback and counts its requests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Daldevel.RemoteDesktopManager.Managers;
using Tmds.DBus;
using UpdateFeedServer;
using Xunit;

namespace Tests.App.Subsystems
{
    /// <summary>
    /// The program's side jobs as a user meets them: a VPN opened before its session, a value
    /// copied to the clipboard (Xvfb), the trial notification (a private D-Bus session bus), the
    /// update check (the feed stand-in on 127.0.0.1).
    /// </summary>
    public class SubsystemTests
    {
        /// <summary>
        /// ID shared by the tunnel entry written to the data source and the VPN block of the
        /// session file.
        /// </summary>
        private const string TunnelId = "11111111-1111-1111-1111-111111111111";

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void VpnOpensItsLinkedEntryBeforeTheSession(bool linkedEntryExists)
        {
            using (var runner = new ProgramRunner())
            {
                // A first plain start writes Connections.xml, which the tunnel entry is then
                // inserted into, right after the opening Connections tag.
                runner.Run(string.Empty);
                if (linkedEntryExists)
                {
                    // The tunnel: a web entry of the data source, opened through the system browser.
                    string file = Path.Combine(runner.ConfigDirectory, "Daldevel", "Connections.xml");
                    File.WriteAllText(file, File.ReadAllText(file).Replace("<Connections>", "<Connections><Connection><ID>" + TunnelId +
                        "</ID><Name>Tunnel</Name><ConnectionType>WebBrowser</ConnectionType><Url>http://127.0.0.1:9/tunnel</Url></Connection>"));
                }

                string bin = Directory.CreateDirectory(Path.Combine(runner.Home, "bin")).FullName;
                // A script named xdg-open, placed first on PATH, appends each URL it is given to
                // opened.txt.
                WriteScript(Path.Combine(bin, "xdg-open"), "echo \"$1\" >> \"$HOME/opened.txt\"");
                runner.Environment["PATH"] = bin + ":" + Environment.GetEnvironmentVariable("PATH");
                string session = WriteSessionFile(runner, "echo target &gt;&gt; \"$HOME/opened.txt\"",
                    "<VPN><Enabled>true</Enabled><Application>ExistingSession</Application><ExistingSessionID>" + TunnelId +
                    "</ExistingSessionID><CloseMode>DisconnectWhenSessionCloses</CloseMode></VPN>");

                // Standard input holds n for the case where the program asks; only the
                // missing-tunnel case needs it.
                var result = runner.Run("n\n", session);

                string opened = Path.Combine(runner.Home, "opened.txt");
                if (linkedEntryExists)
                {
                    // The session's command and the tunnel open write to the same file, so the
                    // tunnel URL on the first line shows the VPN opened before the session.
                    Assert.Equal(new[] { "http://127.0.0.1:9/tunnel", "target" }, File.ReadAllLines(opened));
                    Assert.Equal(0, result.ExitCode);
                }
                else
                {
                    // The user is asked whether to go on without the VPN and says no.
                    Assert.Contains("Unable to execute the action", result.Error);
                    Assert.Contains("Unable to open the VPN", result.Error);
                    // Saying no stops the target too, so its command never creates the file.
                    Assert.False(File.Exists(opened));
                }
            }
        }

        [Fact]
        public void CopyToClipboardEventServesTheValueOnceThenClears()
        {
            // With -displayfd 1, Xvfb prints the display number on standard output; the lambda
            // turns it into a DISPLAY value with a leading colon.
            using (var display = new PrivateProcess("Xvfb", "-displayfd 1 -nolisten tcp", line => ":" + line))
            using (var runner = new ProgramRunner())
            {
                runner.Environment["DISPLAY"] = display.Address;
                // Pastes until the value comes (at most 10 s), then once more.
                string read = "v=$(xclip -o -selection clipboard -t UTF8_STRING 2&gt;/dev/null); echo \"[$v]\" &gt;&gt; \"$HOME/clip.txt\"";
                // The command goes inside the session file, so its > and & are XML-escaped; each
                // paste is appended in brackets, so an empty clipboard shows as [].
                string session = WriteSessionFile(runner, "for i in $(seq 100); do " + read + "; [ -n \"$v\" ] &amp;&amp; break; sleep 0.1; done; " + read,
                    "<Events><AfterConnectionEvent>CopyToClipboard</AfterConnectionEvent><AfterConnectionEventInfo>" +
                    "<CopyToClipboard>copied-by-event</CopyToClipboard></AfterConnectionEventInfo></Events>");

                var result = runner.Run(string.Empty, session);

                Assert.Equal(0, result.ExitCode);
                string[] pastes = File.ReadAllLines(Path.Combine(runner.Home, "clip.txt"));
                // Exactly one paste holds the value and the last one is empty, so the value was
                // cleared after it was read once.
                Assert.Single(pastes, "[copied-by-event]");
                Assert.Equal("[]", pastes.Last());
            }
        }

        [Fact]
        public void TrialNotificationArrivesOnTheSessionBus()
        {
            // dbus-daemon prints its address on standard output, used as it is.
            using (var bus = new PrivateProcess("dbus-daemon", "--session --nofork --print-address=1", line => line))
            using (var connection = new Connection(bus.Address))
            using (var runner = new ProgramRunner())
            {
                // Set up off the test's synchronization context, so the listener answers while the test waits.
                var listener = new NotificationListener();
                Task.Run(async () =>
                {
                    // Connects, registers the listener object, then claims the notifications name;
                    // the program can reach the listener only once the name is owned.
                    await connection.ConnectAsync();
                    await connection.RegisterObjectAsync(listener);
                    await connection.RegisterServiceAsync("org.freedesktop.Notifications");
                }).Wait();
                // Only the program's process gets this bus address.
                runner.Environment["DBUS_SESSION_BUS_ADDRESS"] = bus.Address;

                // The notice is sent beside the start: a session keeps the program up while it is.
                var result = runner.Run(string.Empty, WriteSessionFile(runner, "sleep 5", string.Empty));

                Assert.Equal(0, result.ExitCode);
                // Waits up to ten seconds on the event NotifyAsync sets; the failure message
                // carries the program's error output.
                Assert.True(listener.Received.Wait(TimeSpan.FromSeconds(10)), "no notification arrived: " + result.Error);
                Assert.Equal("RemoteDesktopManager", listener.AppName);
                Assert.Contains("Your trial expires in 30 days.", listener.Body);
            }
        }

        [Theory]
        [InlineData("2099.1.2.3", true)]
        [InlineData(null, false)]
        [InlineData("unreachable", false)]
        public void UpdateCheckAtStartReadsTheFeed(string published, bool announced)
        {
            using (var feed = UpdateFeedStandInServer.Start())
            using (var runner = new ProgramRunner())
            {
                // null publishes the program's own version.
                feed.SetVersion("RDMLinuxWeb.Version=", published ?? typeof(ConsoleManager).Assembly.GetName().Version.ToString());
                runner.Environment["RDM_UPDATE_FEED_URL"] = feed.FeedUrl;
                if (published == "unreachable")
                {
                    // Disposing the feed before the run leaves its URL with nothing answering, and
                    // the start must still succeed without an announcement.
                    feed.Dispose();
                }

                // The check runs beside the start: a session keeps the program up while it does.
                var result = runner.Run(string.Empty, WriteSessionFile(runner, "sleep 5", string.Empty));

                Assert.Equal(0, result.ExitCode);
                Assert.Equal(announced, result.Output.Contains("A new version is available"));
                Assert.Equal(announced, result.Output.Contains("2099.1.2.3"));
                // The reachable feed is asked once for the start; the disposed one records no
                // request.
                Assert.Equal(published == "unreachable" ? 0 : 1, feed.RequestCount);
            }
        }

        private static string WriteSessionFile(ProgramRunner runner, string commandLine, string more)
        {
            // Every call writes target.rdm in the home folder, so a test has one session file at a
            // time; commandLine and more go into the XML as given and must already be escaped.
            string file = Path.Combine(runner.Home, "target.rdm");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><ArrayOfConnection><Connection><ID>" + Guid.NewGuid() +
                "</ID><Name>Target</Name><ConnectionType>Cmd</ConnectionType><Cmd><CommandLine>" + commandLine +
                "</CommandLine></Cmd>" + more + "</Connection></ArrayOfConnection>");
            return file;
        }

        private static void WriteScript(string path, string body)
        {
            // Uses /bin/sh and sets the owner's execute bit so a PATH lookup can run it.
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        }

        /// <summary>A server of the test's own (X display, session bus) whose address it prints on its first line.</summary>
        private sealed class PrivateProcess : IDisposable
        {
            private readonly Process process;

            public PrivateProcess(string program, string arguments, Func<string, string> toAddress)
            {
                // Standard error is read and discarded asynchronously so the server cannot block
                // on a full error pipe; standard output is read only for its first line.
                process = Process.Start(new ProcessStartInfo(program, arguments) { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false });
                process.ErrorDataReceived += (sender, e) => { };
                process.BeginErrorReadLine();
                var line = process.StandardOutput.ReadLineAsync();
                // Waits at most 20 seconds for that first line; an empty line or end of output
                // also fails the test.
                Assert.True(line.Wait(TimeSpan.FromSeconds(20)) && !string.IsNullOrEmpty(line.Result), program + " did not start");
                Address = toAddress(line.Result.Trim());
            }

            public string Address { get; }

            public void Dispose()
            {
                // Kills the server, waits up to five seconds for it to exit, then frees the
                // handle.
                process.Kill();
                process.WaitForExit(5000);
                process.Dispose();
            }
        }
    }

    /// <summary>The desktop's notification service, as the test's listener on its private bus.</summary>
    [DBusInterface("org.freedesktop.Notifications")]
    public interface INotificationListener : IDBusObject
    {
        /// <summary>
        /// Only the Notify method is declared; Tmds.DBus maps NotifyAsync to the Notify member of
        /// the interface named in the attribute.
        /// </summary>
        Task<uint> NotifyAsync(string appName, uint replacesId, string appIcon, string summary, string body, string[] actions, IDictionary<string, object> hints, int expireTimeout);
    }

    internal sealed class NotificationListener : INotificationListener
    {
        /// <summary>
        /// Set by the first notification; the test waits on it before reading AppName and Body.
        /// </summary>
        public ManualResetEventSlim Received { get; } = new ManualResetEventSlim();

        public string AppName { get; private set; }

        public string Body { get; private set; }

        /// <summary>
        /// The object path of the desktop notification service, where the program sends its notice.
        /// </summary>
        public ObjectPath ObjectPath => new ObjectPath("/org/freedesktop/Notifications");

        public Task<uint> NotifyAsync(string appName, uint replacesId, string appIcon, string summary, string body, string[] actions, IDictionary<string, object> hints, int expireTimeout)
        {
            AppName = appName;
            Body = body;
            Received.Set();
            // Returns a fixed notification ID to the caller.
            return Task.FromResult(7u);
        }
    }
}
