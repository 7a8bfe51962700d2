/*
 * Declares the web browser service. It opens a URL in the default browser, in a chosen browser
 * application, or for a web entry with an opening mode. It also extracts a URL, puts user, domain
 * and password into a URL, and fetches bytes changed since a time. Finally it sends text to a URL
 * and resolves an entry's OTP and autofill settings.
 */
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
    /// What the program calls on its registered WebBrowserService.
    /// </summary>
    public interface IWebBrowserService : IService
    {
        string ExtractUrl(string url);
        Connection FindOTPPrivateVaultSearch(IWebConnection webConnection);
        string InsertBasicAuthentication(string url, string userName, string domain, string password, bool urlEncode);
        ConnectionResult OpenBrowser(string url);
        ConnectionResult OpenBrowser(string url, WebBrowserApplication application);
        ConnectionResult OpenBrowserDefault(string url);
        /// <summary>
        /// Pass the time in UTC, as the parameter name states.
        /// </summary>
        ModifiedSinceResponse ReadBytesFromWebIfModifiedSince(string url, DateTime lastModifiedUtc);
        void ResolveCustomAutoFillSettings(Connection connection);
        /// <summary>
        /// Returns the HttpWebResponse itself, which is IDisposable, so the caller owns it and
        /// should dispose of it.
        /// </summary>
        HttpWebResponse SaveFileStreamToWeb(string url, string content);
        ConnectionResult OpenBrowser(Connection connection, WebConnection webConnection, string url, WebBrowserApplication webBrowserApplication, OpenConnectionMode openConnectionMode);
    }
}

