/*
 * Descriptions of analytics events and of the installation that sends them; most of them take
 * their values in the constructor and expose them read-only. DeviceEventInfo bundles the install
 * id with the application and platform infos. EventInfosGlobalSettings holds those three values as
 * static properties and builds a new DeviceEventInfo from them on every read. GeneralEventInfo,
 * PlatformEventInfo and ApplicationEventInfo keep enum arguments as their names.
 * DataSourceEventInfo is the exception: its properties can be set, and it carries SQL Server or
 * DPS details for AnalyticsDataSourceEventItem to flatten.
 */
using Daldevel.Analytics.EventInfos.System;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.Analytics.EventInfos
{
    /// <summary>The application that sends the events.</summary>
    public class ApplicationEventInfo
    {
        /// <summary>
        /// Name is applicationType.ToString(), the enum member's name. Unlike Version and
        /// Architecture, Name keeps a public setter, so it can be replaced after construction.
        /// </summary>
        public ApplicationEventInfo(ApplicationType applicationType, string version, string architecture)
        {
            Name = applicationType.ToString();
            Version = version;
            Architecture = architecture;
        }

        /// <summary>The application type name; it changes with the data source in use.</summary>
        public string Name { get; set; }

        public string Version { get; }

        public string Architecture { get; }
    }

    /// <summary>The Linux distribution the application runs on.</summary>
    public class LinuxPlatformEventInfo
    {
        public LinuxPlatformEventInfo(string distributionID, string distributionRelease)
        {
            DistributionID = distributionID;
            DistributionRelease = distributionRelease;
        }

        public string DistributionID { get; }

        public string DistributionRelease { get; }
    }

    /// <summary>The operating system the application runs on.</summary>
    public class PlatformEventInfo
    {
        /// <summary>
        /// platformType may be any enum, and only its name is kept; a null platformType leaves
        /// PlatformType null because of the ?. operator. linux is stored as given, null included.
        /// </summary>
        public PlatformEventInfo(LinuxPlatformEventInfo linux, global::System.Enum platformType, string osVersion, string servicePack)
        {
            Linux = linux;
            PlatformType = platformType?.ToString();
            OSVersion = osVersion;
            ServicePack = servicePack;
        }

        public LinuxPlatformEventInfo Linux { get; }

        public string PlatformType { get; }

        public string OSVersion { get; }

        public string ServicePack { get; }
    }

    /// <summary>A general event of the application (its start).</summary>
    public class GeneralEventInfo
    {
        /// <summary>
        /// eventType is kept only as its enum name, or as null when eventType is null.
        /// </summary>
        public GeneralEventInfo(DeviceEventInfo device, global::System.Enum eventType)
        {
            Device = device;
            EventType = eventType?.ToString();
        }

        public DeviceEventInfo Device { get; }

        public string EventType { get; }
    }

    /// <summary>An entry type opened, and how.</summary>
    public class OpenedConnectionEventInfo
    {
        public OpenedConnectionEventInfo(string connectionType, string connectionSubType, string openMode)
        {
            ConnectionType = connectionType;
            ConnectionSubType = connectionSubType;
            OpenMode = openMode;
        }

        public string ConnectionType { get; }

        public string ConnectionSubType { get; }

        public string OpenMode { get; }
    }

    /// <summary>A credential type used.</summary>
    public class CredentialConnectionEventInfo
    {
        public CredentialConnectionEventInfo(string credentialType)
        {
            CredentialType = credentialType;
        }

        public string CredentialType { get; }
    }

    /// <summary>A feature used.</summary>
    public class FeatureEventInfo
    {
        public FeatureEventInfo(string featureType, string featureSubtype)
        {
            FeatureType = featureType;
            FeatureSubtype = featureSubtype;
        }

        public string FeatureType { get; }

        public string FeatureSubtype { get; }
    }

    /// <summary>
    /// What every event carries: the application, the platform and the installation. Set once
    /// by AnalyticsManager.Initialize.
    /// </summary>
    public static class EventInfosGlobalSettings
    {
        /// <summary>
        /// All three settings are null until they are assigned. Each read of DeviceEventInfo builds
        /// a new object from their current values and passes nulls along without a check, so a
        /// later change shows in later reads but not in infos already built.
        /// </summary>
        public static ApplicationEventInfo ApplicationEventInfo { get; set; }

        public static PlatformEventInfo PlatformEventInfo { get; set; }

        /// <summary>The hashed installation id.</summary>
        public static string InstallIDString { get; set; }

        /// <summary>This installation as the sender of the events.</summary>
        public static DeviceEventInfo DeviceEventInfo => new DeviceEventInfo(InstallIDString, ApplicationEventInfo, PlatformEventInfo);
    }
}

namespace Daldevel.Analytics.EventInfos.System
{
    /// <summary>The installation that sends an event.</summary>
    public class DeviceEventInfo
    {
        /// <summary>
        /// The references are kept as passed, so replacing a global setting afterwards does not
        /// alter this object.
        /// </summary>
        public DeviceEventInfo(string installID, ApplicationEventInfo application, PlatformEventInfo platform)
        {
            InstallID = installID;
            Application = application;
            Platform = platform;
        }

        public string InstallID { get; }

        public ApplicationEventInfo Application { get; }

        public PlatformEventInfo Platform { get; }
    }
}

namespace Daldevel.Analytics.EventInfos.DataSource
{
    /// <summary>A data source in use.</summary>
    public class DataSourceEventInfo
    {
        public DataSourceEventInfo()
        {
        }

        /// <summary>
        /// The two constructors below chain to this one and each adds one detail object. The
        /// parameterless constructor leaves Type null and NumberOfConnections 0.
        /// </summary>
        public DataSourceEventInfo(string type, int numberOfConnections)
        {
            Type = type;
            NumberOfConnections = numberOfConnections;
        }

        public DataSourceEventInfo(string type, int numberOfConnections, SQLServerEventInfo sqlServer)
            : this(type, numberOfConnections)
        {
            SQLServer = sqlServer;
        }

        /// <summary>
        /// This constructor sets only DPS, and SQLServer stays null. Getting both kinds of details
        /// onto one info takes the setters, and AnalyticsDataSourceEventItem then reads only
        /// SQLServer.
        /// </summary>
        public DataSourceEventInfo(string type, int numberOfConnections, DPSEventInfo dps)
            : this(type, numberOfConnections)
        {
            DPS = dps;
        }

        public string Type { get; set; }

        public int NumberOfConnections { get; set; }

        public SQLServerEventInfo SQLServer { get; set; }

        public DPSEventInfo DPS { get; set; }
    }

    /// <summary>The details of a SQL Server data source.</summary>
    public class SQLServerEventInfo
    {
        /// <summary>
        /// The values are stored as given, with no range check on the repository count.
        /// </summary>
        public SQLServerEventInfo(string loginMode, bool isAzure, int numberOfRepositories)
        {
            LoginMode = loginMode;
            IsAzure = isAzure;
            NumberOfRepositories = numberOfRepositories;
        }

        public string LoginMode { get; }

        public bool IsAzure { get; }

        public int NumberOfRepositories { get; }
    }

    /// <summary>The details of a server (DVLS) data source.</summary>
    public class DPSEventInfo
    {
        public DPSEventInfo(int numberOfRepositories)
        {
            NumberOfRepositories = numberOfRepositories;
        }

        public int NumberOfRepositories { get; }
    }
}
