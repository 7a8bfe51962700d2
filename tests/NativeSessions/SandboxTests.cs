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
            var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, program)}\" {arguments}")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.Environment["RDP_STANDIN_ACCOUNT"] = "demo:secret";
            using var process = Process.Start(start);
            var output = process.StandardOutput.ReadToEndAsync();
            var error = process.StandardError.ReadToEndAsync();
            if (!process.WaitForExit(90000))
            {
                process.Kill(true);
                Assert.Fail($"{program} {arguments} hangs");
            }
            return (process.ExitCode, output.Result + error.Result);
        }

        [Fact]
        public void HostDrivesTheSandboxedSessionEndToEnd()
        {
            var (code, output) = Run("RdpSandboxHost.dll", "localhost demo secret");

            Assert.True(code == 0, output);
            Assert.Contains("authentication asked for user demo", output);
            Assert.Contains("cursor new 32x32 hotspot 0,0 first pixel FF000000", output);
            Assert.Contains("desktop size 800x600", output);
            Assert.Contains("sandbox exit code: 0", output);
        }

        [Fact]
        public void SandboxWithoutArgumentsExitsQuietly()
        {
            Assert.Equal((0, ""), Run("FreeRDPSandboxed.dll", "41097"));
        }

        [Fact]
        public void SandboxWithNothingListeningEndsWithAnError()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var (code, output) = Run("FreeRDPSandboxed.dll", $"{port} rdptest");

            Assert.NotEqual(0, code);
            Assert.NotEqual("", output);
        }
    }
}
