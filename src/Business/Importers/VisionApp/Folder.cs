/*
 * Holds one folder of a connection tree read by XmlSerializer. A Folder can be the document root,
 * takes FolderConnection entries from Connection child elements and nested folders from Folder
 * child elements, so the tree nests to any depth. Name, Description, Credentials and Sorted come
 * from attributes and stay raw strings, with no parsing or checks here.
 */
namespace Daldevel.RemoteDesktopManager.Business.Importers.VisionApp
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [Serializable, GeneratedCode("xsd", "2.0.50727.3038"), XmlRoot(Namespace="", IsNullable=false), DebuggerStepThrough, DesignerCategory("code"), XmlType(AnonymousType=true)]
    public class Folder
    {
        // Fields
        private FolderConnection[] connectionField;
        /// <summary>
        /// Nested folders. This stays null when the element has none, so a recursive walk must
        /// check it before iterating.
        /// </summary>
        private Folder[] folder1Field;
        private string nameField;
        private string descriptionField;
        private string credentialsField;
        /// <summary>
        /// Kept as text; any boolean meaning is left to whoever reads it.
        /// </summary>
        private string sortedField;

        // Properties
        [XmlElement("Connection", Form=XmlSchemaForm.Unqualified)]
        public FolderConnection[] Connection
        {
            get
            {
                return this.connectionField;
            }
            set
            {
                this.connectionField = value;
            }
        }

        /// <summary>
        /// Named Folder1 because C# forbids a member named like its enclosing type; XmlElement
        /// keeps the XML element name "Folder".
        /// </summary>
        [XmlElement("Folder")]
        public Folder[] Folder1
        {
            get
            {
                return this.folder1Field;
            }
            set
            {
                this.folder1Field = value;
            }
        }

        [XmlAttribute]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        [XmlAttribute]
        public string Credentials
        {
            get
            {
                return this.credentialsField;
            }
            set
            {
                this.credentialsField = value;
            }
        }

        [XmlAttribute]
        public string Sorted
        {
            get
            {
                return this.sortedField;
            }
            set
            {
                this.sortedField = value;
            }
        }
    }
}
