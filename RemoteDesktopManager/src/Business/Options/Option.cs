using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    /// <summary>
    /// Application options.
    /// </summary>
    [Serializable]
    public partial class Option : IOption
    {
        /// <summary>
        /// These hexadecimal colour strings are the terminal defaults; each bold variant is the
        /// brighter partner of the plain colour of the same name.
        /// </summary>
        public const string COLOR_ANSI_BLACK = "#000000";
        public const string COLOR_ANSI_BLACK_BOLD = "#555555";
        public const string COLOR_ANSI_BLUE = "#2828FF";
        public const string COLOR_ANSI_BLUE_BOLD = "#ADAAFF";
        public const string COLOR_ANSI_CYAN = "#16AFAD";
        public const string COLOR_ANSI_CYAN_BOLD = "#AFFFFF";
        public const string COLOR_ANSI_GREEN = "#00FF00";
        public const string COLOR_ANSI_GREEN_BOLD = "#4DFF44";
        public const string COLOR_ANSI_MAGENTA = "#AA00AD";
        public const string COLOR_ANSI_MAGENTA_BOLD = "#FC2BFF";
        public const string COLOR_ANSI_RED = "#FF0000";
        public const string COLOR_ANSI_RED_BOLD = "#FC3B44";
        public const string COLOR_ANSI_WHITE = "#ADADAD";
        public const string COLOR_ANSI_WHITE_BOLD = "#FFFFFF";
        public const string COLOR_ANSI_YELLOW = "#ADB006";
        public const string COLOR_ANSI_YELLOW_BOLD = "#FFFFAD";
        public const string COLOR_CURSOR_COLOR = "#FFFFFF";
        public const string COLOR_CURSOR_TEXT = "#000000";
        public const string COLOR_DEFAULT_BACKGROUND = "#000000";
        public const string COLOR_DEFAULT_FOREGROUND = "#FFFFFF";

        /// <summary>
        /// Backing fields for members declared in other parts of this partial class.
        /// </summary>
        private int autoLockTimeOut;

        private DataSources.BaseConnectionDataSource[] dataSourceArray;

        private bool excludeDataSources;

        private string rdmoUrl;

        /// <summary>
        /// Legacy list of the data sources.
        /// </summary>
        [XmlArrayItem(typeof(DaldevelOnlineDriveConnectionDataSource))]
        [XmlArrayItem(typeof(DropBoxConnectionDataSource))]
        [XmlArrayItem(typeof(FtpConnectionDataSource))]
        [XmlArrayItem(typeof(GoogleDriveConnectionDataSource))]
        [XmlArrayItem(typeof(MariaDBConnectionDataSource))]
        [XmlArrayItem(typeof(MySQLConnectionDataSource))]
        [XmlArrayItem(typeof(RDMOConnectionDataSource))]
        [XmlArrayItem(typeof(RDMSConnectionDataSource))]
        [XmlArrayItem(typeof(S3ConnectionDataSource))]
        [XmlArrayItem(typeof(SFTPConnectionDataSource))]
        [XmlArrayItem(typeof(SQLServerConnectionDataSource))]
        [XmlArrayItem(typeof(SQLiteConnectionDataSource))]
        [XmlArrayItem(typeof(WebConnectionDataSource))]
        [XmlArrayItem(typeof(WebDavConnectionDataSource))]
        [XmlArrayItem(typeof(XmlConnectionDataSource))]

        [XmlArray("DataSources")]
        public DataSources.BaseConnectionDataSource[] DataSourcesLegacy
        {
            get
            {
                // Once the setter has run, this returns the array snapshot taken there; later
                // changes to dataSourceList are not seen here. Before any set, a fresh array is
                // built from the list on each read.
                return dataSourceArray ?? dataSourceList.ToArray();
            }
            set
            {
                // The list is emptied first so each assignment replaces the data sources instead
                // of adding to the ones already held. A null value throws in the loop below, after
                // the list has already been cleared.
                DataSourceListClear();
                foreach (var ds in value)
                {
                    dataSourceList.Add(ds);
                }

                // Sorting by ordinal comparison of Name gives a culture-independent order, so
                // "Zeta" comes before "alpha" because uppercase letters sort before lowercase
                // ones. Items keep the order they have in the XML only when their names compare
                // equal, and even then the sort does not promise to keep it.
                dataSourceList.Sort((aDataSourceA, aDataSourceB) =>
                                    string.CompareOrdinal(aDataSourceA.Name, aDataSourceB.Name));
                // The snapshot is taken after sorting, so the getter returns the data sources in
                // name order rather than in the order they were deserialized.
                this.dataSourceArray = dataSourceList.ToArray();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether exception stack traces should be extended with method arguments and variables.
        /// </summary>
        [DefaultValue(false)]
        public bool DisableExtendedStackTrace { get; set; }

        /// <summary>
        /// List of the known certificates.
        /// </summary>
        [XmlIgnore]
        public SortableBindingList<string> ApplicationKnownCertificates {
            get { return this.applicationKnownCertificates; }
        }

        /// <summary>
        /// Supports serialization for macros
        /// </summary>
        public string[] ApplicationKnownCertificatesArray {
            // Each read returns a new array, so changing its elements does not change the known
            // certificates; use ApplicationKnownCertificates for that.
            get { return this.applicationKnownCertificates.ToArray(); }
            set {
                // Clearing before the null check means that assigning null leaves the certificate
                // list empty rather than unchanged.
                this.applicationKnownCertificates.Clear();
                if (null == value) return;
                // Values are added in the order given, with no de-duplication, so the same
                // certificate string can appear more than once.
                foreach (var t in value) {
                    this.applicationKnownCertificates.Add(t);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether automatic migration for Web and Server editions is disabled.
        /// </summary>
        [DefaultValue(false)]
        public bool EditionMigrationDisabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether session logging is enabled.
        /// </summary>
        [DefaultValue(false)]
        public bool EnableSessionLogging { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether local recordings should be created for new opened Websocket based sessions.
        /// </summary>
        [DefaultValue(false)]
        public bool EnableSessionRecording { get; set; }

        /// <summary>
        /// Gets or sets the theme assigned to the Linux version.
        /// </summary>
        [DefaultValue(LinuxUITheme.Default)]
        public LinuxUITheme LinuxTheme { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether warning and error notification delays should use the system's default.
        /// </summary>
        /// <remarks>
        /// Setting this to true disables display delay custimization for warnings and errors.
        /// Does not apply to informational notifications.
        /// </remarks>
        [DefaultValue(true)]
        public bool NotificationDelayUseSystemDefault { get; set; }

        /// <summary>
        /// Gets or sets the terminal copy mode.
        /// </summary>
        [DefaultValue(TerminalCopyMode.CopyOnMouseRelease)]
        public TerminalCopyMode TerminalCopyMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not Password Manager Pro datasources should attempt to resolve the URL to an IP address.
        /// </summary>
        [DefaultValue(true)]
        public bool ResolvePMProURLIntoIPAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not RDP sessions will accept to autofill using a fill session credential.
        /// </summary>
        [DefaultValue(false)]
        public bool RDPDisableExternalSessionPasswordAutoFill { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not RDP sessions will accept to use server certificate saved into the vault.
        /// </summary>
        [DefaultValue(false)]
        public bool RDPEnableExternalSessionCertificateValidation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether tree navigation controls have continuity across windows.
        /// </summary>
        [DefaultValue(false)]
        public bool WindowsStyleTreeNavigation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the HTML reports should embed CSS and JavaScript assets instead of loading them from the Daldevel CDN.
        /// </summary>
        [DefaultValue(false)]
        public bool AlwaysEmbedAssetsInHtml { get; set; }
    }
}
