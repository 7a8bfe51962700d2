/*
 * Brings stored connection data up to date by running an ordered list of migration actions. A
 * whole data source goes through MigrateDataSource. It checks permissions and data-source state,
 * may run a sub-connection migration, then runs every action above the root's stored DataVersion
 * inside a progress window, saving the new version after each step. Single entries go through
 * MigrateConnection, which runs all actions on the entry and its direct children and saves only
 * when something changed. The static action list, filled once by the static constructor, fixes
 * which action each data version number refers to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.DataSources.Managers;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers.Migrate;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers;

public static class MigrationConnectionManager
{
    /// <summary>
    /// Position in this list is the version contract: a root with DataVersion N has had the first N
    /// actions applied. New actions must therefore be appended, because inserting or reordering
    /// would make stored versions skip or repeat steps.
    /// </summary>
    private static readonly List<MigrateConnectionAction> actions = new List<MigrateConnectionAction>();

    public static MigrateConnectionAction[] Actions => actions.ToArray();

    /// <summary>
    /// Runs actions[dataVersion] through the last action in order. For example, with DataVersion 7
    /// and ten actions, index takes 8, 9 and 10, running actions[7], [8] and [9] and logging
    /// versions "1.8" to "1.10".
    /// </summary>
    private static bool ShowMigrationProgressDialog(ConnectionEngine engine, int dataVersion)
    {
        BaseConnectionDataSource dataSource = engine.DataSource;
        Connection root = engine.RootConnection;
        Connection[] connections = engine.Connections;
        var hasChanged = false;

        UIService.ShowWaitProgress(string.Format(MsgResources.MigratingDataContentToVersionX, 1), actions.Count,
            delegate(IWaitProgressWindow progressWindow)
            {
                try
                {
                    for (int index = dataVersion + 1; index <= actions.Count; index++)
                    {
                        if (progressWindow != null)
                            progressWindow.SetProgress(index);
                        var version = "1." + index;
                        LogManager.LogDebug(string.Format(MsgResources.MigratingDataContentToVersionX, version));
                        // Each step gets its own batch, and the finally closes it even when
                        // Migrate throws, before the exception reaches the catch blocks below.
                        dataSource.BeginBatch();
                        try
                        {
                            // Migrate sits left of || so every step runs even after an earlier one
                            // reported a change.
                            hasChanged = actions[index - 1].Migrate(engine, connections) || hasChanged;
                            if (root != null)
                            {
                                // The version is saved right after its step, so a later failure
                                // leaves the root at the last completed step; without a root no
                                // progress is recorded.
                                root.Root.DataVersion = index;
                                dataSource.Engine.SaveRoot(root);
                                LogManager.LogDebug("Migrating data - saving root");
                            }
                        }
                        finally
                        {
                            dataSource.EndBatch();
                        }
                    }
                }
                catch (UnauthorizedAccessException ex1)
                {
                    LogManager.LogDebug(ex1, suppressException: true);
                    // An access or I/O failure stops the remaining steps and reports no change,
                    // even if earlier steps changed data.
                    hasChanged = false;
                }
                catch (System.IO.IOException ex2)
                {
                    LogManager.LogDebug(ex2, suppressException: true);
                    hasChanged = false;
                }
            });

        return hasChanged;
    }

    static MigrationConnectionManager()
    {
        actions.Add(new MigrateConnectionAction());                      // index 0
        actions.Add(new MigrateLegacyConnectionAction());                // index 1
        actions.Add(new MigrateRtfSecureNoteAction());                   // index 2
        actions.Add(new MigrateWalletAction());                          // index 3
        actions.Add(new MigrateAlarmAndCustomAction());                  // index 4
        actions.Add(new MigrateIntegratedSessionAddOnsAction());         // index 5
        actions.Add(new MigrateIntegratedOfficeDocumentAddOnsAction());  // index 6
        actions.Add(new MigrateEntryOTPSettingsAction());                // index 7
        actions.Add(new MigrateSecretServerSOAPAction());                // index 8
        actions.Add(new MigrateConnectionLogModesAction());              // index 9
    }

    public static void MigrateConnection(ConnectionEngine engine, Connection connection)
    {
        if (connection == null)
            return;

        // MRU tracking is off for the whole call, and the finally turns it back on for every exit
        // path, including the early return for non-administrators.
        MRUConnectionManager.Disabled = true;

        try
        {
            if (!SecurityManager.IsAdministrator)
                return;

            bool hasChanged = DoMigrate(engine, connection);

            // Only direct children are visited; each gets the full action list plus the group
            // reset, with the calls left of || so they always run.
            connection.Children.ForEach(child =>
            {
                hasChanged = DoMigrate(engine, child) || hasChanged;
                hasChanged = DoMigrateChild(child) || hasChanged;
            });

            if (hasChanged)
            {
                // Only the parent connection is saved, once, and only when an engine with a data
                // source is available.
                if (engine?.DataSource != null)
                    ConnectionManager.SaveConnection(engine.DataSource, connection, null, engine.DataSourceDestination, true);
            }

        }
        finally
        {
            MRUConnectionManager.Disabled = false;
        }
    }

    /// <summary>
    /// Migrates the data source content to the latest data version if required
    /// </summary>
    /// <returns> True if the data source changed</returns>
    public static bool MigrateDataSource(ConnectionEngine engine)
    {
        BaseConnectionDataSource dataSource = engine.DataSource;
        Connection root = engine.RootConnection;

        if (!SecurityManager.IsAdministrator && !dataSource.PrivateVaultMode)
            return false;

        if (!ConnectionManager.IsReady || OfflineManager.IsOffline || dataSource.IsReadOnly || !dataSource.CanMigrateDataSource() ||
            RepositoryManager.IsNoneRepositoryCurrent || RegistrationManager.IsLimitedMode)
            return false;

        var hasChanged = false;
        // Runs before the root and version checks, so it can report a change even when version
        // migration is skipped; shared templates are included only outside private vault mode.
        if (engine.DataSource.SupportSubConnectionMigration && ForceMigrate(engine, new MigrateSubConnectionsAction(), !dataSource.PrivateVaultMode))
        {
            hasChanged = true;
            LogManager.LogDebug("Migrated sub connections");
        }

        if (root == null)
        {
            if (dataSource.PrivateVaultMode && dataSource.IsPrivateVaultMigrationSupported)
            {
                root = Connection.CreateRoot(engine.RepositoryID.ToGuid());
                // In PrivateVaultMode, set the root as private
                root.RepositoryID = engine.RepositoryID;
                root.IsPrivate = true;
                engine.SaveRoot(root);
            }
            else
            {
                LogManager.LogDebug("Migrating data - root is null");
                return false;
            }
        }

        int dataVersion = root.Root.DataVersion;

        // A version at or above the action count means every step is done; the result still
        // reflects the sub-connection step.
        if (dataVersion >= actions.Count)
        {
            LogManager.LogDebug("Migrating data - up to date");
            return hasChanged;
        }

        using (DebugStopwatchManager.Create("MigrateDataSource: version 1." + dataVersion, true,
                   ProfilerLevel.DataLoad))
            return ShowMigrationProgressDialog(engine, dataVersion) || hasChanged;
    }

    /// <summary>
    /// Try to repair my personnal credentials space from a personnal credential entry for a shared connection
    /// </summary>
    public static bool MigrateMyPersonnalCredentials(Connection connection)
    {
        if (connection == null)
            return false;

        var hasChanged = false;

        // Every action is consulted with no early exit; the result is true if any one of them
        // changed the entry.
        foreach (MigrateConnectionAction action in actions)
        {
            if (action.MigrateMyPersonalCredentials(connection))
                hasChanged = true;
        }

        return hasChanged;
    }

    private static bool DoMigrate(ConnectionEngine engine, Connection connection)
    {
        bool hasChanged = false;
        foreach (MigrateConnectionAction action in actions)
        {
            if (action.Migrate(engine, connection))
                hasChanged = true;
        }

        return hasChanged;
    }

    private static bool DoMigrateChild(Connection child)
    {
        // A null Group also differs from string.Empty, so it is set to empty and counted as a
        // change.
        if (child != null && child.Group != string.Empty)
        {
            child.Group = string.Empty;
            return true;
        }

        return false;
    }

    // This methods should NOT be used to migrate a whole data source, call MigrateDataSource instead
    private static bool ForceMigrate(ConnectionEngine engine, MigrateConnectionAction migrate, bool includeTemplates)
    {
        if (migrate == null)
            return false;

        // Migrates the engine's connections and, when requested, the shared templates; the
        // template call sits left of || so both sets are processed.
        var hasChanged = migrate.Migrate(engine, engine?.Connections);

        if (includeTemplates)
            hasChanged = migrate.Migrate(engine, TemplateManager.SharedTemplates.ToArray()) || hasChanged;

        return hasChanged;
    }
}
