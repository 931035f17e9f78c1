/*
 * Holds a bindable list of connection data sources and exposes it to XML serialization as an
 * array, so a whole set of data sources can be written out and read back as one object.
 * DataSourceList is the only store, and the DataSources array property just copies into and out of
 * it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Business
{
    [Serializable()]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class DataSourceExporter
    {
        readonly SortableBindingList<BaseConnectionDataSource> dataSourceList = new SortableBindingList<BaseConnectionDataSource>();

        [XmlIgnore]
        public SortableBindingList<BaseConnectionDataSource> DataSourceList
        {
            get { return this.dataSourceList; }
        }

        /// <summary>
        /// The serializer picks the element used for each array entry from the entry's runtime type
        /// among these listed subclasses.
        /// </summary>
        [XmlArrayItem(typeof(WebConnectionDataSource))]
        [XmlArrayItem(typeof(AddOnConnectionDataSource))]
        [XmlArrayItem(typeof(SQLServerConnectionDataSource))]
        [XmlArrayItem(typeof(SQLiteConnectionDataSource))]
        [XmlArrayItem(typeof(DropBoxConnectionDataSource))]
        [XmlArrayItem(typeof(AccessConnectionDataSource))]
        [XmlArrayItem(typeof(DaldevelOnlineDriveConnectionDataSource))]
        [XmlArrayItem(typeof(MySQLConnectionDataSource))]
        [XmlArrayItem(typeof(XmlConnectionDataSource))]
        [XmlArrayItem(typeof(RDMOConnectionDataSource))]
        [XmlArrayItem(typeof(RDMSConnectionDataSource))]
        [XmlArrayItem(typeof(S3ConnectionDataSource))]
        [XmlArrayItem(typeof(FtpConnectionDataSource))]
        public BaseConnectionDataSource[] DataSources
        {
            get
            {
                // Each read builds a new array, so changing the returned array does not change
                // DataSourceList.
                List<BaseConnectionDataSource> list = new List<BaseConnectionDataSource>(this.DataSourceList);
                return list.ToArray();
            }
            set
            {
                // The setter replaces the contents rather than the list object, because the field
                // is readonly and bound consumers keep the same instance.
                this.DataSourceList.Clear();
                foreach (BaseConnectionDataSource dataSource in value)
                {
                    this.DataSourceList.Add(dataSource);
                }
            }
        }

    }
}
