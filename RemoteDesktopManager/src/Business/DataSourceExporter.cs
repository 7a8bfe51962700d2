/*
 * Wraps a list of connection data sources for XML serialization: the live bindable list is hidden
 * from XmlSerializer, and the DataSources array property is what gets written and read, copying
 * out of and into that list.
 */
using Daldevel.RemoteDesktopManager.Business.DataSources;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{

    [Serializable]
    public class DataSourceExporter
    {
        private readonly SortableBindingList<BaseConnectionDataSource> dataSourceList = new SortableBindingList<BaseConnectionDataSource>();

        [XmlIgnore]
        public SortableBindingList<BaseConnectionDataSource> DataSourceList { get { return dataSourceList; } }

        /// <summary>
        /// XmlSerializer only writes or reads array elements of the derived types listed here; a
        /// data source of an unlisted type makes serialization fail.
        /// </summary>
        [XmlArrayItem(typeof(DaldevelOnlineDriveConnectionDataSource))]
        [XmlArrayItem(typeof(DropBoxConnectionDataSource))]
        [XmlArrayItem(typeof(FtpConnectionDataSource))]
        [XmlArrayItem(typeof(GoogleDriveConnectionDataSource))]
        [XmlArrayItem(typeof(HubConnectionDataSource))]
        [XmlArrayItem(typeof(HubPersonalConnectionDataSource))]
        [XmlArrayItem(typeof(MariaDBConnectionDataSource))]
        [XmlArrayItem(typeof(MySQLConnectionDataSource))]
        [XmlArrayItem(typeof(RDMOConnectionDataSource))]
        [XmlArrayItem(typeof(RDMSConnectionDataSource))]
        [XmlArrayItem(typeof(S3ConnectionDataSource))]
        [XmlArrayItem(typeof(SFTPConnectionDataSource))]
        [XmlArrayItem(typeof(SQLiteConnectionDataSource))]
        [XmlArrayItem(typeof(SQLServerConnectionDataSource))]
        [XmlArrayItem(typeof(WaykConnectionDataSource))]
        [XmlArrayItem(typeof(WebConnectionDataSource))]
        [XmlArrayItem(typeof(WebDavConnectionDataSource))]
        [XmlArrayItem(typeof(XmlConnectionDataSource))]
        public BaseConnectionDataSource[] DataSources
        {
            get
            {
                // The getter copies into a new array, so edits to the returned array do not reach
                // the list.
                List<BaseConnectionDataSource> list = new List<BaseConnectionDataSource>(DataSourceList);
                return list.ToArray();
            }
            set
            {
                // The setter replaces the contents rather than the list object, which stays the
                // same readonly instance.
                DataSourceList.Clear();
                foreach (var item in value)
                {
                    DataSourceList.Add(item);
                }
            }
        }

    }
}
