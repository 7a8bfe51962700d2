/*
 * Reports facts about the running application and host for display: entry-assembly attributes,
 * file locations, runtime folder, process and bitness. The attribute-based properties and
 * AssemblyVersion compute their value on first read and keep it in a static field, so later reads
 * skip reflection. The locations and the runtime name are recomputed on every read. Several values
 * feed labels built from UI resource strings.
 */
using System;
using System.IO;
using System.Reflection;

namespace Daldevel.RemoteDesktopManager.Managers
{
    internal static class SystemManager
    {
        #region Members

        /// <summary>
        /// Backing caches where null means not yet computed. Once read they hold a value, including
        /// string.Empty for a missing company or product attribute, so the reflection lookup runs
        /// at most once per field.
        /// </summary>
        private static string assemblyCompany;
        private static string assemblyCopyright;
        private static string assemblyProduct;
        private static string assemblyVersion;
        private static System.Diagnostics.Process process;

        #endregion Members

        #region Properties

        public static string AssemblyCompany
        {
            get
            {
                if (assemblyCompany == null)
                {
                    object[] company = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                    if (company.Length == 0)
                        assemblyCompany = string.Empty;
                    else
                        assemblyCompany = ((AssemblyCompanyAttribute)company[0]).Company;
                }
                return assemblyCompany;
            }
        }

        public static string AssemblyCopyright
        {
            get
            {
                if (assemblyCopyright == null)
                {
                    object[] copyright = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                    if (copyright.Length == 0)
                        assemblyCopyright = string.Format(Properties.UIResources.lblCopyrightX, "2006-" + Assembly.GetEntryAssembly().GetName().Version.Major.ToString());
                    else
                        assemblyCopyright = ((AssemblyCopyrightAttribute)copyright[0]).Copyright;
                }
                return assemblyCopyright;
            }
        }
        public static string AssemblyExecutingDirectory
        {
            get
            {
                // Built on AssemblyExecutingLocation, so it inherits its fallbacks. An empty
                // location gives an empty string instead of being passed to Path.GetDirectoryName.
                string path = AssemblyExecutingLocation;
                if (string.IsNullOrEmpty(path))
                    return string.Empty;

                return Path.GetDirectoryName(path);
            }
        }

        public static string AssemblyExecutingLocation
        {
            get
            {
                // Assembly.Location is an empty string when the assembly was not loaded from a
                // file on disk. The file manager's executable path and then the entry assembly's
                // location are tried in turn, and the result may still be empty.
                string path = Assembly.GetExecutingAssembly().Location;
                if (string.IsNullOrEmpty(path))
                {
                    path = FileManager.ExecutablePath;
                }

                if (string.IsNullOrEmpty(path))
                    path = Assembly.GetEntryAssembly().Location;
                return path;
            }
        }

        public static string AssemblyProduct
        {
            get
            {
                if (assemblyProduct == null)
                {
                    object[] product = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                    if (product.Length == 0)
                        assemblyProduct = string.Empty;
                    else
                        assemblyProduct = ((AssemblyProductAttribute)product[0]).Product;
                }
                return assemblyProduct;
            }
        }

        public static string AssemblyVersion
        {
            get
            {
                if (assemblyVersion == null)
                {
                    assemblyVersion = GetAssemblyVersionString();
                }
                return assemblyVersion;
            }
        }

        public static string DotNetRunTime
        {
            // Returns the name of the folder that holds the core library, the assembly that
            // defines object; for a path ending in .../X/corelib.dll it returns X.
            get { return Path.GetFileName(Path.GetDirectoryName(typeof(object).Assembly.Location)); }
        }

        public static string DotNetRunTimeLabel
        {
            get { return string.Format(Properties.UIResources.lblDotNetRunTimeLabel, DotNetRunTime); }
        }

        public static bool IsDevelopmentComputer
        {
            get
            {
                // Upper-cases the machine name before the check, so the match ignores case. It is
                // also true for names that merely contain the fixed token.
                return (Environment.MachineName.ToUpper().Contains("DALDEVEL"));
            }
        }


        public static System.Diagnostics.Process Process
        {
            get
            {
                if (process == null)
                {
                    // Obtained once and reused. The Process object keeps the property values it
                    // first read until Refresh is called on it.
                    process = System.Diagnostics.Process.GetCurrentProcess();
                }
                return process;
            }
        }

        public static string RunningArchitectureBit {
            get {
                // Only a 64-bit label is produced; a 32-bit process yields an empty string, so
                // callers can append the result without adding a marker.
                return Daldevel.Utils.SystemUtils.RunningInX86 ? string.Empty : "64-bit";
            }
        }

        #endregion Properties

        private static string GetAssemblyVersionString()
        {
            Version version = Assembly.GetEntryAssembly().GetName().Version;
            return version.ToString();
        }
    }
}
