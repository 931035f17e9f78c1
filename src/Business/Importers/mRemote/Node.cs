/*
 * Node maps one Node element of an mRemote connection file. Nested Node elements are read into
 * Node1, so containers and connections form a tree built from this one type. Every attribute is
 * read as a string, and one that is absent stays null, so parsing and defaults are left to whoever
 * reads the tree.
 */
namespace Daldevel.RemoteDesktopManager.Business.Importers.mRemote
{
    using System.Xml.Serialization;

    /// <summary>
    /// A Node element of an mRemote connection file: a connection, or a container (folder) of
    /// nodes. Every setting is kept as the text of its attribute.
    /// </summary>
    public class Node
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Type { get; set; }

        [XmlAttribute]
        public string Descr { get; set; }

        [XmlAttribute]
        public string Username { get; set; }

        [XmlAttribute]
        public string Domain { get; set; }

        /// <summary>
        /// The text is kept exactly as it appears in the file; nothing here decodes it.
        /// </summary>
        [XmlAttribute]
        public string Password { get; set; }

        [XmlAttribute]
        public string Hostname { get; set; }

        [XmlAttribute]
        public string Protocol { get; set; }

        [XmlAttribute]
        public string PuttySession { get; set; }

        /// <summary>
        /// Kept as text; a missing or non-numeric value is not checked here.
        /// </summary>
        [XmlAttribute]
        public string Port { get; set; }

        [XmlAttribute]
        public string ConnectToConsole { get; set; }

        [XmlAttribute]
        public string RedirectDiskDrives { get; set; }

        [XmlAttribute]
        public string RedirectKeys { get; set; }

        [XmlAttribute]
        public string RedirectPorts { get; set; }

        [XmlAttribute]
        public string RedirectPrinters { get; set; }

        [XmlAttribute]
        public string RedirectSmartCards { get; set; }

        [XmlAttribute]
        public string RedirectSound { get; set; }

        /// <summary>
        /// Kept as the raw attribute text, with no parsing into sizes.
        /// </summary>
        [XmlAttribute]
        public string Resolution { get; set; }

        [XmlAttribute]
        public string Colors { get; set; }

        [XmlAttribute]
        public string CacheBitmaps { get; set; }

        [XmlAttribute]
        public string DisplayThemes { get; set; }

        [XmlAttribute]
        public string DisplayWallpaper { get; set; }

        [XmlAttribute]
        public string ICAEncryptionStrength { get; set; }

        [XmlAttribute]
        public string RDPAuthenticationLevel { get; set; }

        [XmlAttribute]
        public string VNCSmartSizeMode { get; set; }

        [XmlAttribute]
        public string VNCViewOnly { get; set; }

        [XmlAttribute]
        public string ExtApp { get; set; }

        [XmlAttribute]
        public string MacAddress { get; set; }

        [XmlAttribute]
        public string UserField { get; set; }

        /// <summary>
        /// Child elements named "Node" are read recursively into this array, which is named
        /// differently from the element so it does not clash with the class name.
        /// </summary>
        [XmlElement("Node")]
        public Node[] Node1 { get; set; }
    }
}
