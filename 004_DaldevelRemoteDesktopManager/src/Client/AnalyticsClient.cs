using Daldevel.Analytics;
using Daldevel.Analytics.EventInfos;
using Daldevel.Analytics.EventInfos.Connection;
using Daldevel.RemoteDesktopManager.Managers;
using DataSourceEventInfo = Daldevel.Analytics.EventInfos.DataSource.DataSourceEventInfo;

namespace Daldevel.RemoteDesktopManager.Client
{
    /// <summary>
    /// The client of the maker's analytics service. That service cannot be reached from here, so
    /// no event is ever sent: every call reports a failure through HasError, and the caller keeps
    /// its stored events.
    /// </summary>
    public class AnalyticsClient
    {
        private readonly AnalyticsConfiguration configuration;

        public AnalyticsClient(AnalyticsConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public bool HasError { get; set; }

        public void AddCredentialConnectionEvents(CredentialConnectionEventInfo[] events)
        {
            NotSent(events?.Length ?? 0);
        }

        public void AddDataSourceEvents(DataSourceEventInfo[] events)
        {
            NotSent(events?.Length ?? 0);
        }

        public void AddGeneralEvent(GeneralEventInfo generalEvent)
        {
            NotSent(generalEvent == null ? 0 : 1);
        }

        public void AddOpenedConnectionEvents(OpenedConnectionEventInfo[] events)
        {
            NotSent(events?.Length ?? 0);
        }

        private void NotSent(int count)
        {
            HasError = true;
            LogManager.LogDebug($"Analytics service not available here: {count} event(s) kept, not sent.");
        }
    }
}
