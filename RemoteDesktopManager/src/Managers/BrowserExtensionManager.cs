/*
 * Reports whether each browser add-on is installed and current by comparing the version found on
 * disk with the latest version listed in a remote product-info text. For folder-based extensions,
 * the installed version comes from the name of a version subfolder under an ID-named folder in the
 * user's home. For the packaged extension it comes from the "version" field of the manifest.json
 * zipped inside the package. Latest versions and add-on URLs are read from ExternalAddOnLines,
 * which is fetched on first use and then reused. Most lookups catch and log their exceptions and
 * return null or false, so the *PluginState methods report Missing on errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Daldevel.Compression;
using Daldevel.Resources;
using Daldevel.Utils;
using Newtonsoft.Json.Linq;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class BrowserExtensionManager
    {
        public const string CHROME_EXTENSION_NAME = "WebLoginChrome";
        public const string FIREFOX_EXTENSION_NAME = "WebLoginFirefox";
        public const string OPERA_EXTENSION_NAME = "WebLoginOpera";
        public const string SAFARI_EXTENSION_NAME = "WebLoginSafari";

        private const string CHROME_EXTENSION_ID = "neimonjjffhehnojilepgfejkneaidmo";


        private const string CHROME_HELP = "https://help.vendor.example/weblogin_installationchrome.htm";
        private const string DEFAULT_CHROME_EXTENSION_PATH = @"~/Library/Application Support/Google/Chrome/Default/Extensions";
        private const string DEFAULT_FIREFOX_EXTENSION_PATH = @"~/Library/Application Support/Firefox/Profiles";
        private const string DEFAULT_OPERA_EXTENSION_PATH = @"~/Library/Application Support/com.operasoftware.Opera/Extensions";
        private const string DEFAULT_SAFARI_EXTENSION_PATH = @"~/Library/Safari/Extensions";
        private const string EXTERNAL_ADDON_MENU = @"https://vendor.example/Home/BrowserExtensions";
        private const string FIREFOX_EXTENSION_ID = "DWLFirefox@daldevel.net";
        private const string FIREFOX_HELP = "https://help.vendor.example/weblogin_installationfirefox.htm";
        private const string OPERA_EXTENSION_ID = "pbgddncilcopdjinhhijbopkihcnhmed";
        private const string OPERA_HELP = "https://help.vendor.example/weblogin_installationopera.htm";
        private const string SAFARI_EXTENSION_ID = "Daldevel Web Login";

        /// <summary>
        /// Filled by the first read of ExternalAddOnLines; while it stays non-null, later reads
        /// reuse it and never fetch again.
        /// </summary>
        private static string[] externalAddOnInfos;

        public static string BrowserExtensionWebMenu => EXTERNAL_ADDON_MENU;

        /// <summary>
        /// This ID-named folder holds one subfolder per installed version, and
        /// GetChromeExtensionVersionInstalled parses that subfolder's name.
        /// </summary>
        public static string ChromeExtensionFullPath => FileUtils.Combine(InHome(DEFAULT_CHROME_EXTENSION_PATH), CHROME_EXTENSION_ID);

        public static string ChromeExtensionName => CHROME_EXTENSION_NAME;

        public static string ChromeHelpUrl => CHROME_HELP;

        public static string[] ExternalAddOnLines
        {
            get
            {
                if (externalAddOnInfos == null)
                    externalAddOnInfos = GetExternalAddOnLines();

                return externalAddOnInfos;
            }
        }

        /// <summary>
        /// This is the profiles root, not the extension itself; FirefoxExtensionFullPath searches
        /// the profile folders below it.
        /// </summary>
        public static string FirefoxExtensionDefaultPath => InHome(DEFAULT_FIREFOX_EXTENSION_PATH);

        public static string FirefoxExtensionName => FIREFOX_EXTENSION_NAME;

        public static string FirefoxHelpUrl => FIREFOX_HELP;

        public static string OperaExtensionFullPath => FileUtils.Combine(InHome(DEFAULT_OPERA_EXTENSION_PATH), OPERA_EXTENSION_ID);

        public static string OperaExtensionName => OPERA_EXTENSION_NAME;

        public static string OperaHelpUrl => OPERA_HELP;

        public static string SafariExtensionFullPath => FileUtils.Combine(InHome(DEFAULT_SAFARI_EXTENSION_PATH), $"{SAFARI_EXTENSION_ID}.safariextz");
        public static string SafariExtensionName => SAFARI_EXTENSION_NAME;

        public static ExtensionStatus ChromePluginState()
        {
            if (IsChromeExtensionInstalled() == false)
                return ExtensionStatus.Missing;

            var version = GetChromeExtensionVersionInstalled();
            if (version == null)
                return ExtensionStatus.Missing;

            var lastVersion = GetLastExtensionVersion(CHROME_EXTENSION_NAME);

            if (lastVersion == null)
                return ExtensionStatus.UpToDate;

            if (version < lastVersion)
                return ExtensionStatus.Obsolete;

            return ExtensionStatus.UpToDate;
        }

        /// <summary>
        /// Looks only in profile folders whose names end in ".default". It returns the first one
        /// whose "extensions" folder contains the ID-named .xpi file. It returns null when the
        /// profiles root is missing, no profile has the file, or the file system throws.
        /// </summary>
        public static string FirefoxExtensionFullPath()
        {
            try
            {
                if (Directory.Exists(FirefoxExtensionDefaultPath) == false)
                    return null;

                foreach (var directory in Directory.EnumerateDirectories(FirefoxExtensionDefaultPath, "*.default"))
                {
                    var fullPath = FileUtils.Combine(directory, "extensions");
                    fullPath = FileUtils.Combine(fullPath, $"{FIREFOX_EXTENSION_ID}.xpi");

                    if (File.Exists(fullPath))
                        return fullPath;
                }

                return null;
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
                return null;
            }
        }

        /// <summary>
        /// Uses the same comparison as ChromePluginState, but presence is judged only by whether a
        /// version could be read from the package.
        /// </summary>
        public static ExtensionStatus FirefoxPluginState()
        {
            var version = GetFirefoxExtensionVersionInstalled();
            if (version == null)
                return ExtensionStatus.Missing;

            var lastVersion = GetLastExtensionVersion(FIREFOX_EXTENSION_NAME);

            if (lastVersion == null)
                return ExtensionStatus.UpToDate;

            if (version < lastVersion)
                return ExtensionStatus.Obsolete;

            return ExtensionStatus.UpToDate;
        }

        public static Version GetChromeExtensionVersionInstalled()
        {
            try
            {
                if (IsChromeExtensionInstalled() == false)
                    return null;

                foreach (var directory in Directory.EnumerateDirectories(ChromeExtensionFullPath))
                {
                    return GetVersion(Path.GetFileName(directory));
                }

                return null;
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
                return null;
            }
        }

        /// <summary>
        /// Upper-cases both the prefix and each line, so the match ignores case, and returns the
        /// rest of the first matching line in its original case. Example: name WebLoginChrome
        /// matches "webloginchrome.url=X" and returns "X". It returns an empty string when there
        /// are no lines or none match.
        /// </summary>
        public static string GetExternalAddOnUrl(string name)
        {
            if (ArrayUtils.IsNullOrEmpty(ExternalAddOnLines))
                return string.Empty;

            var prefix = $"{name}.Url=".ToUpper();

            foreach (var line in ExternalAddOnLines)
            {
                if (line.ToUpper().StartsWith(prefix))
                    return line.Substring(prefix.Length);
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads manifest.json out of the package as a zip entry. A manifest without a "version"
        /// key makes the indexer give null, and the resulting ToString exception is caught and
        /// turned into null.
        /// </summary>
        public static Version GetFirefoxExtensionVersionInstalled()
        {
            try
            {
                var extensionPath = FirefoxExtensionFullPath();

                if (string.IsNullOrEmpty(extensionPath))
                    return null;

                var content = ZipHelper.GetFileInZipFile(extensionPath, "manifest.json");
                if (string.IsNullOrEmpty(content))
                    return null;

                var jObject = JObject.Parse(content);

                return GetVersion(jObject["version"].ToString());
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
                return null;
            }
        }

        /// <summary>
        /// Matches "&lt;name&gt;.Version=" the same way GetExternalAddOnUrl matches URLs. A value
        /// GetVersion cannot parse gives null, which the *PluginState methods read as UpToDate.
        /// </summary>
        public static Version GetLastExtensionVersion(string name)
        {
            if (ArrayUtils.IsNullOrEmpty(ExternalAddOnLines))
                return null;

            var version = $"{name}.Version=".ToUpper();

            foreach (var line in ExternalAddOnLines)
            {
                if (line.ToUpper().StartsWith(version))
                    return GetVersion(line.Substring(version.Length));
            }

            return null;
        }

        /// <summary>
        /// Works like GetChromeExtensionVersionInstalled: only the first version subfolder
        /// enumerated is parsed.
        /// </summary>
        public static Version GetOperaExtensionVersionInstalled()
        {
            try
            {
                if (IsOperaExtensionInstalled() == false)
                    return null;

                foreach (var directory in Directory.EnumerateDirectories(OperaExtensionFullPath))
                {
                    return GetVersion(Path.GetFileName(directory));
                }

                return null;
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
                return null;
            }
        }

        /// <summary>
        /// Presence means only that the ID-named folder exists; it may still hold no parsable
        /// version folder.
        /// </summary>
        public static bool IsChromeExtensionInstalled()
        {
            try
            {
                if (Directory.Exists(ChromeExtensionFullPath))
                    return true;

                return false;
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
                return false;
            }
        }

        public static bool IsOperaExtensionInstalled()
        {
            try
            {
                if (Directory.Exists(OperaExtensionFullPath))
                    return true;

                return false;
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
                return false;
            }
        }

        public static bool IsSafariExtensionIntalled()
        {
            try
            {
                if (Directory.Exists(SafariExtensionFullPath))
                    return true;

                return false;
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
                return false;
            }
        }

        /// <summary>
        /// Returns false for every other value, WebBrowserApplication.Safari included.
        /// </summary>
        public static bool IsSupported(WebBrowserApplication webBrowserApplication) => webBrowserApplication == WebBrowserApplication.Chrome
                                                                                    || webBrowserApplication == WebBrowserApplication.Firefox
                                                                                    || webBrowserApplication == WebBrowserApplication.Opera;

        /// <summary>
        /// Missing when no version folder parses; otherwise follows the same UpToDate and Obsolete
        /// rules as ChromePluginState.
        /// </summary>
        public static ExtensionStatus OperaPluginState()
        {
            var version = GetOperaExtensionVersionInstalled();
            if (version == null)
                return ExtensionStatus.Missing;

            var lastVersion = GetLastExtensionVersion(OPERA_EXTENSION_NAME);

            if (lastVersion == null)
                return ExtensionStatus.UpToDate;

            if (version < lastVersion)
                return ExtensionStatus.Obsolete;

            return ExtensionStatus.UpToDate;
        }

        /// <summary>
        /// Splits the downloaded text by turning each CRLF into '|' and splitting on '|'. A '|'
        /// inside a line therefore splits it too, and text with bare LF line ends stays a single
        /// line. The lookups expect lines such as "Name.Version=…" and "Name.Url=…". Any error is
        /// logged silently and gives ArrayUtils.Empty.
        /// </summary>
        private static string[] GetExternalAddOnLines()
        {
            try
            {
                var content = StreamUtils.ReadFileContentFromWeb("https://vendor.example/productInfo.htm");

                if (string.IsNullOrEmpty(content))
                    return ArrayUtils.Empty;

                var lines = content.Replace("\r\n", "|").Split('|');

                if (ArrayUtils.IsNullOrEmpty(lines))
                    return ArrayUtils.Empty;

                return lines;
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                return ArrayUtils.Empty;
            }
        }

        /// <summary>The paths start with "~", which the file system does not expand: it is the user's home folder.</summary>
        private static string InHome(string path) => Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + path.Substring(1);

        private static Version GetVersion(string version)
        {
            try
            {
                if (string.IsNullOrEmpty(version))
                    return null;

                if (version.Contains("_"))
                    version = version.Remove(version.IndexOf("_", StringComparison.Ordinal)).Trim();

                if (version.Length == 5)
                    version += ".0";

                return new Version(version);
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                LogManager.LogSilentError($"getVersion with version =\"{version}\"");
                return null;
            }
        }
    }
}
