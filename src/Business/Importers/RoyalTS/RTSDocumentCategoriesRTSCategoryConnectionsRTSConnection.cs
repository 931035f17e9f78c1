/*
 * Maps one connection element of a Royal TS XML document onto strings with XmlSerializer. Each
 * property binds to the child element of the same name, and nothing is parsed or converted here.
 * Numbers and switches such as DesktopWidth, RdpPort or RedirectDisks therefore arrive as raw
 * element text. An absent element leaves its property null, so code reading this object must
 * convert and null-check each value itself.
 */
namespace Daldevel.RemoteDesktopManager.Business.Importers.RoyalTS
{
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// A remote desktop connection of a Royal TS document; every value is kept as the text of
    /// its element.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class RTSDocumentCategoriesRTSCategoryConnectionsRTSConnection
    {
        /// <summary>
        /// Form Unqualified means the element is matched without a namespace; every property below
        /// uses the same setting.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string AllowThemes { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string AllowWallpaper { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string AudioSetting { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string AutoExpand { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string BitmapCaching { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string ColorDepth { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string ConnectToConsole { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string ConnectionName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Description { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string DesktopComposition { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string DesktopHeight { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string DesktopWidth { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Domain { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string EnableWindowsKeys { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string ExternalWindow { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string FontSmoothing { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Host { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PhysicalAddress { get; set; }

        /// <summary>
        /// Text such as "3389" stays a string here; turning it into a port number is up to the code
        /// reading this object.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RdpPort { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RedirectDisks { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RedirectPorts { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RedirectPrinters { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RedirectSmartCard { get; set; }

        /// <summary>
        /// Kept exactly as it appears in the file; nothing in this type decrypts or decodes it.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string SavedPassword { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string SmartSize { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string User { get; set; }
    }
}
