/*
 * Reports assembly, runtime and machine details by forwarding to the static SystemManager. OSInfo
 * is the exception: on every read it runs lsb_release -a and appends the kernel version to that
 * output.
 */
using System;
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class SystemService : ISystemService
    {
        public string AssemblyCompany => SystemManager.AssemblyCompany;
        public string AssemblyCopyright => SystemManager.AssemblyCopyright;
        public string AssemblyVersion => SystemManager.AssemblyVersion;
        public string DotNetRunTime => SystemManager.DotNetRunTime;
        public bool IsDevelopmentComputer => SystemManager.IsDevelopmentComputer;
        public bool IsSupportedOS { get; }

        public string OSInfo 
        {
            get
            {
                // Output is redirected and shell execution is off so the text can be read straight
                // from the process; if the program cannot be launched, Start throws and the getter
                // passes the exception on.
                Process proc = new Process
                {
                    StartInfo =
                        {
                            UseShellExecute = false,
                            RedirectStandardOutput = true,
                            FileName = "lsb_release",
                            Arguments = "-a"
                        }
                };
                proc.Start();
                // Reading all output before WaitForExit keeps the child from blocking on a full
                // pipe. Example: "A:\tx\nB:\ty\n" becomes "A:x,B:y," and then "A:x,B:y,Kernel:"
                // followed by the OS version.
                string info = proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                info = info.Replace("\t", string.Empty);
                info = info.Replace("\n", ",");
                info = info + "Kernel:" + Client.SystemHelper.OSVersion;
                return info;
            }
        }

        public Process Process => SystemManager.Process;
        public string RunningArchitectureBit => SystemManager.RunningArchitectureBit;
        public string ServiceName => nameof(SystemService);
    }
}
