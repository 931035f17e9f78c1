using System;
using System.CodeDom.Compiler;
using System.Xml;
using System.DirectoryServices;
using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business.Importers.Terminals {
    [Serializable()]
    [XmlRoot(Namespace="", IsNullable=false)]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true)]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    public class configuration {
        
        private configurationSettings[] itemsField;
        
        [XmlElement("settings", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public configurationSettings[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
