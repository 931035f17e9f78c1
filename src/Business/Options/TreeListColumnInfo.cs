/*
 * Holds one tree-list column's saved layout (its name, display position and width) as XML
 * attributes, so that a column setup can be written out and read back with XmlSerializer.
 */
using System;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Properties;


namespace Daldevel.RemoteDesktopManager.Business.Options
{
    [Serializable]
    [XmlSerializerAssemblyAttribute("RemoteDesktopManager.Core.XmlSerializers")]
    public class TreeListColumnInfo
    {
        /// <summary>
        /// The defaults set here match the DefaultValue attributes below. XmlSerializer leaves out
        /// values equal to those defaults, and on load a missing attribute keeps the value set
        /// here.
        /// </summary>
        public TreeListColumnInfo()
        {
            Width = 100;
            VisibleIndex = -1;
        }
        public TreeListColumnInfo(string name, int visibleIndex, int width)
        {
            Name = name;
            VisibleIndex = visibleIndex;
            Width = width;
        }
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(-1)]
        public int VisibleIndex { get; set; }

        [System.ComponentModel.DefaultValue(100)]
        [XmlAttribute]
        public int Width { get; set; }
    }
}
