/*
 * Builds sorted folder lists from connections, resolves backslash-separated folder paths into
 * group connections, and moves or copies folders and connections to another folder. The list
 * builders collect folder paths and split each one with Connection.SplitGroup. Each piece is
 * resolved once through the data source engine, with two per-call hashtables preventing repeats,
 * and the result is then ordered by SortGroup. MoveConnections runs in phases: it picks the
 * folders to move, asks for confirmation, clones entries recursively into a pending list, and
 * finally saves that list in reverse order. A connection's Group field can hold several folder
 * paths joined with ';'.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Stateless helpers: each list builder creates its own hashtables per call, so separate calls
    /// share no data.
    /// </summary>
    public static class GroupConnectionManager
    {
        public static Connection[] GetAvailableGroups(Connection[] allConnections, Connection includeConnection)
        {
            // An empty input or a missing includeConnection yields an empty array rather than
            // null, so callers can bind the result directly.
            if (allConnections.IsNullOrEmpty() || includeConnection == null)
            {
                return new Connection[]{};
            }

            // CanAdd returns a task, and .Result waits synchronously for the permission check of
            // each group connection.
            var connections = (allConnections.Where(c => c.ConnectionType == ConnectionType.Group && SecurityManager.CanAdd(c).Result).ToArray());
            // includeConnection is appended only when no permitted group has the same GroupMain,
            // compared without case. When no group passed the filter, All is true and
            // includeConnection becomes the only entry.
            if (connections.All(g => string.Compare(g.GroupMain, includeConnection.GroupMain, StringComparison.OrdinalIgnoreCase) != 0))
            {
                connections = connections.Union(new[] {includeConnection}).ToArray();
            }

            return connections;
        }

        public static Connection[] GetAvailableGroups(Connection[] allConnections)
        {
            if (allConnections.IsNullOrEmpty())
            {
                return new Connection[] { };
            }

            return allConnections.Where(c => c.ConnectionType == ConnectionType.Group && SecurityManager.CanAdd(c).Result).ToArray();
        }

        /// <summary>
        /// Returns stored folder connections first, then one entry for every path segment used by
        /// the relevant connections, sorted by SortGroup. The two flags only decide whether
        /// credential entries contribute their folders.
        /// </summary>
        public static List<Connection> GetConnectionGroupList(Connection[] connections, bool showCredentialGroupOnly = false, bool loadCredentialsInSessions = true)
        {
            var result = new List<Connection> { };

            if (connections == null)
            {
                return result;
            }

            // Keys are folder paths without their trailing backslash, and each first group
            // connection seen for a path wins. SplitGroup later checks this same table, so a
            // folder already present is not looked up again.
            var groupsTable = new Hashtable();
            foreach (Connection item in connections)
            {
                if (!string.IsNullOrEmpty(item.GroupMain))
                {
                    string group = TrimSlash(item.GroupMain);
                    if (item.ConnectionType == ConnectionType.Group && !groupsTable.ContainsKey(group))
                    {  
                        result.Add(item);
                        groupsTable.Add(group,item.GroupMain);
                    }
                }

            }

            // Keyed by the raw GroupMain, so each distinct path string is split only once, however
            // many connections share it.
            var splittedGroups = new Hashtable();
            foreach (Connection item in connections)
            {
                if (!string.IsNullOrEmpty(item.GroupMain) && !splittedGroups.ContainsKey(item.GroupMain))
                {
                    // Session, group and data entry connections always contribute their folders.
                    // Credential connections contribute only when showCredentialGroupOnly or
                    // loadCredentialsInSessions is set.
                    if (item.IsSessionType() || item.IsGroupType() ||item.IsDataEntryType() || ((showCredentialGroupOnly || loadCredentialsInSessions) && item.IsCredentialType()))
                    {
                        SplitGroup(item.GroupMain, splittedGroups, groupsTable, result);
                    }
                }
            }

            DoSortGroup(result);

            return result;
        }

        public static Connection[] GetConnectionsInGroup(string currentGroup, bool excludeGroup, string filter = "", bool isPrivateVault = false)
        {
            // Only the engine differs: the private vault engine or the engine currently shown in
            // the UI. The group, exclusion flag and filter are passed through unchanged.
            return isPrivateVault ? PrivateConnectionManager.Engine.FindConnectionsInGroup(currentGroup, excludeGroup, filter) : (EngineCurrencyManager.CurrentUIEngine.FindConnectionsInGroup(currentGroup, excludeGroup, filter));
        }

        public static List<Connection> GetCredentialGroupList(Connection[] connections)
        {
            var result = new List<Connection>();

            // Both tables start empty, so unlike GetConnectionGroupList every path segment here is
            // resolved through the data source engine.
            var groupsTable = new Hashtable();
            var splittedGroups = new Hashtable();
            foreach (Connection item in connections)
            {
                // A connection qualifies either as a credential with a folder path or, whatever
                // its type, when its group details mark it credential-only.
                if ((!string.IsNullOrEmpty(item.GroupMain) && item.ConnectionType == ConnectionType.Credential) || item.GroupDetails.IsCredendialOnly)
                {
                        if (!splittedGroups.ContainsKey(item.GroupMain))
                        {
                            SplitGroup(item.GroupMain, splittedGroups, groupsTable, result);
                        }                    
                }
            }

            DoSortGroup(result);

            return result;
        }

        public static Connection[] GetGroupConnectionsInGroup(string currentGroup)
        {
            List<Connection> result = new List<Connection>();
            // The trailing backslash makes the prefix test stop at a segment boundary. Without it,
            // "A\B" would also match "A\BC".
            string group = StringUtils.EnsureTraillingSlash(currentGroup);
            // Worked example: "A\B" becomes "A\B\", so depth is 2. A group whose GroupMain is
            // "A\B\C" also has 2 backslashes and is returned, while "A\B\C\D" has 3 and is
            // skipped. Only folders exactly one level down qualify.
            int depth = group.Count(g => g == '\\');


            foreach (var item in EngineCurrencyManager.CurrentUIEngine.ConnectionsCache)
            {
                // StartsWith here uses the default culture-sensitive, case-sensitive comparison.
                if (!string.IsNullOrEmpty(item.GroupMain) && item.ConnectionType == ConnectionType.Group && item.GroupMain.StartsWith(@group))
                {
                    if (item.GroupMain.Count(g => g == '\\') - depth == 0)
                    {
                        result.Add(item);
                    }
                }
            }

            return result.ToArray();
        }

        public static List<Connection> GetSessionToolGroupList(Connection[] connections)
        {
            var result = new List<Connection>{};

            var groupsTable = new Hashtable();
            var splittedGroups = new Hashtable();
            foreach (Connection item in connections)
            {

                // Only SessionTool connections feed this list. Otherwise it follows the same
                // split-and-resolve path as GetCredentialGroupList.
                if (!string.IsNullOrEmpty(item.GroupMain) && item.ConnectionType == ConnectionType.SessionTool)
                {
                    if (!splittedGroups.ContainsKey(item.GroupMain))
                    {
                        SplitGroup(item.GroupMain, splittedGroups, groupsTable, result);
                    }
                }
            }
            
            DoSortGroup(result);
            return result;
        }

        /// <summary>
        /// Produces one entry per segment returned by Connection.SplitGroup for groupName, in that
        /// order. With allowNull set, a segment that has no stored group connection stays null in
        /// the array.
        /// </summary>
        public static Connection[] SplitInGroupConnections(ConnectionEngine engine, string groupName, bool allowNull, bool isFolder = false)
        {
            if (engine == null)
            {
                return Array.Empty<Connection>();
            }

            var multiGroups = Connection.SplitGroup(groupName);
            // For a folder, the last segment is the folder itself and is dropped, so only its
            // ancestors remain. The length check keeps Array.Resize from receiving -1 when there
            // are no segments.
            if (isFolder && multiGroups.Length > 0)
            {
                Array.Resize(ref multiGroups, multiGroups.Length - 1);
            }

            var connections = new List<Connection>();
            foreach (var group in multiGroups)
            {
                var connection = engine.FindConnectionGroup(group, true);
                if (connection == null && !allowNull)
                {
                    // The virtual group connection stands in for a folder that exists only as a
                    // path on other connections.
                    connection = ConnectionManager.CreateVirtualGroupConnection(group);
                }

                connections.Add(connection);
            }

            return connections.ToArray();
        }

        public static Connection[] SplitInGroupConnections(List<Connection> connections, string groupName, bool isFolder)
        {
            if (connections == null)
            {
                return Array.Empty<Connection>();
            }

            var multiGroups = Connection.SplitGroup(groupName);
            if (isFolder && multiGroups.Length > 0)
            {
                Array.Resize(ref multiGroups, multiGroups.Length - 1);
            }

            var result = new List<Connection>();

            foreach (var group in multiGroups)
            {
                // The first connection whose Groups contains the segment represents it. Missing
                // segments are replaced by a virtual group connection, so this overload never
                // deliberately returns null entries.
                var connection = connections.FirstOrDefault(c => c.Groups.Contains(group));
                if (connection == null)
                {
                    connection = ConnectionManager.CreateVirtualGroupConnection(group);
                }

                result.Add(connection);
            }

            return result.ToArray();
        }


        public static string ToGroup(IEnumerable<string> groups)
        {
            // The null-conditional keeps a null sequence from throwing; IsNullOrEmpty then returns
            // null for both null and empty input.
            var array = groups?.ToArray();
            if (array.IsNullOrEmpty())
            {
                return null;
            }

            // Worked example: {"B", "A"} is ordered and joined to "A;B", the same ';' form used by
            // multi-folder Group values.
            return array?.OrderBy(t => t).Aggregate((p, n) => p + ";" + n);
        }

        /// <summary>
        /// Worked example: "A\B\C" gives "A\B", a name without a backslash gives an empty string,
        /// and null or empty input is returned unchanged.
        /// </summary>
        public static string TrimLastGroup(string group)
        {
            if (string.IsNullOrEmpty(group))
            {
                return group;
            }
            var index = group.LastIndexOf('\\');
            if (index >= 0)
            {
                return group.Substring(0, index);
            }

            return string.Empty;
        }

        private static void DoSortGroup(List<Connection> groupArray)
        {
            try
            {
                // List.Sort wraps a comparer exception in InvalidOperationException. The empty
                // catch drops it, and the caller gets the list in whatever order it had reached.
                groupArray.Sort(SortGroup);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Precedence: nulls first, then folders before other types, then by parent name, then by
        /// descending SortPriority between two folders, and finally by GroupMain.
        /// </summary>
        private static int SortGroup(Connection connectionA, Connection connectionB)
        {
            if (connectionA == null && connectionB == null)
            {
                return 0;
            }

            if (connectionA == null)
            {
                return -1;
            }

            if (connectionB == null)
            {
                return 1;
            }

            if (connectionA.ConnectionType == ConnectionType.Group && connectionB.ConnectionType != ConnectionType.Group)
            {
                return -1;
            }

            if (connectionB.ConnectionType == ConnectionType.Group && connectionA.ConnectionType != ConnectionType.Group)
            {
                return 1;
            }

            var groupA = connectionA.ParentGroupName;
            var groupB = connectionB.ParentGroupName;

            if (groupA != groupB)
            {
                // When A's parent name begins with B's GroupMain, A sorts after B, so an ancestor
                // path comes before its descendants. An empty GroupMain on B matches every parent.
                if (groupA.StartsWith(StringUtils.NullToEmpty(connectionB.GroupMain)))
                {
                    return 1;
                }

                if (groupB.StartsWith(StringUtils.NullToEmpty(connectionA.GroupMain)))
                {
                    return -1;
                }

                return SortString(groupA, groupB);
            }

                // This branch is reached only when both connections share the same parent name.
                // Inside it both are folders, so neither reset to 0 ever applies.
                if (connectionA.ConnectionType == ConnectionType.Group &&
                    connectionB.ConnectionType == ConnectionType.Group)
                {
                    var priorityA = connectionA.SortPriority;
                    var priorityB = connectionB.SortPriority;

                    if (connectionA.ConnectionType != ConnectionType.Group)
                    {
                        priorityA = 0;
                    }

                    if (connectionB.ConnectionType != ConnectionType.Group)
                    {
                        priorityB = 0;
                    }

                    // A higher SortPriority places a folder earlier among its siblings.
                    if (priorityA > priorityB)
                    {
                        return -1;
                    }

                    if (priorityA < priorityB)
                    {
                        return 1;
                    }

                }

                return SortString(connectionA.GroupMain, connectionB.GroupMain);
        }

        private static int SortString(string groupA, string groupB)
        {
            // Null or empty names sort before any non-empty name, and two empty names are equal.
            if (string.IsNullOrEmpty(groupA) && string.IsNullOrEmpty(groupB))
            {
                return 0;
            }

            if (string.IsNullOrEmpty(groupA))
            {
                return -1;
            }

            if (string.IsNullOrEmpty(groupB))
            {
                return 1;
            }

            // The UseDefaultSort option chooses a plain ordinal compare, where "A10" comes before
            // "A9". Otherwise AlphaNumericComparator is used.
            return OptionManager.Options.UseDefaultSort ? String.Compare(StringUtils.NullToEmpty(groupA), StringUtils.NullToEmpty(groupB), StringComparison.Ordinal) :
                                                                         AlphaNumericComparator.Compare(StringUtils.NullToEmpty(groupA), StringUtils.NullToEmpty(groupB), null);
        }

        /// <summary>
        /// The shared tables carry state between calls within one list build: splittedGroups marks
        /// whole paths already handled, and groups marks segments already placed in result.
        /// </summary>
        private static void SplitGroup(string groupMain, Hashtable splittedGroups, Hashtable groups, List<Connection> result)
        {
            var multiGroups = Connection.SplitGroup(groupMain);

            // Hashtable.Add throws on a duplicate key, so every caller checks ContainsKey before
            // calling.
            splittedGroups.Add(groupMain, groupMain);

            foreach (var item in multiGroups)
            {
                if (!groups.ContainsKey(item))
                {
                    // The lookup result is added as returned, even when it is null; SortGroup then
                    // places null entries first.
                    var connection = EngineCurrencyManager.DataSourceEngine.FindConnectionGroup(item, false);

                    result.Add(connection);
                    groups.Add(item, item);
                }
            }
        }

        // We remove the character '\' at the end because it is the separator
        private static string TrimSlash(string item)
        {
            // Only one trailing backslash is removed: "A\B\" becomes "A\B".
            if (string.IsNullOrEmpty(item))
            {
                return item;
            }

            if (item.EndsWith("\\"))
            {
                return item.Substring(0, item.Length - 1);
            }

            return item;
        }


        public static void MoveConnections(BaseConnectionDataSource datasource, IConnectionSource source, string newGroup, Connection[] connections, string[] groups, int tagColumn, bool copy = false)
        {
            // True only when destination lies strictly below movedFolder. Worked example:
            // destination "A\B\C" with movedFolder "A\B" has 3 segments against 2 and the first
            // two match, so it returns true. "A\B" against "A\B" returns false because the lengths
            // are equal.
            bool DetectUnmovable( string destination, string movedFolder)
            {
                var destinationSplit = destination.Split('\\');
                var movedFolderSplit = movedFolder.Split('\\');
                if (destinationSplit.Length <= movedFolderSplit.Length)
                {
                    return false;
                }

                for (int i = 0; i < movedFolderSplit.Length; i++)
                {
                    if (destinationSplit[i] != movedFolderSplit[i])
                    {
                        return false;
                    }
                }

                return true;
            }

            // Marks group connections that exist only in memory. Entries carrying this tag are
            // never saved.
            var virtualFolderTag = "{68F45605-9DE7-473B-80DE-EB263D0AC299}";

            var unmovableList = new List<string>();
            var groupsToMoveNames = new List<string>();
            var connections2 = new List<Connection>();
            var engine = datasource?.Engine ?? EngineCurrencyManager.CurrentUIEngine;

            foreach (var group in groups)
            {
                // Moving a folder onto itself is ignored.
                if (group == newGroup)
                {
                    continue;
                }

                // A folder equal to, or nested under, a folder already collected is skipped,
                // because its parent's recursive move already carries it. This works only when the
                // parent appears earlier in groups.
                if (connections2.Any(x => group == x.Group || DetectUnmovable(group, x.Group)))
                {
                    continue;
                }

                // A folder cannot move into its own descendant. It is only recorded here, and the
                // warning comes later.
                if (DetectUnmovable(newGroup, group))
                {
                    unmovableList.Add(group);
                    continue;
                }
                else
                {                   
                    var conn = engine.FindConnectionGroup(group, true);

                    if (conn == null)
                    {
                        // A folder with no stored group connection gets a tagged placeholder named
                        // after its last segment, so the recursion can still carry its contents.
                        conn = ConnectionManager.CreateGroupConnection(group);
                        conn.Name = group.Split('\\').Last();

                        conn.Tag = virtualFolderTag;
                    }
                   
                    connections2.Add(conn);
                    groupsToMoveNames.Add(conn.Group);
                }               
            }
                       
            // Warns when the destination already holds a folder with the same path as one being
            // moved. Any answer other than Yes aborts before anything is saved.
            if (engine.FindConnectionsInGroup(newGroup, false, "").Where(x => x.ConnectionType == ConnectionType.Group && x.GroupMain == newGroup).Any(x => groupsToMoveNames.Contains(x.Group)))
            {
                if (UIService.ShowYesNoWarningMessage(MsgResources.AFolderOfTheSameNameAlreadyExistsAreYouSureYouWantToContinue) != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }

            }

            foreach (var connection in connections)
            {
                // Connections whose Group equals one of the selected folder paths are not added
                // individually.
                if (!groups.Contains(connection.Group))
                    connections2.Add(connection);
            }

            if (unmovableList.Any())
            {
                // OK continues the move without the unmovable folders; Cancel aborts.
                if (UIService.ShowOKCancelWarningMessage(MsgResources.YouCannotMoveAParentFolderToItsChildFolder) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
            }


            var connectionsToSave = new List<Connection>();
            // The handler fills connectionsToSave through the closure. Children are added before
            // their parent, because a folder recurses before adding itself and a connection adds
            // its sub-connections first.
            MoveConnectionsHandler(newGroup, connections2.ToArray()); 
            // Reversing saves each parent folder or connection before the entries nested under it.
            connectionsToSave.Reverse();
            connectionsToSave.ForEach(x =>
            {
                // A copy made while offline is marked for insertion rather than update.
                if (copy && OfflineManager.IsOffline)
                {
                    x.OfflineAction = OfflineAction.Insert;
                }
                ConnectionManager.SaveConnection(datasource, x, destination: ConnectionDataSourceDestination.None);
            });


            // group is the destination path. oldGroup is set only during folder recursion and
            // names the GroupMain that children must swap for group.
            void MoveConnectionsHandler(string group, Connection[] entries, string oldGroup = null)
            {
                foreach (var entry in entries)
                {
                    if (entry == null)
                    {
                        continue;
                    }

                    Connection clone;
                    if (entry.ConnectionType == ConnectionType.Group)
                    {
                        // Trim removes the leading backslash when moving to the root: "" plus "\X"
                        // becomes "X".
                        var newg = (group + @"\" + entry.Name).Trim('\\');

                        // IDs are kept only for a move, so a copy gets separate identities.
                        clone = entry.Clone(keepId: !copy, true);
                        var subFolders = engine.FindConnectionsInGroup(entry.Group, false, string.Empty).ToArray();
                        // The direct contents of the folder are its child folders, found by parent
                        // name, and non-folder entries whose GroupMain is this folder, excluding
                        // the entry itself.
                        subFolders = subFolders.Where(x => (x.ConnectionType == ConnectionType.Group && x.ParentGroupName == entry.Group) || (x.ConnectionType != ConnectionType.Group && x.GroupMain == entry.Group && x != entry)).ToArray();

                        // Captured before ResetGroupMain, so the recursion knows which path its
                        // children are leaving.
                        var oldGroupFolder = clone.GroupMain;

                        clone.Group = newg;
                        clone.ResetGroupMain(newg);
                        
                        MoveConnectionsHandler(clone.GroupMain, subFolders.ToArray(), oldGroupFolder);

                        // When the destination listing already holds another folder connection
                        // with this Group, and the entry is not a placeholder, the clone is
                        // deleted and tagged so it is not saved. The children are still moved
                        // under the path.
                        if (engine.FindConnectionsInGroup(group, false, string.Empty).Any(x => x.ConnectionType == ConnectionType.Group && x.Group == entry.Group && x.ID != entry.ID) && (entry.Tag as string != virtualFolderTag))
                        {
                            ConnectionManager.DeleteConnection(datasource, clone);
                            clone.Tag = virtualFolderTag;
                        }
                    }
                    else
                    {
                        // The entry is reloaded from the engine by ID. One that cannot be found is
                        // skipped.
                        var childConnection = engine.FindConnection(entry.ID);
                        var list = engine.FindSubConnections(childConnection);
                        clone = childConnection?.Clone(keepId: !copy, true);


                        if (clone == null)
                        {
                            continue;
                        }

                        var reset = false;
                        // Old groups come from the folder recursion or, for a directly selected
                        // entry, from GetOldGroup.
                        var oldGroups = oldGroup == null ? GetOldGroup(entry, group) : oldGroup.ToSingleArray();

                        // Only the first folder of the connection that matches an old group is
                        // replaced. Worked example: Group "A;B", GroupMain "A", old group "A",
                        // destination "C" gives "C;B", and GroupMain is reset to "C".
                        var cloneGroup = clone.Group.Split(';');
                        for (var index = 0; index < cloneGroup.Length; index++)
                        {
                            if (oldGroups != null && oldGroups.Contains(cloneGroup[index]))
                            {
                                if (clone.GroupMain == cloneGroup[index])
                                {
                                    reset = true;
                                    clone.ResetGroupMain(group);
                                }
                                cloneGroup[index] = group;
                                break;
                            }
                        }

                        clone.Name = copy ? ConnectionManager.FormatCopyName(entry, group, engine) : entry.Name;
                        // Distinct merges a path that is now duplicated: "A;C" moved from A to C
                        // becomes "C".
                        clone.Group = string.Join(";", cloneGroup.Distinct());

                        (list ?? Array.Empty<Connection>()).ForEach(s =>
                        {
                            // Sub-connections follow their parent's new folders and new ID, and
                            // change GroupMain only if the parent's GroupMain changed.
                            var clone2 = s.Clone(keepId: !copy, false);
                            clone2.Group = clone.Group;
                            clone2.ParentID = clone.ID.ToString();
                            if (reset)
                            {
                                clone2.ResetGroupMain(group);
                            }

                            connectionsToSave.Add(clone2);
                        });
                    }

                    // Neither the entry nor its clone may carry the placeholder tag for the clone
                    // to be saved.
                    if (entry.Tag as string != virtualFolderTag && clone.Tag as string != virtualFolderTag)
                        connectionsToSave.Add(clone);

                }
            }

            string[] GetOldGroup(Connection connection, string parent)
            {
                // Old groups are read from a Gtk tree selection; without one (no main window) the
                // entry moves from its main group.
                if (!(source is Gtk.TreeView tv))
                {
                    return new[] { connection.GroupMain };
                }
                // The filter is refreshed first so that selection paths map to the current visible
                // rows.
                var preparedModel = tv.PrepareModel();
                return tv.Selection.GetSelectedRows(out _).Where(x =>
                {
                    if (GetValue(x, preparedModel) is Connection c && c.ID == connection.ID)
                    {
                        // A selected row counts only when it holds this connection and its parent
                        // row is not already the destination folder.
                        return (GetParentValue(x, preparedModel) as StringTag)?.Value != parent;
                    }

                    // A parent whose IntTag value is 0 maps to the empty root path; otherwise the
                    // parent's StringTag value is used.
                    return false;
                }).Select(x => ((GetParentValue(x, preparedModel) as IntTag)?.Value == 0 ? string.Empty : (GetParentValue(x, preparedModel) as StringTag)?.Value)).ToArray();
            }

            object GetValue(Gtk.TreePath path, Gtk.TreeModelFilter model)
            {

                // Reads the tag column chosen by the caller, or returns null when the path no
                // longer resolves in the model.
                if (model.GetIterFromString(out var iter, path?.ToString()))
                {
                    return model.GetValue(iter, tagColumn);
                }

                return null;
            }

            object GetParentValue(Gtk.TreePath path, Gtk.TreeModelFilter model)
            {
                // Returns null for a top-level row, which has no parent.
                if (model.GetIterFromString(out var iter, path.ToString()) && model.IterParent(out var parent, iter))
                {
                    return GetValue(model.GetPath(parent), model);
                }

                return null;
            }


        }

        internal static Gtk.TreeModelFilter PrepareModel(this Gtk.TreeView tv)
        {
            // Returns null when the view's model is not a TreeModelFilter.
            var model = tv.Model as Gtk.TreeModelFilter;
            model?.Refilter();
            return model;
        }

    }
}
