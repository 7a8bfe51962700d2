/*
 * Serializable event items whose properties can all be set and which each have a parameterless
 * constructor, so they can be stored and read back before the events are sent.
 * AnalyticsDataSourceEventItem flattens a DataSourceEventInfo into one level. It always copies the
 * type and the connection count. From the SQL Server details it also takes the login mode, the
 * Azure flag and the repository count. From the DPS details it takes only the repository count.
 * The other items copy their strings as given.
 */
using System;
using Daldevel.Analytics.EventInfos.DataSource;

namespace Daldevel.Analytics
{
    /// <summary>A data source event kept in the option extension until it is sent.</summary>
    [Serializable]
    public class AnalyticsDataSourceEventItem
    {
        public AnalyticsDataSourceEventItem()
        {
        }

        /// <summary>
        /// info must not be null, because info.Type is read first. When info has both SQLServer and
        /// DPS set, only SQLServer is read. When it has neither, LoginMode stays null, IsAzure
        /// stays false and NumberOfRepositories stays 0.
        /// </summary>
        public AnalyticsDataSourceEventItem(DataSourceEventInfo info)
        {
            Type = info.Type;
            NumberOfConnections = info.NumberOfConnections;
            // For example, SQL Server details with isAzure true and 3 repositories give IsAzure
            // true and NumberOfRepositories 3, and any DPS details are ignored.
            if (info.SQLServer != null)
            {
                LoginMode = info.SQLServer.LoginMode;
                IsAzure = info.SQLServer.IsAzure;
                NumberOfRepositories = info.SQLServer.NumberOfRepositories;
            }
            else if (info.DPS != null)
            {
                NumberOfRepositories = info.DPS.NumberOfRepositories;
            }
        }

        public string Type { get; set; }

        public int NumberOfConnections { get; set; }

        public string LoginMode { get; set; }

        public bool IsAzure { get; set; }

        public int NumberOfRepositories { get; set; }
    }

    /// <summary>A feature use kept in the option extension.</summary>
    [Serializable]
    public class AnalyticsFeatureEventItem
    {
        public AnalyticsFeatureEventItem()
        {
        }

        public AnalyticsFeatureEventItem(string featureType, string featureSubtype)
        {
            FeatureType = featureType;
            FeatureSubtype = featureSubtype;
        }

        public string FeatureType { get; set; }

        public string FeatureSubtype { get; set; }
    }
}

namespace Daldevel.Analytics.EventInfos.Connection
{
    /// <summary>An opened entry type kept in the option extension until it is sent.</summary>
    [Serializable]
    public class AnalyticsOpenedConnectionEventItem
    {
        public AnalyticsOpenedConnectionEventItem()
        {
        }

        /// <summary>
        /// The three strings are stored as given, null included, with no check.
        /// </summary>
        public AnalyticsOpenedConnectionEventItem(string connectionType, string connectionSubType, string openMode)
        {
            ConnectionType = connectionType;
            ConnectionSubType = connectionSubType;
            OpenMode = openMode;
        }

        public string ConnectionType { get; set; }

        public string ConnectionSubType { get; set; }

        public string OpenMode { get; set; }
    }

    /// <summary>A credential type used, kept in the option extension until it is sent.</summary>
    [Serializable]
    public class AnalyticsCredentialConnectionEventItem
    {
        public AnalyticsCredentialConnectionEventItem()
        {
        }

        public AnalyticsCredentialConnectionEventItem(string credentialType)
        {
            CredentialType = credentialType;
        }

        public string CredentialType { get; set; }
    }
}
