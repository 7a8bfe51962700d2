using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using System;
using System.Diagnostics;
using System.Linq;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.Net;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// Service facade for browser work; most members forward to WebBrowserManager, while opening a
    /// url is done here by handing it to xdg-open.
    /// </summary>
    public class WebBrowserService : IWebBrowserService, IService
    {
        private const string FIREFOX_APP_NAME = "Firefox";
        private const string GOOGLE_CHROME_APP_NAME = "Google Chrome";
        private const string OPERA_APP_NAME = "Opera";
        private const string SAFARI_APP_NAME = "Safari";

        #region Properties

        public string ServiceName
        {
            get { return "WebBrowserService"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Extracts the URL from the `Show Web Workspace` forms authentication query param.
        /// </summary>
        public string ExtractUrl(string url)
        {
            return WebBrowserManager.ExtractUrl(url);
        }

        /// <summary>
        /// Finds the OTP entry that matches the domain of the connection's web url in PFDB
        /// </summary>
        /// <param name="webConnection">A web connection with otp configured</param>
        public Connection FindOTPPrivateVaultSearch(IWebConnection webConnection)
        {
            return WebBrowserManager.FindOTPPrivateVaultSearch(webConnection);
        }

        /// <summary>
        /// Inserts username and password into the url
        /// </summary>
        public string InsertBasicAuthentication(string url, string userName, string domain, string password, bool urlEncode)
        {
            // Without both a user name and a password the url comes back unchanged, so half-filled
            // credentials are never inserted.
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
            {
                return url;
            }

            Uri uri;
            try
            {
                // A url that cannot be parsed is logged and returned as given rather than failing
                // the caller.
                uri = new Uri(url);
            }
            catch (UriFormatException ex)
            {
                LogManager.LogError(ex);
                return url;
            }

            var user = string.IsNullOrEmpty(domain) ? userName : domain + "\\" + userName;
            if (urlEncode)
            {
                user = Uri.EscapeDataString(user);
                password = Uri.EscapeDataString(password);
            }

            return $"{uri.Scheme}://{user}:{password}@{uri.Authority}{uri.PathAndQuery}{uri.Fragment}";
        }

        /// <summary>
        /// Open the url with the default web browser
        /// </summary>
        /// <param name="url">Url with protocol</param>
        public ConnectionResult OpenBrowser(string url)
        {
            // Goes through the full overload with no connection, so the result is always null on
            // success.
            return OpenBrowser(null, null, url, OptionManager.Options.DefaultWebBrowserApplication, OpenConnectionMode.Normal);
        }

        /// <summary>
        /// Open the url with the given web browser
        /// </summary>
        /// <param name="url">Url with protocol</param>
        /// <param name="application">The web browser to use to open the url</param>
        public ConnectionResult OpenBrowser(string url, WebBrowserApplication application)
        {
            return OpenBrowser(null, null, url, application, OpenConnectionMode.Normal);
        }

        /// <summary>
        /// Open the url with the default system web browser
        /// </summary>
        /// <param name="url">Url with protocol</param>
        public ConnectionResult OpenBrowserDefault(string url)
        {
            return OpenBrowser(null, null, url, WebBrowserApplication.DefaultBrowser, OpenConnectionMode.Normal);
        }

        /// <summary>
        /// Read bytes from the web if modified since the given date
        /// </summary>
        public ModifiedSinceResponse ReadBytesFromWebIfModifiedSince(string url, DateTime lastModifiedUtc)
        {
            return WebBrowserManager.ReadBytesFromWebIfModifiedSince(url, lastModifiedUtc);
        }

        /// <summary>
        /// Resolve automatic autofill
        /// </summary>
        public void ResolveCustomAutoFillSettings(Connection connection)
        {
            WebBrowserManager.ResolveCustomAutoFillSettings(connection);
        }

        /// <summary>
        /// Save a stream to web
        /// </summary>
        public HttpWebResponse SaveFileStreamToWeb(string url, string content)
        {
            return WebBrowserManager.SaveFileStreamToWeb(url, content);
        }

        /// <summary>
        /// Open the browser with multiple parameters
        /// </summary>
        public ConnectionResult OpenBrowser(Connection connection, WebConnection webConnection, string url, WebBrowserApplication webBrowserApplication, OpenConnectionMode openConnectionMode)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            try
            {
                var fileName = "xdg-open";
                // UriBuilder adds "http" when the text has no scheme, so a bare host still opens
                // as a web address.
                UriBuilder host = new UriBuilder(url);

                // The chosen browser application is not consulted here; xdg-open picks the system
                // handler.
                Process.Start(fileName, host.Uri.AbsoluteUri);

                if (connection == null)
                {
                    return null;
                }

                return new ConnectionResult(ConnectionType.WebBrowser, connection, openConnectionMode, null);
            }
            catch (Exception e)
            {
                // Failures are logged at info level and reported to the user with the url shown.
                LogManager.LogInfo(e.ToString());
                UIService.ShowErrorMessage(string.Format(MsgResources.UnableToExecuteTheWebBrowserX, url));
                return null;
            }
        }
        #endregion

    }
}
