using System.Xml.Serialization;

// The password manager's XML export: <root><Database> with the lists <Logins>, <Accounts>,
// <Identities> and <Groups>. Items keep their values in attributes; a <Login> also stands in an
// account's <LoginLinks>, where its SourceLoginID names a login of the database, and <RoleValues>
// holds an identity's, card's or bank account's numbered fields (RoleType) with their text (Name).

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class root {
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public rootDatabase Database { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class rootDatabase {
    
    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlArrayItemAttribute("Login", typeof(Login), IsNullable=false)]
    public Login[] Logins { get; set; }
    
    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlArrayItemAttribute("Account", typeof(rootDatabaseAccountsAccount), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
    public rootDatabaseAccountsAccount[] Accounts { get; set; }
    
    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlArrayItemAttribute("Identity", typeof(rootDatabaseIdentitiesIdentity), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
    public rootDatabaseIdentitiesIdentity[] Identities { get; set; }
    
    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlArrayItemAttribute("Group", typeof(rootDatabaseGroupsGroup), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
    public rootDatabaseGroupsGroup[] Groups { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class Login {
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ID { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ParentID { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string RealLogin { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Password { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string CreatedDate { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ExpirationDate { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string SourceLoginID { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class rootDatabaseAccountsAccount {
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ID { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ParentID { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Link { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Comments { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string CreatedDate { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string LinkDriveSerialNumber { get; set; }
    
    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlArrayItemAttribute("Login", typeof(Login), IsNullable=false)]
    public Login[] LoginLinks { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class rootDatabaseIdentitiesIdentity {
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ID { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ParentID { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name { get; set; }
    
    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlArrayItemAttribute("RoleValue", typeof(RoleValuesRoleValue), IsNullable=false)]
    public RoleValuesRoleValue[] RoleValues { get; set; }
    
    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlArrayItemAttribute("CreditCard", typeof(rootDatabaseIdentitiesIdentityCreditCardsCreditCard), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
    public rootDatabaseIdentitiesIdentityCreditCardsCreditCard[] CreditCards { get; set; }
    
    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlArrayItemAttribute("BankAccount", typeof(rootDatabaseIdentitiesIdentityBankAccountsBankAccount), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
    public rootDatabaseIdentitiesIdentityBankAccountsBankAccount[] BankAccounts { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class rootDatabaseIdentitiesIdentityCreditCardsCreditCard {
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ID { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ParentID { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name { get; set; }
    
    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlArrayItemAttribute("RoleValue", typeof(RoleValuesRoleValue), IsNullable=false)]
    public RoleValuesRoleValue[] RoleValues { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class rootDatabaseIdentitiesIdentityBankAccountsBankAccount {
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ID { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ParentID { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name { get; set; }
    
    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlArrayItemAttribute("RoleValue", typeof(RoleValuesRoleValue), IsNullable=false)]
    public RoleValuesRoleValue[] RoleValues { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class RoleValuesRoleValue {
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string RoleType { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name { get; set; }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class rootDatabaseGroupsGroup {
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ID { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ParentID { get; set; }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name { get; set; }
}
