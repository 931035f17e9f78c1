using System.Xml.Serialization;

// The two top-level elements of a KeePass 2 XML export that KeePassXml.Designer.cs names:
// <Root> holds the top-level <Group> elements; <Meta> (database settings) is stripped by the
// importer before it deserializes, so nothing of it is read.
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class KeePassFileRoot {
    
    [System.Xml.Serialization.XmlElementAttribute("Group")]
    public Group[] Group { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class KeePassFileMeta {
}
