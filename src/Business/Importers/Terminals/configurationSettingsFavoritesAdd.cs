/*
 * Holds one Terminals favorite as the XmlSerializer reads it from Terminals.config;
 * TerminalsImporter also fills it by hand from exported XML, and both paths hand it to
 * ConvertToConnection.
 */
namespace Daldevel.RemoteDesktopManager.Business.Importers.Terminals
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// One favorite of Terminals.config. Every setting is an attribute kept as text; tags is a
    /// comma-separated list.
    /// </summary>
    [Serializable, GeneratedCode("xsd", "2.0.50727.3038"), DebuggerStepThrough, DesignerCategory("code"), XmlType(AnonymousType=true)]
    public class configurationSettingsFavoritesAdd
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string serverName { get; set; }

        /// <summary>
        /// ToInt parses this later, and any missing or non-integer text becomes 0.
        /// </summary>
        [XmlAttribute]
        public string port { get; set; }

        /// <summary>
        /// Matched without regard to case, so "rdp" and "RDP" give the same entry type.
        /// </summary>
        [XmlAttribute]
        public string protocol { get; set; }

        [XmlAttribute]
        public string userName { get; set; }

        [XmlAttribute]
        public string domainName { get; set; }

        [XmlAttribute]
        public string url { get; set; }

        [XmlAttribute]
        public string notes { get; set; }

        /// <summary>
        /// Only the text before the first comma is used, as the group.
        /// </summary>
        [XmlAttribute]
        public string tags { get; set; }
    }
}
