/*
 * Adapts a session data source supplied by an add-on, found by AddOnID, to the
 * BaseConnectionDataSource contract. The add-on and the ISessionDataSource it creates from this
 * data source's ID and Properties string are both resolved lazily and cached. Connections cross
 * the boundary as strings: they are serialized with SerializationManager on save and deserialized
 * on load. When the add-on cannot be found, members fall back to defaults such as the generic
 * ribbon images, "?", false, null or an empty array instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Forms;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    [Serializable]
    [XmlSerializerAssembly( "RemoteDesktopManager.Core.XmlSerializers" )]
    public class AddOnConnectionDataSource : BaseConnectionDataSource
    {
        /// <summary>
        /// Cached add-on and data source. sessionDataSource is discarded whenever Properties is
        /// set, so the next access rebuilds it with the new properties.
        /// </summary>
        private ISessionDataSourceAddOn addOn;
        private string properties;
        private ISessionDataSource sessionDataSource;
        public AddOnConnectionDataSource()
        {
            IsAddOn = true;
        }

        /// <summary>
        /// Not serialized; the constructor sets it to true.
        /// </summary>
        [XmlIgnore]
        public bool IsAddOn { get; set; }

        public Guid AddOnID { get; set; }

        public override DataSourceCategory Category
        {
            get
            {
                return DataSourceCategory.Enterprise;
            }
        }

        public override DataSourceType DataSourceType
        {
            get
            {
                return DataSourceType.AddOn;
            }
        }

        public override Image ImageLarge
        {
            get
            {
                if (AddOn == null)
                    return Resources.RibbonDataSourcesLarge;

                return AddOn.LargeImage;
            }
        }

        public override Image ImageSmall
        {
            get
            {
                if (AddOn == null)
                    return Resources.RibbonDataSourcesSmall;

                return AddOn.SmallImage;
            }
        }

        /// <summary>
        /// The getter reports the add-on data source's flag, or false when there is none. The
        /// setter only writes the base value, which this getter does not read.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                if (DataSource == null)
                    return false;

                return DataSource.IsReadOnly;
            }
            set
            {
                base.IsReadOnly = value;
            }
        }

        public override bool IsUpgradeRequired
        {
            get
            {
                return false;
            }
        }

        public string Properties
        {
            get
            {
                return properties;
            }
            // Clearing the cached data source forces DataSource to call CreateDataSource again
            // with the new properties string.
            set
            {
                sessionDataSource = null;
                properties = value;
            }
        }

        public override string SubTypeValue
        {
            get
            {
                return AddOnID.ToString();
            }
        }

        public override string TypeName
        {
            get
            {
                if (AddOn == null)
                    return "?";

                return AddOn.Name;
            }
        }

        /// <summary>
        /// Always reports 0. Values are discarded on set, and the property is excluded from XML.
        /// </summary>
        [XmlIgnore]
        public override int Version
        {
            get
            {
                return 0;
            }
            set
            {
                //Do not save
            }
        }

        /// <summary>
        /// While FindAddOn returns null, the lookup is repeated on every access. Once found, the
        /// add-on is cached for the lifetime of this object.
        /// </summary>
        private ISessionDataSourceAddOn AddOn
        {
            get
            {
                if (addOn == null)
                    addOn = DataSourceTypeManager.FindAddOn(AddOnID);

                return addOn;
            }
        }

        /// <summary>
        /// Returns null when the add-on is missing. Otherwise it creates the data source once from
        /// this object's ID and the raw properties string.
        /// </summary>
        private ISessionDataSource DataSource
        {
            get
            {
                if (AddOn == null)
                    return null;

                if (sessionDataSource == null)
                    sessionDataSource = AddOn.CreateDataSource(ID, properties);

                return sessionDataSource;
            }
        }

        /// <summary>
        /// Copies Properties and AddOnID from this object into the given data source when it is
        /// also an add-on data source. Setting Properties there clears the target's cached data
        /// source.
        /// </summary>
        public override void Assign( BaseConnectionDataSource dataSource )
        {
            base.Assign( dataSource );

            var cds = dataSource as AddOnConnectionDataSource;

            if (cds == null)
                return;

            cds.Properties = this.Properties;
            cds.AddOnID = this.AddOnID;
        }

        public override FreBaseDataSource CreateFrame()
        {
            if (AddOn == null)
                return null;

            return new FreAddOnDataSource( AddOn );
        }

        public override bool DeleteConnection( Connection connection )
        {
            if (DataSource == null || connection == null)
                return false;

            return DataSource.DeleteConnection( connection.ID );
        }

        /// <summary>
        /// Each string from the add-on is deserialized as a Connection. Strings that do not load as
        /// a Connection are skipped.
        /// </summary>
        public override Connection[] GetConnections()
        {
            if (DataSource == null)
                return new Connection[0];

            string[] connections = DataSource.GetConnections();
            List<Connection> returns = new List<Connection>();

            foreach (string connection in connections)
            {
                Connection item = SerializationManager.LoadObjectFromString( connection, typeof( Connection ) ) as Connection;
                if (item != null)
                    returns.Add( item );
            }

            return returns.ToArray();
        }

        /// <summary>
        /// Returns null when there is nothing to save or nowhere to save it. Otherwise it returns
        /// the add-on's result for the serialized connection.
        /// </summary>
        public override bool? SaveConnection( Connection connection )
        {
            if (connection == null || DataSource == null)
                return null;

            string serializedConnection = SerializationManager.SaveObjectToString( connection );
            return DataSource.SaveConnection( connection.ID, serializedConnection );
        }

        public override bool Upgrade( bool silent )
        {
            return true;
        }
    }
}
