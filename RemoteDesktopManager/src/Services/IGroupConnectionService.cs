/*
 * Defines operations that build lists of group and folder Connection objects from a set of
 * connections or a ConnectionEngine.
 */
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered GroupConnectionService.
    /// </summary>
    public interface IGroupConnectionService : IService
    {
        Connection[] GetAvailableGroups(Connection[] allConnections, Connection includeConnection);
        /// <summary>
        /// The two overloads differ by source. This one reads from a ConnectionEngine, takes
        /// allowNull, and has isFolder defaulting to false; the List&lt;Connection&gt; overload
        /// below requires isFolder.
        /// </summary>
        Connection[] SplitInGroupConnections(ConnectionEngine engine, string groupName, bool allowNull, bool isFolder = false);
        Connection[] SplitInGroupConnections(List<Connection> connections, string groupName, bool isFolder);
        List<Connection> GetConnectionGroupList(Connection[] connections, bool showCredentialGroupOnly = false, bool loadCredentialsInSessions = true);
    }
}

