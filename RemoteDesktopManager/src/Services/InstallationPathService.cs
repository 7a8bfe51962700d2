/*
 * Routes installation-path queries for external applications to InstallationPathManager under
 * IInstallationPathService. Lookups take a name or an InstallationPathInfo plus flags for full
 * paths and defaults. Apart from the fixed SkypeApplicationName and GetFullPathForApplication,
 * which does not reach the manager, every member forwards to it.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using System;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class InstallationPathService : IInstallationPathService
    {
        public string ServiceName
        {
            get
            {
                return nameof(InstallationPathService);
            }
        }

        /// <summary>
        /// A literal returned on every read, not a localized or configured value.
        /// </summary>
        public string SkypeApplicationName
        {
            get
            {
                return "Skype";
            }
        }

        /// <summary>
        /// prompt defaults to true, so a caller wanting a check without prompting must pass false
        /// explicitly.
        /// </summary>
        public bool EnsureConfigured(string name, bool prompt = true)
        {
            return InstallationPathManager.EnsureConfigured(name, prompt);
        }

        public string GetFullPathForApplication(string applicationName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// All four flags are forwarded unchanged; none have defaults here, unlike
        /// EnsureConfigured.
        /// </summary>
        public string GetPath(string name, bool fullPath, bool withDefault, bool select)
        {
            return InstallationPathManager.GetPath(name, fullPath, withDefault, select);
        }

        public string[] GetPaths(InstallationPathInfo installationPathInfo, bool fullPath, bool withDefault)
        {
            return InstallationPathManager.GetPaths(installationPathInfo, fullPath, withDefault);
        }
    }
}
