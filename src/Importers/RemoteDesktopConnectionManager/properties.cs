namespace Daldevel.RemoteDesktopManager.Importers.RemoteDesktopConnectionManager {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class properties {
        
        private string nameField;
        
        private string expandedField;
        
        private string commentField;
        
        private logonCredentials[] logonCredentialsField;
        
        private connectionSettings[] connectionSettingsField;
        
        private gatewaySettings[] gatewaySettingsField;
        
        private remoteDesktop[] remoteDesktopField;
        
        private localResources[] localResourcesField;
        
        private securitySettings[] securitySettingsField;
        
        private displaySettings[] displaySettingsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string expanded {
            get {
                return this.expandedField;
            }
            set {
                this.expandedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("logonCredentials")]
        public logonCredentials[] logonCredentials {
            get {
                return this.logonCredentialsField;
            }
            set {
                this.logonCredentialsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connectionSettings")]
        public connectionSettings[] connectionSettings {
            get {
                return this.connectionSettingsField;
            }
            set {
                this.connectionSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("gatewaySettings")]
        public gatewaySettings[] gatewaySettings {
            get {
                return this.gatewaySettingsField;
            }
            set {
                this.gatewaySettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("remoteDesktop")]
        public remoteDesktop[] remoteDesktop {
            get {
                return this.remoteDesktopField;
            }
            set {
                this.remoteDesktopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("localResources")]
        public localResources[] localResources {
            get {
                return this.localResourcesField;
            }
            set {
                this.localResourcesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("securitySettings")]
        public securitySettings[] securitySettings {
            get {
                return this.securitySettingsField;
            }
            set {
                this.securitySettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("displaySettings")]
        public displaySettings[] displaySettings {
            get {
                return this.displaySettingsField;
            }
            set {
                this.displaySettingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class logonCredentials {
        
        private string userNameField;
        
        private string domainField;
        
        private password[] passwordField;
        
        private string inheritField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("password", IsNullable=true)]
        public password[] password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string inherit {
            get {
                return this.inheritField;
            }
            set {
                this.inheritField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class password {
        
        private string storeAsClearTextField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string storeAsClearText {
            get {
                return this.storeAsClearTextField;
            }
            set {
                this.storeAsClearTextField = value;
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
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class connectionSettings {
        
        private string connectToConsoleField;
        
        private string startProgramField;
        
        private string workingDirField;
        
        private string portField;

        private string inheritField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string connectToConsole {
            get {
                return this.connectToConsoleField;
            }
            set {
                this.connectToConsoleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string startProgram {
            get {
                return this.startProgramField;
            }
            set {
                this.startProgramField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string workingDir {
            get {
                return this.workingDirField;
            }
            set {
                this.workingDirField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string inherit {
            get {
                return this.inheritField;
            }
            set {
                this.inheritField = value;
            }
        }
    }
}
