/*
 * Forwards grouping operations over connection arrays and lists to GroupConnectionManager without
 * adding state or altering the results.
 */
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class GroupConnectionService : IGroupConnectionService
    {
        public string ServiceName => nameof(GroupConnectionService);

        public Connection[] GetAvailableGroups(Connection[] allConnections, Connection includeConnection)
        {
            return GroupConnectionManager.GetAvailableGroups(allConnections, includeConnection);
        }

        /// <summary>
        /// The two overloads both split by group name. This one takes a ConnectionEngine plus an
        /// allowNull flag and lets isFolder default to false, while the list overload requires
        /// isFolder and has no allowNull option.
        /// </summary>
        public Connection[] SplitInGroupConnections(ConnectionEngine engine, string groupName, bool allowNull, bool isFolder = false)
        {
            return GroupConnectionManager.SplitInGroupConnections(engine, groupName, allowNull, isFolder);
        }

        public Connection[] SplitInGroupConnections(List<Connection> connections, string groupName, bool isFolder)
        {
            return GroupConnectionManager.SplitInGroupConnections(connections, groupName, isFolder);
        }

        /// <summary>
        /// Both flags are optional, defaulting to false and true respectively, and reach the
        /// manager unchanged.
        /// </summary>
        public List<Connection> GetConnectionGroupList(Connection[] connections, bool showCredentialGroupOnly = false, bool loadCredentialsInSessions = true)
        {
            return GroupConnectionManager.GetConnectionGroupList(connections, showCredentialGroupOnly, loadCredentialsInSessions);
        }
    }
}
