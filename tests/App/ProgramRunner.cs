using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;

namespace Tests.App
{
    /// <summary>
    /// Runs the program (RemoteDesktopManager) as a user does: its own process, a user folder of
    /// its own (HOME), answers on standard input.
    /// </summary>
    public sealed class ProgramRunner : IDisposable
    {
        public ProgramRunner()
        {
            Home = Path.Combine(Path.GetTempPath(), "rdm-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
        }

        /// <summary>The user folder the program runs with.</summary>
        public string Home { get; }

        /// <summary>More environment variables for the program (stand-in settings, PATH, DISPLAY, …).</summary>
        public System.Collections.Generic.Dictionary<string, string> Environment { get; } = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>When set, standard input stays open until the output shows this text (at most 60 s), so an open session is not ended by the end of input before it is seen.</summary>
        public string CloseInputOn { get; set; }

        /// <summary>The program's settings folder in that user folder.</summary>
        public string ConfigDirectory => Path.Combine(Home, ".config");

        public (int ExitCode, string Output, string Error) Run(string input, params string[] args)
        {
            string program = typeof(ConsoleManager).Assembly.Location;
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WorkingDirectory = Home
            };
            start.ArgumentList.Add(program);
            foreach (string arg in args)
            {
                start.ArgumentList.Add(arg);
            }

            start.Environment["HOME"] = Home;
            start.Environment.Remove("XDG_CONFIG_HOME");
            start.Environment.Remove("XDG_DATA_HOME");
            start.Environment.Remove("DISPLAY");
            foreach (var variable in Environment)
            {
                start.Environment[variable.Key] = variable.Value;
            }

            using (var process = Process.Start(start))
            {
                var output = new System.Text.StringBuilder();
                process.OutputDataReceived += (sender, e) => { lock (output) output.Append(e.Data == null ? string.Empty : e.Data + "\n"); };
                process.BeginOutputReadLine();
                var error = process.StandardError.ReadToEndAsync();
                process.StandardInput.Write(input ?? string.Empty);
                process.StandardInput.Flush();
                System.Threading.SpinWait.SpinUntil(() => { lock (output) return CloseInputOn == null || process.HasExited || output.ToString().Contains(CloseInputOn); }, 60000);
                process.StandardInput.Close();
                if (!process.WaitForExit(120000))
                {
                    process.Kill(true);
                    throw new TimeoutException("the program did not end: " + output + error.Result);
                }

                process.WaitForExit();
                return (process.ExitCode, output.ToString(), error.Result);
            }
        }

        /// <summary>
        /// Runs the action in this process with the program's services registered and its options
        /// loaded from this user folder; the folder the process had before is restored after.
        /// </summary>
        public void InProcess(Action action)
        {
            string before = System.Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigDirectory);
            try
            {
                if (!ServiceRegistry.IsRegistered<IUIService>())
                {
                    typeof(Program).GetMethod("RegisterServices", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                }

                OptionManager.LoadOptions();
                action();
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", before);
                if (before != null)
                {
                    OptionManager.LoadOptions();
                }
            }
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(Home, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
