/*
 * Each of the four Add methods hands Send a fixed kind string and its payload, which is an array
 * of events or one general event. Send blocks the calling thread until the post finishes, fails,
 * or times out after ten seconds. HasError is only ever set to true inside this class, so once a
 * send fails it stays true here.
 */
using Daldevel.Analytics;
using Daldevel.Analytics.EventInfos;
using Daldevel.Analytics.EventInfos.Connection;
using Daldevel.RemoteDesktopManager.Managers;
using DataSourceEventInfo = Daldevel.Analytics.EventInfos.DataSource.DataSourceEventInfo;

namespace Daldevel.RemoteDesktopManager.Client
{
    /// <summary>
    /// The client of the analytics service: each batch is posted as JSON to the configured
    /// loopback endpoint (AnalyticsConfiguration.Endpoint). With no endpoint, or when the post
    /// fails, nothing leaves: the failure is reported through HasError and the caller keeps its
    /// stored events.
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
            Send("CredentialConnectionEvents", events);
        }

        public void AddDataSourceEvents(DataSourceEventInfo[] events)
        {
            Send("DataSourceEvents", events);
        }

        public void AddGeneralEvent(GeneralEventInfo generalEvent)
        {
            Send("GeneralEvent", generalEvent);
        }

        public void AddOpenedConnectionEvents(OpenedConnectionEventInfo[] events)
        {
            Send("OpenedConnectionEvents", events);
        }

        private void Send(string kind, object events)
        {
            // A null configuration is treated the same as a missing endpoint, through the
            // null-conditional access.
            if (configuration?.Endpoint == null)
            {
                HasError = true;
                LogManager.LogDebug($"Analytics: no endpoint set ({AnalyticsConfiguration.EndpointVariable}); {kind} kept, not sent.");
                return;
            }

            try
            {
                // The body is one object with ApplicationId, Kind and Events; for GeneralEvent,
                // Events holds a single object, for the other kinds an array.
                string body = System.Text.Json.JsonSerializer.Serialize(new { ApplicationId = configuration.ApplicationId, Kind = kind, Events = events });
                using (var http = new System.Net.Http.HttpClient { Timeout = System.TimeSpan.FromSeconds(10) })
                using (var content = new System.Net.Http.StringContent(body, System.Text.Encoding.UTF8, "application/json"))
                {
                    // GetResult blocks on the async post; EnsureSuccessStatusCode turns any
                    // non-success status into an exception that is handled below.
                    http.PostAsync(configuration.Endpoint, content).GetAwaiter().GetResult().EnsureSuccessStatusCode();
                }
            }
            catch (System.Exception exception)
            {
                // Serialization errors, timeouts and failed statuses all end here; the exception
                // goes to the error reporter and nothing is rethrown.
                HasError = true;
                Daldevel.Analytics.ErrorHandling.AnalyticsErrorReporter.Report(configuration, exception);
            }
        }
    }
}
