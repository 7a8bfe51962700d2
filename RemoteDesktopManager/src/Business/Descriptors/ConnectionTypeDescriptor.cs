/*
 * Defines the default behaviour of a registered session type: which features it supports, how it
 * reads and writes the host, port, credentials and URL of an entry, and how it exports the entry
 * to CSV and XML. Many capability flags are derived from others. SupportHost drives ping, host
 * repository, linkable VPN and network scan. SupportEmbedded drives fullscreen and embedded
 * reconnect. SupportExternal drives the after-disconnect event and closing by kill. Host
 * formatting, URL building and export all go through GetHost, GetHostPort and GetDefaultPort, so
 * overriding those changes every caller. GetCsvColumns and GetCsvValues are paired by position,
 * both here in ExportToXml and in ConnectionConnectorDescriptor.ExportToHtml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The common behaviour of the session types registered in ConnectionTypeManager: what a type
    /// supports, how its host, credentials, port and URL are read and written on an entry, and how
    /// the entry is exported (CSV, XML). A registered type overrides only what sets it apart.
    /// </summary>
    public abstract class ConnectionTypeDescriptor : BaseConnectionTypeDescriptor
    {
        public abstract ConnectionType ConnectionType { get; }

        /// <summary>
        /// The enum name followed by the subtype: ConnectionType.RDP with an empty SubType gives
        /// "RDP".
        /// </summary>
        public override string TypeID => ConnectionType + SubType;

        public virtual string DefaultOS => string.Empty;

        public virtual int DefaultPort => 0;

        public virtual ConnectionCategory ConnectionCategory => ConnectionCategory.Other;

        /// <summary>
        /// The programs this type starts, each with the paths where it is looked for.
        /// </summary>
        public virtual InstallationPathInfo[] InstallationPathInfoList => string.IsNullOrEmpty(ProgramName)
            ? Array.Empty<InstallationPathInfo>()
            : new[] { new InstallationPathInfo(Name, ProgramName) };

        /// <summary>
        /// The program an external session of this type starts (looked up on the PATH and in the
        /// installation paths), or null for a type that starts none.
        /// </summary>
        public virtual string ProgramName => null;

        /// <summary>
        /// The arguments given to ProgramName for this entry.
        /// </summary>
        public virtual string GetArguments(Connection connection)
        {
            return string.Empty;
        }

        #region Capabilities

        /// <summary>
        /// Only externally launched sessions raise the after-disconnect event unless a type
        /// overrides this.
        /// </summary>
        public virtual bool SupportAfterDisconnectEvent => SupportExternal;

        public virtual bool SupportBatchEdit => true;

        public virtual bool SupportConnectionOverrides => false;

        public virtual bool SupportConnectionString => false;

        public virtual bool SupportConsole => false;

        public virtual bool SupportCredentialRepository => SupportCredentials;

        public virtual bool SupportCredentials => true;

        public virtual bool SupportCustomOpen => false;

        public virtual bool SupportEmbedded => false;

        public virtual bool SupportExternal => true;

        public virtual bool SupportFullscreen => SupportEmbedded;

        public virtual bool SupportHostRepository => SupportHost;

        /// <summary>
        /// Whether the entry names a host; the ping, network scan and parent-host capabilities follow it.
        /// </summary>
        public virtual bool SupportHost => true;

        public virtual ConnectionLogCloseMode SupportLogCloseEmbedded => ConnectionLogCloseMode.None;

        public virtual ConnectionLogCloseMode SupportLogCloseExternal => ConnectionLogCloseMode.None;

        public virtual bool SupportLogoff => false;

        public virtual bool SupportNavigateTo => false;

        /// <summary>
        /// A network scan needs a known port as well as a host, so a type whose DefaultPort is 0
        /// cannot scan.
        /// </summary>
        public virtual bool SupportNetworkScan => SupportHost && DefaultPort > 0;

        public virtual bool SupportNoConsole => false;

        public virtual bool SupportNoCredentialLogon => false;

        public virtual bool SupportOpen => true;

        public virtual bool SupportParentHypervisorHost => false;

        public virtual bool SupportPing => SupportHost;

        public virtual bool SupportPreConnect => SupportOpen;

        public virtual bool SupportPrivateKey => false;

        public virtual bool SupportReconnectEmbedded => SupportEmbedded;

        public virtual bool SupportSessionRecording => false;

        /// <summary>
        /// The base ignores subMode; types whose sub modes differ override these two methods.
        /// </summary>
        public virtual bool SupportEmbeddedInSubMode(int subMode)
        {
            return SupportEmbedded;
        }

        public virtual bool SupportExternalInSubMode(int subMode)
        {
            return SupportExternal;
        }

        public virtual bool SupportLinkableVPN(Connection connection)
        {
            return SupportHost;
        }

        #endregion

        public virtual bool IsOfType(ConnectionType connectionType, string connectionSubType)
        {
            // Null and empty subtypes count as equal, and the subtype comparison ignores case.
            return connectionType == ConnectionType && string.Equals(SubType ?? string.Empty, connectionSubType ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Only a session this program started as an external process can be ended by killing it.
        /// </summary>
        public virtual bool CanCloseWithKillProcess(Connection connection)
        {
            // A session opened embedded is not a separate process of its own, so it cannot be
            // killed.
            return SupportExternal && !connection.OpenEmbedded;
        }

        public virtual BaseConnectionOverride CreateConnectionOverride()
        {
            return new BaseConnectionOverride();
        }

        public virtual int GetDefaultPort(Connection connection)
        {
            return DefaultPort;
        }

        /// <summary>
        /// The base returns the same instance; an override may return a different entry to open.
        /// </summary>
        public virtual Connection TransformBeforeConnect(Connection connection)
        {
            return connection;
        }

        public virtual bool PrepareCustomOpen(Connection connection)
        {
            // The base only reports the flag; types that support a custom open do their
            // preparation in an override.
            return SupportCustomOpen;
        }

        #region Host, credentials, port and URL

        public virtual string GetHost(Connection connection)
        {
            return connection.Host;
        }

        public virtual void SetHost(Connection connection, string host)
        {
            connection.Host = host;
        }

        /// <summary>
        /// Both the extended and the full host default to the host:port form; SetHostFull mirrors
        /// this through SetHostWithPort.
        /// </summary>
        public virtual string GetHostExtended(Connection connection)
        {
            return GetHostWithPort(connection);
        }

        public virtual string GetHostFull(Connection connection)
        {
            return GetHostWithPort(connection);
        }

        public virtual void SetHostFull(Connection connection, string host)
        {
            SetHostWithPort(connection, host);
        }

        /// <summary>
        /// "host:port", or the host alone when the port is the type's default or unset.
        /// </summary>
        public virtual string GetHostWithPort(Connection connection)
        {
            string host = GetHost(connection);
            int port = GetHostPort(connection);
            // The port is left out when it adds nothing. With host "srv", port 3389 and default
            // 3389 the result is "srv". An unset port also resolves to the default through
            // GetHostPort, so it is left out too.
            if (string.IsNullOrEmpty(host) || port <= 0 || port == GetDefaultPort(connection))
            {
                return host ?? string.Empty;
            }

            // An unbracketed IPv6 literal gets brackets so its port stays readable: "fe80::1" with
            // port 2222 gives "[fe80::1]:2222".
            return host.Contains(':') && !host.StartsWith("[") ? $"[{host}]:{port}" : $"{host}:{port}";
        }

        /// <summary>
        /// Splits "host:port" ("[v6]:port" for IPv6); without a port the type's default is kept.
        /// </summary>
        public virtual void SetHostWithPort(Connection connection, string host)
        {
            // Null input becomes empty, so every check below can work on a string.
            host = (host ?? string.Empty).Trim();
            // With no port in the text, the type's default is written back to the entry, replacing
            // any port it held.
            int port = GetDefaultPort(connection);
            int separator = host.LastIndexOf(':');
            bool bracketed = host.StartsWith("[");
            // A colon splits off a port only if it is the single colon, or, for bracketed text, if
            // it comes after the closing bracket. "[fe80::1]:22" gives port 22, while a plain
            // "fe80::1" stays whole.
            if (separator > 0 && (bracketed ? host.LastIndexOf(']') < separator : host.IndexOf(':') == separator)
                && int.TryParse(host.Substring(separator + 1), out int parsed))
            {
                port = parsed;
                host = host.Substring(0, separator);
            }

            // The brackets are removed whether or not a port was split off: "[fe80::1]" becomes
            // "fe80::1".
            if (bracketed && host.EndsWith("]"))
            {
                host = host.Substring(1, host.Length - 2);
            }

            SetHost(connection, host);
            // A parsed port of 0 or less (for example "srv:0") is not written, and neither is a
            // default of 0, so the entry keeps its existing HostPort.
            if (port > 0)
            {
                SetHostPort(connection, port);
            }
        }

        public virtual int GetHostPort(Connection connection)
        {
            int port = connection.HostPort;
            // A stored port of 0 or less falls back to the type's default.
            return port > 0 ? port : GetDefaultPort(connection);
        }

        public virtual void SetHostPort(Connection connection, int port)
        {
            connection.HostPort = port;
        }

        public virtual string GetHostUserName(Connection connection)
        {
            return connection.HostUserName;
        }

        public virtual void SetHostUserName(Connection connection, string userName)
        {
            connection.HostUserName = userName;
        }

        public virtual string GetHostDomain(Connection connection)
        {
            return connection.HostDomain;
        }

        public virtual void SetHostDomain(Connection connection, string domain)
        {
            connection.HostDomain = domain;
        }

        /// <summary>
        /// The base ignores resolveMode and returns the stored password as it is.
        /// </summary>
        public virtual string GetHostPassword(Connection connection, CredentialResolveMode resolveMode = CredentialResolveMode.Host)
        {
            return connection.HostPassword;
        }

        public virtual bool SetHostPassword(Connection connection, string password)
        {
            // Returns false without touching the entry when the type has no credentials, so
            // callers can tell whether the value was stored.
            if (!SupportCredentials)
            {
                return false;
            }

            connection.HostPassword = password;
            return true;
        }

        /// <summary>
        /// The address the type opens: the entry's URL, or one built from the host for web consoles.
        /// </summary>
        public virtual string GetUrl(Connection connection)
        {
            string url = connection.Url;
            // A null Url is returned as empty.
            return string.IsNullOrEmpty(url) ? string.Empty : url;
        }

        public virtual string GetHostUrl(Connection connection)
        {
            return GetUrl(connection);
        }

        public virtual string GetHostUrlMain(Connection connection)
        {
            string url = GetHostUrl(connection);
            if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
            {
                return uri.GetLeftPart(UriPartial.Authority);
            }

            return url;
        }

        public virtual void SetHostUrl(Connection connection, string url)
        {
            connection.Url = url;
        }

        /// <summary>
        /// The extra value a type passes to what it starts (a command line, a path, ...); none by default.
        /// </summary>
        public virtual string GetParameter(Connection connection)
        {
            return string.Empty;
        }

        public virtual DataPrivateKey GetPrivateKey(Connection connection)
        {
            return null;
        }

        public virtual void SetPrivateKey(Connection connection, DataPrivateKey privateKey)
        {
        }

        public virtual void PreparePrivateKey(Connection connection)
        {
            // Resolution runs only for types whose GetPrivateKey returns a key; the base returns
            // null, so by default nothing happens.
            if (GetPrivateKey(connection) != null)
            {
                SetPrivateKey(connection, PrivateKeyManager.ResolvePrivateKey(connection));
            }
        }

        public virtual DataConnectionString GetConnectionString(Connection connection)
        {
            return null;
        }

        public virtual void SetConnectionString(Connection connection, DataConnectionString connectionString)
        {
        }

        #endregion

        #region Helpers

        /// <summary>
        /// scheme://host[:port] from the entry, the port left out when it is the type's default.
        /// </summary>
        protected string BuildUrl(string scheme, Connection connection)
        {
            string host = GetHostWithPort(connection);
            return string.IsNullOrEmpty(host) ? string.Empty : $"{scheme}://{host}";
        }

        /// <summary>
        /// The option followed by its value in double quotes, or nothing when the value is empty.
        /// </summary>
        protected static string Quote(string option, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            // Backslashes are escaped before quotes so the backslash added for a quote is not
            // doubled. Option "-pw" with value a"b gives -pw "a\"b".
            string quoted = "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            // An option that already ends with a space does not get a second one, and an empty
            // option yields just the quoted value.
            return string.IsNullOrEmpty(option) ? quoted : (option.EndsWith(" ") ? option + quoted : option + " " + quoted);
        }

        #endregion

        #region Export

        /// <summary>
        /// The type's own CSV columns; GetCsvValues gives the values in the same order.
        /// </summary>
        public virtual string[] GetCsvColumns(Connection connection)
        {
            // The order here fixes the positions GetCsvValues must follow. Any override of one
            // method must keep the other in step.
            var columns = new List<string>();
            if (SupportHost)
            {
                columns.Add("Host");
                columns.Add("Port");
            }

            if (SupportCredentials)
            {
                columns.Add("Username");
                columns.Add("Domain");
                columns.Add("Password");
            }

            // The URL column appears only when the entry has a URL, so the number of columns can
            // differ from one entry to another of the same type.
            if (!string.IsNullOrEmpty(GetUrl(connection)))
            {
                columns.Add("URL");
            }

            return columns.ToArray();
        }

        public virtual string[] GetCsvValues(Connection connection, bool passwordVisible)
        {
            var values = new List<string>();
            if (SupportHost)
            {
                values.Add(GetHost(connection));
                int port = GetHostPort(connection);
                // An unset port resolves to the default; only when both are 0 is the cell left
                // empty.
                values.Add(port > 0 ? port.ToString() : string.Empty);
            }

            if (SupportCredentials)
            {
                values.Add(GetHostUserName(connection));
                values.Add(GetHostDomain(connection));
                // The password cell is still added, as empty, when hidden, so later values stay
                // aligned with their columns.
                values.Add(passwordVisible ? GetHostPassword(connection) : string.Empty);
            }

            string url = GetUrl(connection);
            if (!string.IsNullOrEmpty(url))
            {
                values.Add(url);
            }

            return values.ToArray();
        }

        public virtual string ExportToXml(Connection connection, bool passwordVisible)
        {
            string[] columns = GetCsvColumns(connection);
            string[] values = GetCsvValues(connection, passwordVisible);
            var xml = new StringBuilder();
            // The root element is named after the ConnectionType enum value, for example <RDP>.
            xml.Append("<").Append(ConnectionType).Append(">");
            // Bounding by both lengths keeps an override whose arrays differ in length from
            // reading past either one.
            for (int i = 0; i < columns.Length && i < values.Length; i++)
            {
                // Empty values produce no element, so a hidden password is absent from the XML
                // rather than written empty.
                if (!string.IsNullOrEmpty(values[i]))
                {
                    // Only the values are escaped with SecurityElement.Escape; column names are
                    // used as tag names as they are.
                    xml.Append("<").Append(columns[i]).Append(">").Append(SecurityElement.Escape(values[i])).Append("</").Append(columns[i]).Append(">");
                }
            }
            xml.Append("</").Append(ConnectionType).Append(">");
            return xml.ToString();
        }

        #endregion
    }
}
