/*
 * Holds the data sources and the device key kept in the encrypted option file. The data sources
 * live in one readonly SortableBindingList. DataSourceList hands out that list for binding and is
 * not serialized, while DataSources copies it to an array for XML and replaces its contents when
 * the file is read back. InitializeOptionsSensitive adds a default local XML data source when the
 * list is empty.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    /// <summary>
    /// The options kept in the encrypted file: the data sources and the device key.
    /// </summary>
    [Serializable]
    public class OptionSensitive
    {
        private readonly SortableBindingList<BaseConnectionDataSource> dataSourceList = new SortableBindingList<BaseConnectionDataSource>();

        public string ConnectionLocalOverrides { get; set; }

        [XmlIgnore]
        public SortableBindingList<BaseConnectionDataSource> DataSourceList => dataSourceList;

        /// <summary>
        /// XmlSerializer can only write and read an element of this base-typed array if its
        /// concrete type appears in this list. A data source of any other type makes serialization
        /// throw.
        /// </summary>
        [XmlArrayItem(typeof(DaldevelOnlineDriveConnectionDataSource))]
        [XmlArrayItem(typeof(DropBoxConnectionDataSource))]
        [XmlArrayItem(typeof(FtpConnectionDataSource))]
        [XmlArrayItem(typeof(GoogleDriveConnectionDataSource))]
        [XmlArrayItem(typeof(MariaDBConnectionDataSource))]
        [XmlArrayItem(typeof(MySQLConnectionDataSource))]
        [XmlArrayItem(typeof(RDMOConnectionDataSource))]
        [XmlArrayItem(typeof(RDMSConnectionDataSource))]
        [XmlArrayItem(typeof(S3ConnectionDataSource))]
        [XmlArrayItem(typeof(SFTPConnectionDataSource))]
        [XmlArrayItem(typeof(SQLServerConnectionDataSource))]
        [XmlArrayItem(typeof(SQLiteConnectionDataSource))]
        [XmlArrayItem(typeof(WebConnectionDataSource))]
        [XmlArrayItem(typeof(WebDavConnectionDataSource))]
        [XmlArrayItem(typeof(XmlConnectionDataSource))]
        public BaseConnectionDataSource[] DataSources
        {
            // Returns a new array on each call, so changing the array does not change the list.
            get => dataSourceList.ToArray();
            set
            {
                // Clears and refills the same list instance, so bindings to DataSourceList keep
                // working. A null value gives an empty list.
                dataSourceList.Clear();
                if (value != null)
                    dataSourceList.AddRange(value);
            }
        }

        public LucidDeviceKey DeviceKey { get; set; }

        [XmlIgnore]
        public bool IsLoaded { get; set; }

        /// <summary>The application version the data sources were last migrated to.</summary>
        public string OptionMigrationVersion { get; set; }

        /// <summary>Gives a user without any data source the default local one.</summary>
        public void InitializeOptionsSensitive()
        {
            // Runs only on an empty list; a single existing data source of any kind leaves the
            // list untouched.
            if (dataSourceList.Count > 0)
                return;

            dataSourceList.Add(new XmlConnectionDataSource { Name = "Local Data Source", IsDefault = true });
        }
    }
}
