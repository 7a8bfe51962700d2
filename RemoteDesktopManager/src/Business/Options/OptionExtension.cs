/*
 * A serializable container for settings the application keeps about itself: installation
 * identifiers, queued analytics events with the time of the last send, accepted event hashes,
 * ignored system messages and the opened tree nodes per data source. Every list property starts as
 * an empty list, so a fresh instance can be added to without null checks.
 */
using System;
using System.Collections.Generic;
using Daldevel.Analytics;
using Daldevel.Analytics.EventInfos.Connection;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    /// <summary>
    /// Options the application keeps for itself: installation id, pending analytics, remembered
    /// answers and tree state.
    /// </summary>
    [Serializable]
    public class OptionExtension
    {
        public List<AnalyticsCredentialConnectionEventItem> AnalyticsCredentialConnectionEvents { get; set; } = new List<AnalyticsCredentialConnectionEventItem>();

        public List<AnalyticsDataSourceEventItem> AnalyticsDataSourceEvents { get; set; } = new List<AnalyticsDataSourceEventItem>();

        public List<AnalyticsFeatureEventItem> AnalyticsFeatureEvents { get; set; } = new List<AnalyticsFeatureEventItem>();

        public List<AnalyticsOpenedConnectionEventItem> AnalyticsOpenedConnectionEvents { get; set; } = new List<AnalyticsOpenedConnectionEventItem>();

        /// <summary>
        /// Kept as a string, not a DateTime, so any parsing is left to its readers.
        /// </summary>
        public string AnalyticsLastSendDate { get; set; }

        public string ConnectionLocalOverrides { get; set; }

        /// <summary>The entries whose risky events the user accepted.</summary>
        public List<ConnectionEventHash> EventHash { get; set; } = new List<ConnectionEventHash>();

        public List<IgnoredSystemMessageInfo> IgnoredSystemMessageList { get; set; } = new List<IgnoredSystemMessageInfo>();

        public string InstallationID { get; set; }

        public string InstallationIDHash { get; set; }

        public List<string> OpenedNodeListByDataSource { get; set; } = new List<string>();

        public List<string> OpenedPamVaultNodeListByDataSource { get; set; } = new List<string>();
    }
}
