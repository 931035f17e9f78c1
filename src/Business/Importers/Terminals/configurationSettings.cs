namespace Daldevel.RemoteDesktopManager.Business.Importers.Terminals
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// The "settings" section of Terminals.config. Its favorites are the "add" elements of the
    /// "favorites" list.
    /// </summary>
    [Serializable, GeneratedCode("xsd", "2.0.50727.3038"), DebuggerStepThrough, DesignerCategory("code"), XmlType(AnonymousType=true)]
    public class configurationSettings
    {
        [XmlArray("favorites", Form=XmlSchemaForm.Unqualified)]
        [XmlArrayItem("add", typeof(configurationSettingsFavoritesAdd), Form=XmlSchemaForm.Unqualified, IsNullable=false)]
        public configurationSettingsFavoritesAdd[] favorites { get; set; }
    }
}
