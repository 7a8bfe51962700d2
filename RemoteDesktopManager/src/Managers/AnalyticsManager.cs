/*
 * Collects usage-analytics events into the persisted option extension and uploads them in batches.
 * The Add methods check consent through CanAddEvent and turn a connection or raw values into an
 * event info. The Store methods then append it to a list in OptionManager.OptionExtension only
 * when no item with the same key is already there, saving options after each add. An hourly timer
 * started by Initialize calls the three Send methods, which rebuild event infos from the stored
 * items and post them through the shared client. On success a Send method clears its list and
 * stamps AnalyticsLastSendDate, which CanSendAnalytics reads to space upload rounds more than four
 * days apart.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Daldevel.Analytics;
using Daldevel.Analytics.ErrorHandling;
using Daldevel.Analytics.EventInfos;
using Daldevel.Analytics.EventInfos.Connection;
using Daldevel.Analytics.EventInfos.System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Client;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Utils;
using DataSourceEventInfo = Daldevel.Analytics.EventInfos.DataSource.DataSourceEventInfo;
using Timer = System.Timers.Timer;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class AnalyticsManager
    {
        /// <summary>
        /// True only when running as Remote Desktop Manager with the ShareUsageData option on;
        /// every Add, Store and Send method here returns early when it is false.
        /// </summary>
        public static bool CanAddEvent => ApplicationManager.IsRemoteDesktopManager && OptionManager.Options.ShareUsageData;

        /// <summary>
        /// Fills the global event settings that later event infos draw on, then subscribes the
        /// timer handler and starts the timer; each call adds another subscription, so a second
        /// call makes every tick run the upload path twice.
        /// </summary>
        public static void Initialize()
        {
            // The application name set here is replaced on every tick by SetApplicationType.
            EventInfosGlobalSettings.ApplicationEventInfo = new ApplicationEventInfo(ApplicationType.RemoteDesktopManagerXE, ApplicationManager.Version,
                ArchitectureType.X86.ToString());

            EventInfosGlobalSettings.PlatformEventInfo = new PlatformEventInfo(new LinuxPlatformEventInfo(SystemHelper.DistributionID, SystemHelper.DistributionRelease), PlatformType.Linux,
                  SystemHelper.OSVersion.ToString(), string.Empty);

            EventInfosGlobalSettings.InstallIDString = ApplicationManager.ApplicationInstallUniqueID;

            analyticsTimer.Elapsed += AnalyticsTimer_OnElapsed;
            analyticsTimer.Start();
        }

        /// <summary>
        /// Unlike the other Add methods, this sends straight through the client instead of storing
        /// the event for a later batch.
        /// </summary>
        public static void AddApplicationStartEvent()
        {
            if (!CanAddEvent) return;

            client.AddGeneralEvent(new GeneralEventInfo(EventInfosGlobalSettings.DeviceEventInfo, GeneralEventType.ApplicationStart));
        }

        /// <summary>
        /// Allows a send when no stamp is stored, when the stamp cannot be parsed, or when more
        /// than four days have passed since it. The stamp is written from DateTime.UtcNow in
        /// invariant format and parsed back with the same culture, so it compares against current
        /// UTC time: a stamp five days old gives 5 &gt; 4 and returns true, while one exactly four
        /// days old returns false.
        /// </summary>
        public static bool CanSendAnalytics
        {
            get
            {
                var lastSentDate = OptionManager.OptionExtension.AnalyticsLastSendDate;

                if (string.IsNullOrEmpty(lastSentDate)) return true;

                if (!DateTime.TryParse(lastSentDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out var lastSentDateTime)) return true;

                if ((DateTime.Now.ToUniversalTime() - lastSentDateTime).TotalDays > 4d) return true;

                return false;
            }
        }

        /// <summary>
        /// Stores rather than sends; at most one item per data source Type is kept until a
        /// successful send clears the list.
        /// </summary>
        public static void AddDataSourceEvent(DataSourceEventInfo eventInfo)
        {
            if (!CanAddEvent) return;

            StoreDataSourceEvent(eventInfo);
        }

        public static void AddCredentialConnectionEvent(Connection connection)
        {
            // Only connections whose type is Credential are recorded, keyed by the name of their
            // credential type enum value.
            if (!CanAddEvent || connection == null || connection.ConnectionType != ConnectionType.Credential) return;

            StoreCredentialConnectionEvent(new CredentialConnectionEventInfo(connection.Credentials.CredentialType.ToString()));
        }

        /// <summary>
        /// For callers that already hold the credential type as text; null or empty text records
        /// nothing.
        /// </summary>
        public static void AddCredentialConnectionEvent(string credentialType)
        {
            if (!CanAddEvent || string.IsNullOrEmpty(credentialType)) return;

            StoreCredentialConnectionEvent(new CredentialConnectionEventInfo(credentialType));
        }

        /// <summary>
        /// The type and subtype together form the key, so a repeated pair is dropped when stored.
        /// </summary>
        public static void AddFeatureEvent(string featureType, string featureSubtype)
        {
            if (!CanAddEvent) return;

            StoreFeatureEvent(new FeatureEventInfo(featureType, featureSubtype));
        }

        public static void AddOpenedConnectionEvent(Connection connection)
        {
            if (!CanAddEvent || connection == null) return;

            // Embedded connections split into Undocked or Embedded by the Undocked flag; when
            // OpenEmbedded is false the mode is External whatever Undocked holds.
            var openMode = connection.OpenEmbedded ? connection.Undocked ? "Undocked" : "Embedded" : "External";
            string conType;
            string conSubType = null;
            // Builds the type label and optional subtype; the subtype stays null unless a case
            // below sets it, and the pair is the duplicate key when stored.
            switch (connection.ConnectionType)
            {
                case ConnectionType.WebBrowser:
                    conType = $"{connection.ConnectionType} - {connection.ConnectionTypeName}";
                    break;
                case ConnectionType.VPN:
                    // A VPN whose application is WebFile is recorded under the WebBrowser type, as
                    // "WebBrowser - " plus the type name, with no subtype.
                    if (connection.VPN.Application == VPNApplication.WebFile)
                    {
                        conType = $"{ConnectionType.WebBrowser} - {connection.ConnectionTypeName}";
                    }
                    else
                    {
                        conType = $"{connection.ConnectionType} - {connection.VPN.Application}";
                        conSubType = connection.VPN.ApplicationSubType;
                    }

                    break;
                case ConnectionType.FTP:
                    conSubType = connection.ConnectionSubType;
                    conType = connection.ConnectionType.ToString();
                    break;
                case ConnectionType.SSHShell:
                    // SubMode values outside 0 to 3 match no case and leave the subtype null.
                    switch (connection.SubMode)
                    {
                        case 0: conSubType = "Putty"; break;
                        case 1: conSubType = "Telnet"; break;
                        case 2: conSubType = "SSH Shell"; break;
                        case 3: conSubType = "SSH Tunnel"; break;
                    }

                    conType = connection.ConnectionType.ToString();
                    break;
                case ConnectionType.SSHTunnel:
                    // Same scheme as SSHShell, with its own labels for SubMode 0 to 3.
                    switch (connection.SubMode)
                    {
                        case 0: conSubType = "Application"; break;
                        case 1: conSubType = "FTP"; break;
                        case 2: conSubType = "SFTP"; break;
                        case 3: conSubType = "SCP"; break;
                    }

                    conType = connection.ConnectionType.ToString();
                    break;
                default:
                    conType = connection.ConnectionType.ToString();
                    break;
            }

            StoreOpenedConnectionEvent(new OpenedConnectionEventInfo(conType, conSubType, openMode));
        }

        /// <summary>
        /// Returns false without sending when consent is off, the four-day window has not passed,
        /// or no items are stored.
        /// </summary>
        public static bool SendOpenedConnectionEvents()
        {
            if (!CanAddEvent || !CanSendAnalytics || OptionManager.OptionExtension.AnalyticsOpenedConnectionEvents.Count < 1) return false;

            List<OpenedConnectionEventInfo> openedConnectionEventInfos = new List<OpenedConnectionEventInfo>();
            foreach (var eventItem in OptionManager.OptionExtension.AnalyticsOpenedConnectionEvents)
            {
                openedConnectionEventInfos.Add(new OpenedConnectionEventInfo(eventItem.ConnectionType, eventItem.ConnectionSubType, eventItem.OpenMode));
            }

            // Keeps the first item for each type and subtype pair, so that item's OpenMode is the
            // one sent.
            openedConnectionEventInfos = openedConnectionEventInfos.GroupBy(x => new { x.ConnectionType, x.ConnectionSubType }).Select(y => y.FirstOrDefault()).ToList();

            client.AddOpenedConnectionEvents(openedConnectionEventInfos.ToArray());

            // On a client error the flag is reset for the next call and the stored items are kept,
            // so the same batch is tried again on a later tick.
            if (client.HasError)
            {
                client.HasError = false;

                return false;
            }

            // Reached only after a successful send: clear the list, stamp the time in the
            // invariant format CanSendAnalytics parses, and persist.
            OptionManager.OptionExtension.AnalyticsOpenedConnectionEvents.Clear();
            OptionManager.OptionExtension.AnalyticsLastSendDate = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
            OptionManager.SaveOptionExtension();

            return true;
        }

        /// <summary>
        /// Same flow as SendOpenedConnectionEvents, keyed by data source Type.
        /// </summary>
        public static bool SendDataSourceEvents()
        {
            if (!CanAddEvent || !CanSendAnalytics || OptionManager.OptionExtension.AnalyticsDataSourceEvents.Count < 1) return false;

            List<DataSourceEventInfo> dataSourceEventInfos = new List<DataSourceEventInfo>();
            foreach (var eventItem in OptionManager.OptionExtension.AnalyticsDataSourceEvents)
            {
                DataSourceEventInfo dataSourceEventInfo = null;

                // Type is compared as the enum value's name string; SQL Server and DVLS items
                // carry extra details, and any other type gets only its type and connection count.
                if (eventItem.Type == DataSourceType.SQLServer.ToString())
                {
                    var sqlServerInfo = new Daldevel.Analytics.EventInfos.DataSource.SQLServerEventInfo(eventItem.LoginMode, eventItem.IsAzure,
                        eventItem.NumberOfRepositories);

                    dataSourceEventInfo = new DataSourceEventInfo(eventItem.Type, eventItem.NumberOfConnections, sqlServerInfo);
                }
                else if (eventItem.Type == DataSourceType.DVLS.ToString())
                {
                    var dpsInfo = new Daldevel.Analytics.EventInfos.DataSource.DPSEventInfo(eventItem.NumberOfRepositories);

                    dataSourceEventInfo = new DataSourceEventInfo(eventItem.Type, eventItem.NumberOfConnections, dpsInfo);
                }
                else
                {
                    dataSourceEventInfo = new DataSourceEventInfo(eventItem.Type, eventItem.NumberOfConnections);
                }

                dataSourceEventInfos.Add(dataSourceEventInfo);
            }

            // Keeps the first item per Type.
            dataSourceEventInfos = dataSourceEventInfos.GroupBy(x => x.Type).Select(y => y.FirstOrDefault()).ToList();

            client.AddDataSourceEvents(dataSourceEventInfos.ToArray());

            if (client.HasError)
            {
                client.HasError = false;

                return false;
            }

            OptionManager.OptionExtension.AnalyticsDataSourceEvents.Clear();
            OptionManager.OptionExtension.AnalyticsLastSendDate = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
            OptionManager.SaveOptionExtension();

            return true;
        }

        /// <summary>
        /// Same flow again, keyed by the credential type string.
        /// </summary>
        public static bool SendCredentialConnectionEvents()
        {
            if (!CanAddEvent || !CanSendAnalytics || OptionManager.OptionExtension.AnalyticsCredentialConnectionEvents.Count < 1) return false;

            List<CredentialConnectionEventInfo> credentialConnectionEventInfos = new List<CredentialConnectionEventInfo>();
            foreach (var eventItem in OptionManager.OptionExtension.AnalyticsCredentialConnectionEvents)
            {
                credentialConnectionEventInfos.Add(new CredentialConnectionEventInfo(eventItem.CredentialType));
            }

            credentialConnectionEventInfos = credentialConnectionEventInfos.GroupBy(x => x.CredentialType).Select(y => y.FirstOrDefault()).ToList();

            client.AddCredentialConnectionEvents(credentialConnectionEventInfos.ToArray());

            if (client.HasError)
            {
                client.HasError = false;

                return false;
            }

            OptionManager.OptionExtension.AnalyticsCredentialConnectionEvents.Clear();
            OptionManager.OptionExtension.AnalyticsLastSendDate = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
            OptionManager.SaveOptionExtension();

            return true;
        }

        #region Private

        /// <summary>
        /// Shared by every send; its ErrorHandler logs failures, and the Send methods check and
        /// reset its HasError flag after each call.
        /// </summary>
        private static readonly AnalyticsClient client = new AnalyticsClient(new AnalyticsConfiguration("ANALYTICS_APPLICATION_ID",
            "ANALYTICS_SECRET", new ErrorHandler()));

        /// <summary>
        /// Interval in milliseconds: 1000 * 60 * 60 = 3,600,000, one hour between Elapsed ticks.
        /// </summary>
        private static readonly Timer analyticsTimer = new Timer(1000 * 60 * 60);

        private class ErrorHandler : IErrorHandler
        {
            /// <summary>
            /// Only the message is logged; the exception is not rethrown, so a failed send surfaces
            /// through the client's HasError flag.
            /// </summary>
            public void HandleError(AnalyticsException ex)
            {
                LogManager.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Skips the add when an item with the same type and subtype is stored, so only the first
        /// OpenMode seen for a pair is kept until a send clears the list.
        /// </summary>
        private static void StoreOpenedConnectionEvent(OpenedConnectionEventInfo info)
        {
            if (!CanAddEvent) return;

            if (OptionManager.OptionExtension.AnalyticsOpenedConnectionEvents.Any(x => x.ConnectionType == info.ConnectionType && x.ConnectionSubType == info.ConnectionSubType)) return;

            OptionManager.OptionExtension.AnalyticsOpenedConnectionEvents.Add(new AnalyticsOpenedConnectionEventItem(info.ConnectionType, info.ConnectionSubType, info.OpenMode));
            OptionManager.SaveOptionExtension();
        }

        /// <summary>
        /// Deduplicates on CredentialType alone.
        /// </summary>
        private static void StoreCredentialConnectionEvent(CredentialConnectionEventInfo info)
        {
            if (!CanAddEvent) return;

            if (OptionManager.OptionExtension.AnalyticsCredentialConnectionEvents.Any(x => x.CredentialType == info.CredentialType)) return;

            OptionManager.OptionExtension.AnalyticsCredentialConnectionEvents.Add(new AnalyticsCredentialConnectionEventItem(info.CredentialType));
            OptionManager.SaveOptionExtension();
        }

        /// <summary>
        /// Deduplicates on Type; the whole info is handed to the stored item.
        /// </summary>
        private static void StoreDataSourceEvent(DataSourceEventInfo info)
        {
            if (!CanAddEvent) return;

            if (OptionManager.OptionExtension.AnalyticsDataSourceEvents.Any(x => x.Type == info.Type)) return;

            OptionManager.OptionExtension.AnalyticsDataSourceEvents.Add(new AnalyticsDataSourceEventItem(info));
            OptionManager.SaveOptionExtension();
        }

        /// <summary>
        /// Deduplicates on the feature type and subtype pair.
        /// </summary>
        private static void StoreFeatureEvent(FeatureEventInfo info)
        {
            if (!CanAddEvent) return;

            if (OptionManager.OptionExtension.AnalyticsFeatureEvents.Any(x => x.FeatureType == info.FeatureType && x.FeatureSubtype == info.FeatureSubtype)) return;

            OptionManager.OptionExtension.AnalyticsFeatureEvents.Add(new AnalyticsFeatureEventItem(info.FeatureType, info.FeatureSubtype));
            OptionManager.SaveOptionExtension();
        }

        /// <summary>
        /// The launcher takes precedence; otherwise an enterprise data source gives the XE name and
        /// any other gives the plain name. It runs on each tick before the consent check, so the
        /// name updates even when nothing is sent.
        /// </summary>
        private static void SetApplicationType()
        {
            if (LauncherManager.IsLauncher)
            {
                EventInfosGlobalSettings.ApplicationEventInfo.Name = ApplicationType.RemoteDesktopManagerLauncher.ToString();
            }
            else if (!DataSourceManager.IsEnterpriseDataSource)
            {
                EventInfosGlobalSettings.ApplicationEventInfo.Name = ApplicationType.RemoteDesktopManager.ToString();
            }
            else
            {
                EventInfosGlobalSettings.ApplicationEventInfo.Name = ApplicationType.RemoteDesktopManagerXE.ToString();
            }
        }

        #endregion Private

        #region Trigger

        /// <summary>
        /// Sends every batch in a fixed order on each allowed tick. Each successful send stamps a
        /// new send date, so the previous date is restored before the next batch and the stamp is
        /// applied once at the end when any batch was sent.
        /// </summary>
        private static void AnalyticsTimer_OnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            SetApplicationType();

            if (!CanAddEvent || !CanSendAnalytics) return;

            // Saved first because each successful Send stamps a fresh date, which would make
            // CanSendAnalytics false for the next Send.
            var lastSendDate = OptionManager.OptionExtension.AnalyticsLastSendDate;

            var sent = SendDataSourceEvents();
            // Restoring only the in-memory value lets the next Send pass its date check.
            OptionManager.OptionExtension.AnalyticsLastSendDate = lastSendDate;

            sent |= SendOpenedConnectionEvents();
            OptionManager.OptionExtension.AnalyticsLastSendDate = lastSendDate;

            // A successful credential send has already stamped and saved, and when nothing was
            // sent the old date stays; otherwise, for example data sources sent but no credential
            // items stored, the stamp is written here.
            if (SendCredentialConnectionEvents() || !sent) return;

            OptionManager.OptionExtension.AnalyticsLastSendDate = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
            OptionManager.SaveOptionExtension();
        }

        #endregion Trigger
    }
}
