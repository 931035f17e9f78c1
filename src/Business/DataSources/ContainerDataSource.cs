/*
 * Wraps another data source that is stored as a serialized string (Content) together with its type
 * name. EmbeddedDataSource deserializes Content on first access, using the type found by
 * DataSourceTypeManager, and caches the instance. Once an instance exists, Content and
 * DataSourceTypeName are computed from it, so saving the container captures the instance's current
 * state rather than the original text. Nearly every member delegates to the embedded data source.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    [Serializable]
    [XmlSerializerAssembly( "RemoteDesktopManager.Core.XmlSerializers" )]
    public class ContainerDataSource : BaseConnectionDataSource
    {
        private string content;
        private string dataSourceTypeName;
        private BaseConnectionDataSource embeddedDataSource;
        public ContainerDataSource()
        {
            Name = "Container";
        }

        /// <summary>
        /// Returns a fresh serialization of the live instance when one exists, and otherwise the
        /// stored text.
        /// </summary>
        public string Content
        {
            get
            {
                if ( embeddedDataSource != null )
                    return SerializationManager.SaveObjectToString( embeddedDataSource );

                return content;
            }
            set
            {
                content = value;
            }
        }

        /// <summary>
        /// This getter and the other delegating members without a null check require that
        /// EmbeddedDataSource resolves to an instance.
        /// </summary>
        public override DataSourceCategory Category
        {
            get
            {
                return EmbeddedDataSource.Category;
            }
        }

        public override DataSourceType DataSourceType
        {
            get
            {
                return EmbeddedDataSource.DataSourceType;
            }
        }

        public string DataSourceTypeName
        {
            get
            {
                if ( embeddedDataSource != null )
                    return embeddedDataSource.GetType().Name;

                return dataSourceTypeName;
            }
            set
            {
                dataSourceTypeName = value;
            }
        }

        /// <summary>
        /// Returns null when there is no type name. Otherwise it deserializes Content once into the
        /// type named by DataSourceTypeName. Assigning an instance makes Content and
        /// DataSourceTypeName follow that instance.
        /// </summary>
        [XmlIgnore]
        public BaseConnectionDataSource EmbeddedDataSource
        {
            get
            {
                if ( string.IsNullOrEmpty( DataSourceTypeName ) )
                    return null;

                if ( embeddedDataSource == null )
                    embeddedDataSource = SerializationManager.LoadObjectFromString( Content, DataSourceTypeManager.FindType( DataSourceTypeName ), true ) as BaseConnectionDataSource;

                return embeddedDataSource;
            }
            set
            {
                embeddedDataSource = value;
            }
        }

        public override Image ImageLarge
        {
            get
            {
                if ( EmbeddedDataSource == null )
                    return null;

                return EmbeddedDataSource.ImageLarge;
            }
        }

        public override Image ImageSmall
        {
            get
            {
                if ( EmbeddedDataSource == null )
                    return null;

                return EmbeddedDataSource.ImageSmall;
            }
        }

        /// <summary>
        /// Always true for a container.
        /// </summary>
        public override bool IsInternal
        {
            get
            {
                return true;
            }
        }

        public override bool IsUpgradeRequired
        {
            get
            {
                return EmbeddedDataSource.IsUpgradeRequired;
            }
        }

        public override string TypeName
        {
            get
            {
                return EmbeddedDataSource.TypeName;
            }
        }

        /// <summary>
        /// Passes through to the embedded data source. It is excluded from the container's own XML,
        /// but it travels inside the serialized Content.
        /// </summary>
        [XmlIgnore]
        public override int Version
        {
            get
            {
                return EmbeddedDataSource.Version;
            }
            set
            {
                EmbeddedDataSource.Version = value;
            }
        }

        /// <summary>
        /// Copies the type name and content from this container into the target. If the target
        /// already holds a materialized embedded instance, its getters keep reporting that instance
        /// instead of the copied values.
        /// </summary>
        public override void Assign( BaseConnectionDataSource dataSource )
        {
            base.Assign( dataSource );

            var cds = dataSource as ContainerDataSource;

            if ( cds == null )
                return;

            cds.DataSourceTypeName = this.DataSourceTypeName;
            cds.Content = this.Content;
        }

        public override FreBaseDataSource CreateFrame()
        {
            if ( EmbeddedDataSource == null )
                return null;

            return EmbeddedDataSource.CreateFrame();
        }

        public override bool DeleteConnection( Connection connection )
        {
            return EmbeddedDataSource.DeleteConnection( connection );
        }

        public override Connection[] GetConnections()
        {
            return EmbeddedDataSource.GetConnections();
        }

        public override bool? SaveConnection( Connection connection )
        {
            return EmbeddedDataSource.SaveConnection( connection );
        }

        public override bool Upgrade( bool silent )
        {
            return EmbeddedDataSource.Upgrade( silent );
        }
    }
}
