/*
 * Keeps a static list of data source instances, one per supported kind of data source, filled by
 * the static constructor and open to further entries through RegisterDataSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class DataSourceTypeManager
    {
        /// <summary>
        /// Holds instances rather than types; FindType reads a type from each of them.
        /// </summary>
        private static readonly List<BaseConnectionDataSource> dataSourceTypes;

        static DataSourceTypeManager()
        {
            dataSourceTypes = new List<BaseConnectionDataSource>();

            dataSourceTypes.Clear();

            RegisterDataSource(new SQLServerConnectionDataSource());
            // A second SQL Server instance, built with the true flag, is registered as well, so
            // two entries share the same type.
            RegisterDataSource(new SQLServerConnectionDataSource(true));
            RegisterDataSource(new SQLiteConnectionDataSource());
            RegisterDataSource(new XmlConnectionDataSource());
            RegisterDataSource(new RDMOConnectionDataSource());
            RegisterDataSource(new RDMSConnectionDataSource());
            RegisterDataSource(new DropBoxConnectionDataSource());
            RegisterDataSource(new MySQLConnectionDataSource());
            RegisterDataSource(new MariaDBConnectionDataSource());
            RegisterDataSource(new DaldevelOnlineDriveConnectionDataSource());
            RegisterDataSource(new GoogleDriveConnectionDataSource());
            RegisterDataSource(new HubPersonalConnectionDataSource());
            RegisterDataSource(new HubConnectionDataSource());
        }

        /// <summary>
        /// Returns a new array on each call; the data source objects in it are shared.
        /// </summary>
        public static BaseConnectionDataSource[] DataSourceTypes => dataSourceTypes.ToArray();

        /// <summary>
        /// Returns the runtime type of the first registered instance whose simple class name equals
        /// the name, compared case-sensitively, or null when none matches.
        /// </summary>
        public static Type FindType(string name)
        {
            foreach (var dataSourceType in DataSourceTypes)
            {
                var type = dataSourceType.GetType();
                if (type.Name == name)
                {
                    return type;
                }
            }

            return null;
        }

        /// <summary>
        /// Appends without checking for duplicates; a later entry of an existing type is never
        /// returned by FindType.
        /// </summary>
        public static void RegisterDataSource(BaseConnectionDataSource dataSource)
        {
            dataSourceTypes.Add(dataSource);
        }

        public static void SetDefaultSettings(BaseConnectionDataSource connectionDataSource)
        {
            connectionDataSource.SetDefaultSettings();
        }
    }
}
