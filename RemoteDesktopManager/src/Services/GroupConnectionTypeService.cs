/*
 * Adapts the static GroupConnectionTypeManager to the BaseConnectionTypeService contract for group
 * entries, so callers holding a service object reach the same descriptor table and host lookups as
 * the manager. Each override forwards to the manager and the class keeps no state of its own, so
 * every result depends only on what the manager holds.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class GroupConnectionTypeService : BaseConnectionTypeService<GroupConnectionType, GroupConnectionTypeDescriptor>
    {
        /// <summary>
        /// Reads the manager's descriptor array on each access; the service adds no copy or filter
        /// of its own.
        /// </summary>
        public override IConnectionTypeDescriptor[] Descriptors
        {
            get
            {
                return GroupConnectionTypeManager.Descriptors;
            }
        }
        /// <summary>
        /// Built with nameof, so the returned name follows the class name if the class is renamed.
        /// </summary>
        public override string ServiceName
        {
            get
            {
                return nameof(GroupConnectionTypeService);
            }
        }

        /// <summary>
        /// Matching by type and subtype is left entirely to the manager, including what comes back
        /// when no descriptor matches.
        /// </summary>
        public override GroupConnectionTypeDescriptor Find(GroupConnectionType connectionType, string connectionSubType)
        {
            return GroupConnectionTypeManager.Find(connectionType, connectionSubType);
        }
        public override string GetHost(Connection connection)
        {
            return GroupConnectionTypeManager.GetHost(connection);
        }
        public override string GetHostDomain(Connection connection, bool resolving = true)
        {
            return GroupConnectionTypeManager.GetHostDomain(connection);
        }

        public override string GetHostPassword(Connection connection, CredentialResolveMode resolveMode = CredentialResolveMode.MainConfiguration)
        {
            return GroupConnectionTypeManager.GetHostPassword(connection);
        }

        public override string GetHostUserName(Connection connection, bool resolving = true)
        {
            return GroupConnectionTypeManager.GetHostUserName(connection);
        }

        public override string GetHostWithPort(Connection connection)
        {
            return GroupConnectionTypeManager.GetHostWithPort(connection);
        }
    }
}
