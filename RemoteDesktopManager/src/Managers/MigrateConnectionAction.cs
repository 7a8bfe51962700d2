using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// One step of the data migration (step i brings data to version i). A step changes the
    /// entries that need it and saves each one it changed; this base step changes nothing.
    /// </summary>
    public class MigrateConnectionAction
    {
        /// <summary>
        /// Runs the step over the entries and saves each changed one; true when any changed.
        /// </summary>
        public virtual bool Migrate(ConnectionEngine engine, Connection[] connections)
        {
            if (connections == null)
            {
                return false;
            }

            bool hasChanged = false;

            foreach (Connection connection in connections)
            {
                if (connection != null && Migrate(engine, connection))
                {
                    hasChanged = true;

                    if (engine?.DataSource != null)
                    {
                        ConnectionManager.SaveConnection(engine.DataSource, connection, null, engine.DataSourceDestination, true);
                    }
                }
            }

            return hasChanged;
        }

        /// <summary>
        /// Changes one entry in memory; the caller saves it.
        /// </summary>
        public virtual bool Migrate(ConnectionEngine engine, Connection connection)
        {
            return Migrate(connection);
        }

        public virtual bool Migrate(Connection connection)
        {
            return false;
        }

        /// <summary>
        /// Repairs the user's own default credentials entry; true when it changed.
        /// </summary>
        public virtual bool MigrateMyPersonalCredentials(Connection connection)
        {
            return false;
        }
    }
}
