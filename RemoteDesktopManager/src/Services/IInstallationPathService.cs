/*
 * Declares the installation path service: it checks that an application's path is configured,
 * prompting by default, and it gets full or relative paths by application name or from an
 * InstallationPathInfo, with or without defaults.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using System;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered InstallationPathService.
    /// </summary>
    public interface IInstallationPathService : IService
    {
        string SkypeApplicationName { get; }
        bool EnsureConfigured(string name, bool prompt = true);
        string GetFullPathForApplication(string applicationName);
        string GetPath(string name, bool fullPath, bool withDefault, bool select);
        string[] GetPaths(InstallationPathInfo installationPathInfo, bool fullPath, bool withDefault);
    }
}

