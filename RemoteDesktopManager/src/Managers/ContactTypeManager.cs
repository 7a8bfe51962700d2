/*
 * Keeps a fixed registry of four contact descriptors and looks one up by connection type and sub
 * type. IsSupported chains that lookup with SupportManager, so a connection counts as supported
 * only when a descriptor matches and that descriptor also passes the support check.
 */
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Registry of contact kinds; Find matches the type and the sub type (case ignored, null as
    /// empty), first registered first.
    /// </summary>
    public static class ContactTypeManager
    {
        /// <summary>
        /// Registration order is the search order: Find returns the first descriptor that matches.
        /// </summary>
        private static readonly List<ContactTypeDescriptor> descriptors = new List<ContactTypeDescriptor>
        {
            new ContactTypeDescriptor(ContactConnectionType.Contact, "Contact", SvgNames.Contact),
            new ContactTypeDescriptor(ContactConnectionType.Company, "Company", SvgNames.Company),
            new ContactTypeDescriptor(ContactConnectionType.Customer, "Customer", SvgNames.Customer),
            new ContactTypeDescriptor(ContactConnectionType.Employee, "Employee", SvgNames.Employee)
        };

        /// <summary>
        /// Builds a new array on each read, so callers cannot add to or reorder the registry
        /// through it.
        /// </summary>
        public static ContactTypeDescriptor[] Descriptors => descriptors.ToArray();

        public static ContactTypeDescriptor Find(ContactConnectionType connectionType, string connectionSubType)
        {
            // Both sides pass through NullToEmpty and then ToUpper (current culture), so null and
            // "" match each other and "abc" matches "ABC"; null when nothing matches.
            return descriptors.FirstOrDefault(d => d.ConnectionType == connectionType &&
                StringUtils.NullToEmpty((string)d.SubType).ToUpper() == StringUtils.NullToEmpty(connectionSubType).ToUpper());
        }

        public static string GetTypeID(ContactConnectionType connectionType, string connectionSubType)
        {
            // Plain concatenation with no separator: Company with sub type "X" gives
            // "ContactCompanyX", and with a null sub type gives "ContactCompany".
            return "Contact" + connectionType.ToString() + connectionSubType;
        }

        public static bool IsSupported(ConnectionMetaInformation connection)
        {
            // A null connection is reported as unsupported rather than raising an error.
            if (connection == null)
            {
                return false;
            }

            ContactTypeDescriptor descriptor = Find(connection.ContactType, connection.ConnectionSubType);
            // When no descriptor matches, the result is false and SupportManager is never asked.
            return descriptor != null && SupportManager.IsSupported(descriptor);
        }
    }
}
