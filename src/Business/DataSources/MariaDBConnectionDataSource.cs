/*
 * Registers MariaDB as a data source type that reuses all of the MySQL data source behavior,
 * changing only the reported type, its images and its display name.
 */
using System;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// XmlSerializerAssembly tells XmlSerializer to load a pre-generated serializer assembly for
    /// this type instead of generating one at run time.
    /// </summary>
    [Serializable]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class MariaDBConnectionDataSource : MySQLConnectionDataSource
    {
        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.MariaDB; }
        }

        public override System.Drawing.Image ImageLarge
        {
            get { return Resources.DataSourceMariaDBLarge; }
        }
        public override System.Drawing.Image ImageSmall
        {
            get { return Resources.DataSourceMariaDBSmall; }
        }
        public override string TypeName
        {
            get { return "MariaDB"; }
        }
    }
}
