/*
 * Starts the sandbox program as a separate dotnet process and checks its exit code and output. It
 * also runs the main program through ProgramRunner to see the connector reach a first frame and
 * disconnect. Run passes the same account variable as the session tests and bounds each child
 * process by a timeout.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Tests.NativeSessions
{
    public class SandboxTests
    {
        private static (int code, string output) Run(string program, string arguments)
        {
            // The dll path is quoted so that a base directory containing spaces stays one
            // argument.
            var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, program)}\" {arguments}")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.Environment["RDP_STANDIN_ACCOUNT"] = "demo:secret";
            using var process = Process.Start(start);
            // Both streams are read asynchronously before waiting, so a child that fills one pipe
            // cannot block while the test waits for it to exit.
            var output = process.StandardOutput.ReadToEndAsync();
            var error = process.StandardError.ReadToEndAsync();
            if (!process.WaitForExit(90000))
            {
                // Passing true ends the whole process tree, so processes started by a hung run do
                // not outlive it.
                process.Kill(true);
                Assert.Fail($"{program} {arguments} hangs");
            }
            return (process.ExitCode, output.Result + error.Result);
        }

        /// <summary>
        /// The RDP connector of the program is the sandbox's host: a quick connect without a
        /// password has the sandbox ask for the login, which the user answers on the console.
        /// </summary>
        [Fact]
        public void ConnectorHostsTheSandboxedSession()
        {
            using (var runner = new Tests.App.ProgramRunner { CloseInputOn = "first frame" })
            {
                runner.Environment["RDP_STANDIN_ACCOUNT"] = "demo:secret";
                var result = runner.Run("\n\nsecret\n", "/host:127.0.0.1", "/username:demo");
                string output = result.Output + result.Error;

                // The combined output is the failure message, so a non-zero exit shows what the
                // program printed.
                Assert.True(result.ExitCode == 0, output);
                Assert.Contains("authentication asked for user demo", output);
                Assert.Contains("first frame 0,0 1024x768, centre pixel FF7F7F40", output);
                Assert.Contains("127.0.0.1: disconnected", output);
            }
        }

        [Fact]
        public void SandboxWithoutArgumentsExitsQuietly()
        {
            Assert.Equal((0, ""), Run("FreeRDPSandboxed.dll", "41097"));
        }

        [Fact]
        public void SandboxWithNothingListeningEndsWithAnError()
        {
            // Binding port 0 lets the system choose a free port; stopping the listener at once
            // leaves that port with nothing listening on it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var (code, output) = Run("FreeRDPSandboxed.dll", $"{port} rdptest");

            // Only a non-zero exit and some output are required, not a particular message.
            Assert.NotEqual(0, code);
            Assert.NotEqual("", output);
        }
    }
}
