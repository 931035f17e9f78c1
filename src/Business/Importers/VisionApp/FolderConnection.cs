/*
 * Holds one connection entry of the folder tree as XmlSerializer reads it. Name and ServerName are
 * attributes on the Connection element, and every other setting is an unqualified child element.
 * All values, including flags, port, resolution and colour depth, are stored as strings exactly as
 * written in the XML. A missing element leaves its property null, and converting values to
 * numbers, booleans or enums happens outside this class.
 */
namespace Daldevel.RemoteDesktopManager.Business.Importers.VisionApp
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [Serializable, GeneratedCode("xsd", "2.0.50727.3038"), DesignerCategory("code"), DebuggerStepThrough, XmlType(AnonymousType=true)]
    public class FolderConnection
    {
        // Fields
        private string descriptionField;
        private string credentialsField;
        private string audioField;
        private string autoSizeField;
        private string consoleField;
        private string inheritCredentialsField;
        private string localDrivesField;
        private string printerField;
        /// <summary>
        /// Width and height arrive as two separate text elements, so a size must be rebuilt from
        /// both ResolutionX and ResolutionY.
        /// </summary>
        private string resolutionXField;
        private string resolutionYField;
        private string serialField;
        private string smartCardField;
        /// <summary>
        /// A string rather than a number, so a missing Port element reads as null instead of zero.
        /// </summary>
        private string portField;
        private string separateWindowField;
        private string clipboardField;
        private string colorDepthField;
        private string keyboardModeField;
        /// <summary>
        /// Flag value kept as unparsed text; no bit meaning is applied here.
        /// </summary>
        private string performanceFlagsField;
        private string bitmapCachingField;
        private string nameField;
        private string serverNameField;

        // Properties
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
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

        /// <summary>
        /// No name is given to XmlElement here or on the other element properties, so each XML
        /// element is named after its property, here "Credentials". Unqualified means the element
        /// carries no namespace prefix.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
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

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string Audio
        {
            get
            {
                return this.audioField;
            }
            set
            {
                this.audioField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string AutoSize
        {
            get
            {
                return this.autoSizeField;
            }
            set
            {
                this.autoSizeField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string Console
        {
            get
            {
                return this.consoleField;
            }
            set
            {
                this.consoleField = value;
            }
        }

        /// <summary>
        /// Read separately from Credentials, as raw text; nothing in this class links the two
        /// values.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string InheritCredentials
        {
            get
            {
                return this.inheritCredentialsField;
            }
            set
            {
                this.inheritCredentialsField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string LocalDrives
        {
            get
            {
                return this.localDrivesField;
            }
            set
            {
                this.localDrivesField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string Printer
        {
            get
            {
                return this.printerField;
            }
            set
            {
                this.printerField = value;
            }
        }

        /// <summary>
        /// Horizontal resolution as text; it only forms a size together with ResolutionY.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string ResolutionX
        {
            get
            {
                return this.resolutionXField;
            }
            set
            {
                this.resolutionXField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string ResolutionY
        {
            get
            {
                return this.resolutionYField;
            }
            set
            {
                this.resolutionYField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string Serial
        {
            get
            {
                return this.serialField;
            }
            set
            {
                this.serialField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string SmartCard
        {
            get
            {
                return this.smartCardField;
            }
            set
            {
                this.smartCardField = value;
            }
        }

        /// <summary>
        /// Null when the element is absent; no default port is filled in here.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string Port
        {
            get
            {
                return this.portField;
            }
            set
            {
                this.portField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string SeparateWindow
        {
            get
            {
                return this.separateWindowField;
            }
            set
            {
                this.separateWindowField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string Clipboard
        {
            get
            {
                return this.clipboardField;
            }
            set
            {
                this.clipboardField = value;
            }
        }

        /// <summary>
        /// Raw colour depth text, not checked against any list of depths.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string ColorDepth
        {
            get
            {
                return this.colorDepthField;
            }
            set
            {
                this.colorDepthField = value;
            }
        }

        /// <summary>
        /// Raw keyboard mode text; mapping it to a hook setting is left to the caller.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string KeyboardMode
        {
            get
            {
                return this.keyboardModeField;
            }
            set
            {
                this.keyboardModeField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string PerformanceFlags
        {
            get
            {
                return this.performanceFlagsField;
            }
            set
            {
                this.performanceFlagsField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string BitmapCaching
        {
            get
            {
                return this.bitmapCachingField;
            }
            set
            {
                this.bitmapCachingField = value;
            }
        }

        /// <summary>
        /// An attribute on the Connection element rather than a child element, unlike the settings
        /// above.
        /// </summary>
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

        /// <summary>
        /// Also an attribute, holding the server text exactly as written.
        /// </summary>
        [XmlAttribute]
        public string ServerName
        {
            get
            {
                return this.serverNameField;
            }
            set
            {
                this.serverNameField = value;
            }
        }
    }
}
