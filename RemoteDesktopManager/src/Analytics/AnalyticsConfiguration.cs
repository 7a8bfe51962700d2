using System;
using System.Net;
using Daldevel.RemoteDesktopManager.Utils;

namespace Daldevel.Analytics
{
    /// <summary>
    /// Who sends usage events and where to. The endpoint is a setting (the environment variable
    /// DALDEVEL_ANALYTICS_ENDPOINT) and must be on this machine: an address that is not a
    /// loopback address is refused, and with no endpoint nothing is sent.
    /// </summary>
    public class AnalyticsConfiguration
    {
        public const string EndpointVariable = "DALDEVEL_ANALYTICS_ENDPOINT";

        public AnalyticsConfiguration(string applicationId, string secret, IErrorHandler errorHandler)
        {
            ApplicationId = applicationId;
            Secret = secret;
            ErrorHandler = errorHandler;
            Endpoint = ToLocalEndpoint(Environment.GetEnvironmentVariable(EndpointVariable));
        }

        public string ApplicationId { get; }

        public string Secret { get; }

        public IErrorHandler ErrorHandler { get; }

        /// <summary>The loopback address events are posted to; null sends nothing.</summary>
        public Uri Endpoint { get; set; }

        /// <summary>The address when it is absolute http(s) on a loopback host, else null.</summary>
        public static Uri ToLocalEndpoint(string address)
        {
            if (string.IsNullOrWhiteSpace(address) || !Uri.TryCreate(address.Trim(), UriKind.Absolute, out var uri))
            {
                return null;
            }

            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
            {
                return null;
            }

            bool loopback = uri.IsLoopback || (IPAddress.TryParse(uri.Host, out var ip) && IPAddress.IsLoopback(ip));
            return loopback ? uri : null;
        }
    }
}
