using System;
using System.Reflection;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// One labelled value a data-entry kind shows, exports and copies. Sensitive values (codes,
    /// numbers, passwords) are left out of exports that do not include passwords.
    /// </summary>
    public class DataEntryField
    {
        public DataEntryField(string label, Func<Connection, string> getter, bool isSensitive = false)
        {
            Label = label;
            Getter = getter;
            IsSensitive = isSensitive;
        }

        public Func<Connection, string> Getter { get; private set; }

        public bool IsSensitive { get; private set; }

        public string Label { get; private set; }

        /// <summary>
        /// A field read from the entry's data-entry part by its property name; an entry whose part
        /// has no such property gives an empty value.
        /// </summary>
        public static DataEntryField Property(string label, string propertyName, bool isSensitive = false)
        {
            return new DataEntryField(label, connection => ReadProperty(connection, propertyName), isSensitive);
        }

        public string GetValue(Connection connection)
        {
            if (connection == null)
            {
                return string.Empty;
            }

            return Getter(connection) ?? string.Empty;
        }

        private static string ReadProperty(Connection connection, string propertyName)
        {
            object dataEntry = connection.DataEntry;
            PropertyInfo property = dataEntry?.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            object value = property?.GetValue(dataEntry);
            return value == null ? string.Empty : Convert.ToString(value);
        }
    }
}
