using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Variables in entry values, written $NAME$. Entry variables take the entry's values:
    /// $HOST$, $PORT$, $USERNAME$, $DOMAIN$, $PASSWORD$ (only where the entry allows it),
    /// $NAME$, $GROUP$, $DESCRIPTION$, $CUSTOM_FIELD1$ … $CUSTOM_FIELD5$, $QUICK_CONNECT$ (the host
    /// typed in a quick connect), $DYNAMIC_PORT$ (the port a VPN assigned) and $ENTRY_ID$.
    /// Global variables need no entry: $WINDOWS_USERNAME$ (or $USER_NAME$), $WINDOWS_DOMAIN$,
    /// $MACHINE_NAME$, $DATE$, $TIME$, $DATA_SOURCE_NAME$; and %NAME% environment variables and a
    /// leading "~" (home folder) in paths. Names are matched ignoring case; an unknown variable is
    /// left as written.
    /// </summary>
    public static class VariableManager
    {
        private static readonly Regex VariablePattern = new Regex(@"\$([A-Za-z][A-Za-z0-9_]*)\$", RegexOptions.Compiled);

        #region Public

        /// <summary>Global variables and environment variables; a leading "~" becomes the home folder.</summary>
        public static string ExpandVariables(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            var result = Replace(value, name => GetGlobalVariable(name), false);
            result = Environment.ExpandEnvironmentVariables(result);

            if (result == "~" || result.StartsWith("~/", StringComparison.Ordinal))
                result = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + result.Substring(1);

            return result;
        }

        public static string ReplaceVariables(string value, Connection connection, int level = 0, bool expandEnvironment = false)
        {
            return ReplaceVariables(value, false, false, connection, level, expandEnvironment, false);
        }

        /// <summary>
        /// Entry and global variables of the value. includePassword lets $PASSWORD$ take the
        /// password (when the entry allows password variables); isInternal lets hidden custom
        /// fields be used; urlEncode encodes each value put in (for URLs).
        /// </summary>
        public static string ReplaceVariables(string value, bool includePassword, bool isInternal, Connection connection, int level, bool expandEnvironment, bool urlEncode)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            var result = Replace(value, name => GetEntryVariable(name, connection, includePassword, isInternal) ?? GetGlobalVariable(name), urlEncode);

            // A value can bring a variable of its own (a custom field naming $HOST$): one more pass
            // per level, at most a few, so a loop of references cannot go on forever.
            if (level < MaxLevel && !ReferenceEquals(result, value) && VariablePattern.IsMatch(result) && result != value)
                result = ReplaceVariables(result, includePassword, isInternal, connection, level + 1, false, urlEncode);

            return expandEnvironment ? ExpandVariables(result) : result;
        }

        /// <summary>A value shown or exported for the entry (a report cell): its variables replaced.</summary>
        public static string FormatAddhoc(string value, bool includePassword, Connection connection, int level)
        {
            return ReplaceVariables(value, includePassword, false, connection, level, false, false);
        }

        /// <summary>
        /// A copy of the entry whose text values (its own and those of its setting groups) have
        /// their variables replaced. Passwords are left as they are.
        /// </summary>
        public static Connection ApplyVariables(bool includePassword, bool isInternal, Connection connection, int level = 0)
        {
            if (connection == null)
                return null;

            Connection copy = connection.Clone(true, true);
            var source = connection;
            ReplaceInObject(copy, value => ReplaceVariables(value, includePassword, isInternal, source, level, false, false), 0, new HashSet<object>(ReferenceEqualityComparer.Instance));
            return copy;
        }

        /// <summary>After a VPN gave the session a port: $DYNAMIC_PORT$ in the host, custom port and URL becomes that port.</summary>
        public static Connection ResolveDynamicPortVariable(Connection connection)
        {
            if (connection == null || !(bool)connection.VPN.UseDynamicPort)
                return connection;

            string port = ((int)connection.HostPort).ToString(CultureInfo.InvariantCulture);
            Func<string, string> resolve = value => string.IsNullOrEmpty(value) ? value
                : Regex.Replace(value, @"\$DYNAMIC_PORT\$", port, RegexOptions.IgnoreCase);

            connection.Host = resolve(connection.Host);
            connection.CustomPort = resolve(connection.CustomPort);
            connection.WebBrowserUrl = resolve(connection.WebBrowserUrl);
            return connection;
        }

        #endregion

        #region Private

        private const int MaxLevel = 3;
        private const int MaxDepth = 3;

        private static string Replace(string value, Func<string, string> resolve, bool urlEncode)
        {
            if (value.IndexOf('$') < 0)
                return value;

            return VariablePattern.Replace(value, match =>
            {
                var resolved = resolve(match.Groups[1].Value.ToUpperInvariant());
                if (resolved == null)
                    return match.Value;

                return urlEncode ? WebUtility.UrlEncode(resolved) : resolved;
            });
        }

        private static string GetGlobalVariable(string name)
        {
            switch (name)
            {
                case "WINDOWS_USERNAME":
                case "USER_NAME":
                    return Environment.UserName;
                case "WINDOWS_DOMAIN":
                    return Environment.UserDomainName;
                case "MACHINE_NAME":
                    return Environment.MachineName;
                case "DATE":
                    return DateTime.Now.ToString("d", CultureInfo.CurrentCulture);
                case "TIME":
                    return DateTime.Now.ToString("t", CultureInfo.CurrentCulture);
                case "DATA_SOURCE_NAME":
                    return ConnectionManager.DataSource?.Name;
                default:
                    return null;
            }
        }

        private static string GetEntryVariable(string name, Connection connection, bool includePassword, bool isInternal)
        {
            if (connection == null)
                return null;

            switch (name)
            {
                case "HOST":
                    return connection.Host;
                case "PORT":
                case "DYNAMIC_PORT":
                    return (int)connection.HostPort > 0 ? ((int)connection.HostPort).ToString(CultureInfo.InvariantCulture) : null;
                case "USERNAME":
                    return connection.HostUserName;
                case "DOMAIN":
                    return connection.HostDomain;
                case "PASSWORD":
                    return includePassword && (bool)connection.AllowPasswordVariable ? (string)connection.HostPassword : null;
                case "NAME":
                    return connection.Name;
                case "GROUP":
                    return connection.GroupMain;
                case "DESCRIPTION":
                    return connection.Description;
                case "QUICK_CONNECT":
                    return connection.QuickConnectValue;
                case "ENTRY_ID":
                    return connection.ID.ToString();
            }

            if (name.StartsWith("CUSTOM_FIELD", StringComparison.Ordinal) && int.TryParse(name.Substring("CUSTOM_FIELD".Length), out int index) && index >= 1 && index <= 5)
            {
                var meta = connection.MetaInformation;
                if (meta == null)
                    return null;

                Type metaType = meta.GetType();
                var hidden = metaType.GetProperty($"CustomField{index}Hidden")?.GetValue(meta) as bool?;
                if (hidden == true && !isInternal)
                    return null;

                return metaType.GetProperty($"CustomField{index}Value")?.GetValue(meta) as string;
            }

            return null;
        }

        /// <summary>Replaces in the writable text properties of the object and of the objects it holds (not in passwords, ids or collections).</summary>
        private static void ReplaceInObject(object target, Func<string, string> replace, int depth, HashSet<object> visited)
        {
            if (target == null || depth > MaxDepth || !visited.Add(target))
                return;

            foreach (var property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0 || !property.CanRead)
                    continue;

                var type = property.PropertyType;
                if (type == typeof(string))
                {
                    if (!property.CanWrite || property.GetSetMethod() == null || IsProtectedName(property.Name))
                        continue;

                    var value = property.GetValue(target) as string;
                    if (string.IsNullOrEmpty(value) || value.IndexOf('$') < 0)
                        continue;

                    var replaced = replace(value);
                    if (!string.Equals(replaced, value, StringComparison.Ordinal))
                        property.SetValue(target, replaced);
                }
                else if (type.IsClass && type != typeof(Connection) && !typeof(IEnumerable).IsAssignableFrom(type)
                         && type.Namespace != null && type.Namespace.StartsWith("Daldevel.RemoteDesktopManager", StringComparison.Ordinal))
                {
                    object child;
                    try
                    {
                        child = property.GetValue(target);
                    }
                    catch (TargetInvocationException)
                    {
                        continue;
                    }

                    ReplaceInObject(child, replace, depth + 1, visited);
                }
            }
        }

        private static bool IsProtectedName(string name)
        {
            return name.IndexOf("Password", StringComparison.OrdinalIgnoreCase) >= 0
                || name.IndexOf("Secret", StringComparison.OrdinalIgnoreCase) >= 0
                || name.EndsWith("ID", StringComparison.Ordinal)
                || name.EndsWith("Id", StringComparison.Ordinal);
        }

        #endregion
    }
}
