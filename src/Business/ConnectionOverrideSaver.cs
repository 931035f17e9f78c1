/*
 * Converts a list of BaseConnectionOverride objects of any runtime type into a flat
 * XML-serializable form and back. Each override is wrapped in an OverrideData that records its
 * runtime type name and its own serialized text. XmlSerializer writes and reads these wrappers
 * through the Overrides array. After loading, Fill rebuilds live override objects by resolving
 * each stored type name and deserializing the stored text, rewriting older type names to
 * BaseConnectionOverride on the way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    [Serializable]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class ConnectionOverrideSaver
    {
        #region Class OverrideData

        /// <summary>
        /// Pairs a type name with serialized text, so an override of any concrete class can be
        /// stored as two plain string elements.
        /// </summary>
        public class OverrideData
        {
            #region Constructor

            /// <summary>
            /// XmlSerializer needs this parameterless constructor. The preset type name equals the
            /// DefaultValue below, so an entry of the base type writes no type element.
            /// </summary>
            public OverrideData()
            {
                this.ConnectionOverrideType = "Daldevel.RemoteDesktopManager.Business.BaseConnectionOverride";
            }

            /// <summary>
            /// Records the runtime type's full name, not the declared one, so ToConnectionOverride
            /// can later deserialize the concrete class. A null argument throws at GetType.
            /// </summary>
            public OverrideData(BaseConnectionOverride connectionOverride)
            {
                this.ConnectionOverrideType = connectionOverride.GetType().FullName;
                this.Content = SerializationManager.SaveObjectToString(connectionOverride);
            }

            #endregion
            #region Properties

            [DefaultValue("Daldevel.RemoteDesktopManager.Business.BaseConnectionOverride")]
            public string ConnectionOverrideType { get; set; }

            [DefaultValue("")]
            public string Content { get; set; }

            #endregion
            #region Methods

            /// <summary>
            /// Rewrites the stored type name and content in place before resolving, so
            /// CredentialConnectionOverride and RDPConnectionOverride both load as
            /// BaseConnectionOverride. A later save writes the rewritten names.
            /// </summary>
            public BaseConnectionOverride ToConnectionOverride()
            {
                // A missing type name falls back to the base class name, so the Replace calls
                // below never run on null.
                if (this.ConnectionOverrideType == null)
                {
                    this.ConnectionOverrideType = typeof(BaseConnectionOverride).FullName;
                }
                this.ConnectionOverrideType = this.ConnectionOverrideType.Replace("CredentialConnectionOverride", "BaseConnectionOverride");
                this.ConnectionOverrideType = this.ConnectionOverrideType.Replace("RDPConnectionOverride", "BaseConnectionOverride");
                this.Content = this.Content.Replace("CredentialConnectionOverride", "BaseConnectionOverride");
                this.Content = this.Content.Replace("RDPConnectionOverride", "BaseConnectionOverride");

                // Given a name without an assembly qualifier, Type.GetType searches only the
                // calling assembly and the core library, and it returns null when nothing matches.
                Type uType = Type.GetType(this.ConnectionOverrideType);
                if (uType == null)
                {
                    // Example: "Daldevel.RemoteDesktopManager.RDPConnectionOverride", already
                    // rewritten to "Daldevel.RemoteDesktopManager.BaseConnectionOverride", is
                    // retried as "Daldevel.RemoteDesktopManager.Business.BaseConnectionOverride".
                    uType = Type.GetType(this.ConnectionOverrideType.Replace("Daldevel.RemoteDesktopManager.", "Daldevel.RemoteDesktopManager.Business."));
                }

                // The as cast yields null when the loaded object is not a BaseConnectionOverride,
                // and that null is returned as is.
                BaseConnectionOverride connectionOverride = SerializationManager.LoadObjectFromString(this.Content, uType, true, null) as BaseConnectionOverride;

                return connectionOverride;
            }

            #endregion
        }

        #endregion
        #region Constructor

        public ConnectionOverrideSaver()
        {
        }

        /// <summary>
        /// A null or empty list leaves the saver empty. Otherwise each override becomes one
        /// OverrideData, in list order.
        /// </summary>
        public ConnectionOverrideSaver(List<BaseConnectionOverride> connectionOverrideList)
        {
            if (connectionOverrideList == null || connectionOverrideList.Count == 0)
            {
                return;
            }

            foreach (BaseConnectionOverride connectionOverride in connectionOverrideList)
            {
                var data = new OverrideData(connectionOverride);
                this.overrideDataList.Add(data);
            }
        }

        #endregion
        #region Fields

        /// <summary>
        /// The single list behind both OverrideDataList and Overrides. It is readonly, so it is
        /// emptied and refilled rather than replaced.
        /// </summary>
        private readonly List<OverrideData> overrideDataList = new List<OverrideData>();

        #endregion
        #region Properties

        /// <summary>
        /// XmlIgnore keeps the live list out of the XML; Overrides carries the same entries
        /// instead.
        /// </summary>
        [XmlIgnore]
        public List<OverrideData> OverrideDataList
        {
            get
            {
                return this.overrideDataList;
            }
        }

        /// <summary>
        /// The getter returns a new array, so reassigning its slots does not touch the list. The
        /// setter clears first, so an assignment replaces the entries rather than appending to
        /// them.
        /// </summary>
        public OverrideData[] Overrides
        {
            get
            {
                return this.overrideDataList.ToArray();
            }
            set
            {
                this.overrideDataList.Clear();
                // When ArrayUtils.IsNullOrEmpty reports no entries, the list stays empty after the
                // Clear above.
                if (!ArrayUtils.IsNullOrEmpty(value))
                {
                    this.overrideDataList.AddRange(value);
                }
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Replaces the contents of the caller's list with one rebuilt override per stored entry,
        /// in stored order; a null list is ignored. Because ToConnectionOverride rewrites entries
        /// in place, Fill also updates the stored names.
        /// </summary>
        public void Fill(List<BaseConnectionOverride> connectionOverrideList)
        {
            if (connectionOverrideList == null)
            {
                return;
            }

            connectionOverrideList.Clear();

            foreach (OverrideData data in this.overrideDataList)
            {
                connectionOverrideList.Add(data.ToConnectionOverride());
            }
        }

        #endregion
    }
}
