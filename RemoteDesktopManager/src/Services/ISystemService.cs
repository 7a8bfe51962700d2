/*
 * Declares the system service: read-only facts about the running program and machine, such as
 * assembly details, runtime, OS, a development-machine flag, the current Process and the
 * architecture as text.
 */
using System;
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered SystemService.
    /// </summary>
    public interface ISystemService : IService
    {
        string AssemblyCompany { get; }
        string AssemblyCopyright { get; }
        string AssemblyVersion { get; }
        string DotNetRunTime { get; }
        bool IsDevelopmentComputer { get; }
        bool IsSupportedOS { get; }
        string OSInfo { get; }
        Process Process { get; }
        string RunningArchitectureBit { get; }
    }
}

