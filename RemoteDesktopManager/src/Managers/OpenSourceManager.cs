/*
 * Holds a fixed catalogue of third-party components with their license names, versions, websites,
 * source links and bundled license file names. The static constructor fills the catalogue once,
 * the first time the class is used, so readers of OpenSourceLicenses always see the filled array.
 * The constants supply two kinds of values: display names of licenses shared by several entries,
 * and names of license files.
 */
using Daldevel.RemoteDesktopManager.Business;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class OpenSourceManager
    {
        #region Constants

        /// <summary>
        /// License display names, such as this one, are shared by several entries; the constants
        /// ending in _LICENSE, plus ITENSO_LICENSE, hold license file names instead.
        /// </summary>
        private const string APACHE_20 = "Apache License v2.0";
        private const string AWS_LICENSE = "Apache-2.0.txt";
        private const string BSD_3_CLAUSE = "BSD 3-Clause License";
        private const string CPOL = "Code Project Open License 1.02 (CPOL)";
        private const string DIFFPLEX_LICENSE = "DiffPlex - License.txt";

        private const string DROPNET_LICENSE = "DropNet - License.txt";

        /// <summary>
        /// Used as the license display name of a single entry, which has no license file name.
        /// </summary>
        private const string HWACI = "Hwaci";
        private const string ITENSO_LICENSE = "CPOL.htm";

        private const string JSON_NET_LICENSE = "Json.NET - License.txt";

        private const string MIT = "MIT License";
        private const string MIT_LGPLV2_GPLV2 = "MIT, LGPLv2 and GPLv2 License";

        private const string MM_TAB_BAR_LICENSE = "MMTabBarView - License.htm";

        private const string MONO_LICENSE = "Mono - License.txt";

        private const string REST_SHARP_LICENSE = "RestSharp - License.txt";

        private const string SPARKLE_LICENSE = "Sparkle - License.txt";

        #endregion Constants

        #region Constructors

        /// <summary>
        /// Runs once, before the first access to any static member, so OpenSourceLicenses is filled
        /// before anyone reads it.
        /// </summary>
        static OpenSourceManager()
        {
            Initialize();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Only Initialize assigns it. Callers get the same array instance on every read, so
        /// changing an element changes it for all later readers.
        /// </summary>
        public static OpenSourceLicense[] OpenSourceLicenses
        {
            get;
            private set;
        }

        #endregion Properties

        #region Methods

        private static void Initialize()
        {
            // Eleven entries are built in the order listed, and that order is kept in the array.
            // The last two entries set no LicenseFileName, and the last one also sets no Website,
            // so those properties are left at their default values.
            OpenSourceLicenses = new List<OpenSourceLicense>()
            {

                new OpenSourceLicense() { Name="Amazon Web Services SDK", Version = "1.5", LicenseName = APACHE_20, Website = "http://aws.amazon.com/sdkfornet", SourceLink = "https://github.com/aws/aws-sdk-net", LicenseFileName = AWS_LICENSE },

                new OpenSourceLicense() { Name="Diffplex", Version = "1.2", LicenseName = APACHE_20, Website = "https://diffplex.codeplex.com/", SourceLink = "https://github.com/mmanela/diffplex", LicenseFileName = DIFFPLEX_LICENSE },

                new OpenSourceLicense() { Name="DropNet", Version = "1.0", LicenseName = APACHE_20, Website = "http://dkdevelopment.net/what-im-doing/dropnet/", SourceLink = "https://github.com/DropNet/DropNet", LicenseFileName = DROPNET_LICENSE },

                new OpenSourceLicense() { Name="Itenso", Version = "1.3", LicenseName = CPOL, Website = "http://www.codeproject.com/Articles/27431/Writing-Your-Own-RTF-Converter", SourceLink = "https://github.com/Shereef/RTF-to-HTML-Converter-Class-Library-DLL", LicenseFileName = ITENSO_LICENSE },

                new OpenSourceLicense() { Name="JSON.Net", Version = "5.0", LicenseName = MIT, Website = "http://www.newtonsoft.com/json", SourceLink = "https://github.com/JamesNK/Newtonsoft.Json", LicenseFileName = JSON_NET_LICENSE },

                new OpenSourceLicense() { Name="Mono", Version = "4.4", LicenseName = MIT_LGPLV2_GPLV2, Website = "http://www.mono-project.com/", SourceLink = "https://github.com/mono/mono", LicenseFileName = MONO_LICENSE },

                new OpenSourceLicense() { Name="MMTabBarView", Version = "1.0", LicenseName = BSD_3_CLAUSE, Website = "http://mimo42.github.io/MMTabBarView/", SourceLink = "https://github.com/MiMo42/MMTabBarView", LicenseFileName = MM_TAB_BAR_LICENSE },

                new OpenSourceLicense() { Name="RestSharp", Version = "104.4", LicenseName = APACHE_20, Website = "http://restsharp.org/", SourceLink = "https://github.com/restsharp/RestSharp", LicenseFileName = REST_SHARP_LICENSE  },

                new OpenSourceLicense() { Name="Sparkle", Version = "1.6", LicenseName = MIT, Website = "https://sparkle-project.org", SourceLink = "https://github.com/sparkle-project/Sparkle", LicenseFileName = SPARKLE_LICENSE },

                new OpenSourceLicense() { Name="SQLite .NET", LicenseName = HWACI, Version = "1.0", Website = "https://www.sqlite.org/", SourceLink = "https://system.data.sqlite.org/index.html/dir?ci=trunk" },

                new OpenSourceLicense() { Name="OpenSSH Parser", Version = "1.0", LicenseName = MIT, SourceLink = "https://github.com/JeremySkinner/Ssh-Config-Parser"}

            }.ToArray();
        }

        #endregion Methods
    }
}
