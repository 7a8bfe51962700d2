/*
 * Resolves the host, user name, password and domain of a data entry, taking each from a first
 * source and falling back to a second. For the host, DataEntry.UrlMain is tried first, then
 * DataEntry.Url, and finally connection.Host. The credentials come from the Host fields, with the
 * Web browser fields as the fallback. A null connection yields an empty string from every method.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The host and credentials of a data entry: those of the entry, else those of its web form.</summary>
    public static class ConnectionBusinessHelper
    {
        public static string GetDataEntryHost(Connection connection)
        {
            if (connection == null)
            {
                return string.Empty;
            }

            var url = !string.IsNullOrEmpty(connection.DataEntry.UrlMain) ? connection.DataEntry.UrlMain : connection.DataEntry.Url;
            if (!string.IsNullOrEmpty(url))
            {
                // An absolute URL is cut down to its host name, while a value that does not parse
                // as absolute, such as a bare host name, is returned as written.
                return Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri.Host : url;
            }

            return connection.Host ?? string.Empty;
        }

        public static string GetDataEntryHostUserName(Connection connection)
        {
            return connection == null ? string.Empty : FirstSet(connection.HostUserName, connection.Web.WebBrowserUserName);
        }

        public static string GetDataEntryHostPassword(Connection connection)
        {
            return connection == null ? string.Empty : FirstSet(connection.HostPassword, connection.Web.WebBrowserPassword);
        }

        public static string GetDataEntryHostDomain(Connection connection)
        {
            return connection == null ? string.Empty : FirstSet(connection.HostDomain, connection.Web.WebBrowserDomain);
        }

        private static string FirstSet(string first, string second)
        {
            // Because ?: binds looser than ??, an empty first falls through to second, and a null
            // second becomes empty, so callers never receive null.
            return !string.IsNullOrEmpty(first) ? first : second ?? string.Empty;
        }
    }
}
