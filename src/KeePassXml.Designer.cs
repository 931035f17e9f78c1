using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class KeePassFile {
    
    private object[] itemsField;
    
    [System.Xml.Serialization.XmlElementAttribute("Root", typeof(KeePassFileRoot), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("Meta", typeof(KeePassFileMeta), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("Times", typeof(Times))]
    [System.Xml.Serialization.XmlElementAttribute("Group", typeof(Group))]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class Group {
    
    private string uUIDField;
    
    private string nameField;
    
    private string notesField;
    
    private string iconIDField;
    
    private string isExpandedField;
    
    private string defaultAutoTypeSequenceField;
    
    private string enableAutoTypeField;
    
    private string enableSearchingField;
    
    private string lastTopVisibleEntryField;
    
    private Times[] timesField;
    
    private GroupEntry[] entryField;
    
    private Group[] group1Field;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string UUID {
        get {
            return this.uUIDField;
        }
        set {
            this.uUIDField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Notes {
        get {
            return this.notesField;
        }
        set {
            this.notesField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string IconID {
        get {
            return this.iconIDField;
        }
        set {
            this.iconIDField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string IsExpanded {
        get {
            return this.isExpandedField;
        }
        set {
            this.isExpandedField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string DefaultAutoTypeSequence {
        get {
            return this.defaultAutoTypeSequenceField;
        }
        set {
            this.defaultAutoTypeSequenceField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string EnableAutoType {
        get {
            return this.enableAutoTypeField;
        }
        set {
            this.enableAutoTypeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string EnableSearching {
        get {
            return this.enableSearchingField;
        }
        set {
            this.enableSearchingField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string LastTopVisibleEntry {
        get {
            return this.lastTopVisibleEntryField;
        }
        set {
            this.lastTopVisibleEntryField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Times")]
    public Times[] Times {
        get {
            return this.timesField;
        }
        set {
            this.timesField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Entry", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public GroupEntry[] Entry {
        get {
            return this.entryField;
        }
        set {
            this.entryField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Group")]
    public Group[] Group1 {
        get {
            return this.group1Field;
        }
        set {
            this.group1Field = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class Times {
    
    private string lastModificationTimeField;
    
    private string creationTimeField;
    
    private string lastAccessTimeField;
    
    private string expiryTimeField;
    
    private string expiresField;
    
    private string usageCountField;
    
    private string locationChangedField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string LastModificationTime {
        get {
            return this.lastModificationTimeField;
        }
        set {
            this.lastModificationTimeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CreationTime {
        get {
            return this.creationTimeField;
        }
        set {
            this.creationTimeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string LastAccessTime {
        get {
            return this.lastAccessTimeField;
        }
        set {
            this.lastAccessTimeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ExpiryTime {
        get {
            return this.expiryTimeField;
        }
        set {
            this.expiryTimeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Expires {
        get {
            return this.expiresField;
        }
        set {
            this.expiresField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string UsageCount {
        get {
            return this.usageCountField;
        }
        set {
            this.usageCountField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string LocationChanged {
        get {
            return this.locationChangedField;
        }
        set {
            this.locationChangedField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class GroupEntry {
    
    private string uUIDField;
    
    private string iconIDField;
    
    private string foregroundColorField;
    
    private string backgroundColorField;
    
    private string overrideURLField;
    
    private string tagsField;
    
    private Times[] timesField;
    
    private GroupEntryString[] stringField;
    
    private GroupEntryAutoType[] autoTypeField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string UUID {
        get {
            return this.uUIDField;
        }
        set {
            this.uUIDField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string IconID {
        get {
            return this.iconIDField;
        }
        set {
            this.iconIDField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ForegroundColor {
        get {
            return this.foregroundColorField;
        }
        set {
            this.foregroundColorField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string BackgroundColor {
        get {
            return this.backgroundColorField;
        }
        set {
            this.backgroundColorField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string OverrideURL {
        get {
            return this.overrideURLField;
        }
        set {
            this.overrideURLField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Tags {
        get {
            return this.tagsField;
        }
        set {
            this.tagsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Times")]
    public Times[] Times {
        get {
            return this.timesField;
        }
        set {
            this.timesField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("String", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public GroupEntryString[] String {
        get {
            return this.stringField;
        }
        set {
            this.stringField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("AutoType", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public GroupEntryAutoType[] AutoType {
        get {
            return this.autoTypeField;
        }
        set {
            this.autoTypeField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class GroupEntryString {
    
    private string keyField;
    
    private GroupEntryStringValue[] valueField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Key {
        get {
            return this.keyField;
        }
        set {
            this.keyField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Value", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
    public GroupEntryStringValue[] Value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class GroupEntryStringValue {
    
    private string protectInMemoryField;
    
    private string valueField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ProtectInMemory {
        get {
            return this.protectInMemoryField;
        }
        set {
            this.protectInMemoryField = value;
        }
    }
    
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class GroupEntryAutoType {
    
    private string enabledField;
    
    private string dataTransferObfuscationField;
    
    private GroupEntryAutoTypeAssociation[] associationField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Enabled {
        get {
            return this.enabledField;
        }
        set {
            this.enabledField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string DataTransferObfuscation {
        get {
            return this.dataTransferObfuscationField;
        }
        set {
            this.dataTransferObfuscationField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Association", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public GroupEntryAutoTypeAssociation[] Association {
        get {
            return this.associationField;
        }
        set {
            this.associationField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class GroupEntryAutoTypeAssociation {
    
    private string windowField;
    
    private string keystrokeSequenceField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Window {
        get {
            return this.windowField;
        }
        set {
            this.windowField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string KeystrokeSequence {
        get {
            return this.keystrokeSequenceField;
        }
        set {
            this.keystrokeSequenceField = value;
        }
    }
}
