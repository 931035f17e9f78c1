/*
 * Holds the per-connection settings for running tools and scripts against a session. These cover
 * the credential source and stored credentials, Intel AMT management and KVM credentials, database
 * and WMI queries, and AutoHotKey switches. The constructor gives many fields the values declared
 * in their DefaultValue attributes, which XmlSerializer leaves out on save, so reloaded objects
 * keep them. Each of the three passwords is exposed through an XmlIgnore property that encrypts
 * into a matching Safe field with the class key and stores empty input as an empty string.
 * ApplyOverride copies tool credentials from an override and infers CredentialSource from what was
 * supplied; IsEmpty is true when the few settings it checks are at their defaults.
 */
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ToolConnection : BaseConnection
    {
        public ToolConnection()
        {
            // The Prepared values start empty; they are XmlIgnore, so they are never part of the
            // saved connection.
            this.PreparedPassword = string.Empty;
            this.PreparedDomain = string.Empty;
            this.PreparedUserName = string.Empty;
            // Assigning the empty string through Password leaves SafePassword empty without
            // calling the encryption.
            this.Password = string.Empty;
            this.Domain = string.Empty;
            this.UserName = string.Empty;
            this.ConnectionSubType = string.Empty;
            this.CredentialSource = ToolCredentialSource.None;
            this.TemplateID = string.Empty;
            this.TemplateName = string.Empty;
            this.OtherParameters = string.Empty;
            this.CredentialConnectionID = string.Empty;
            this.CredentialConnectionGroup = string.Empty;
            this.CredentialDynamicValue = string.Empty;
            this.CredentialDynamicDescription = string.Empty;
            this.IntelAMTCredentialSource = ToolCredentialSource.None;
            this.IntelAMTPassword = string.Empty;
            this.IntelAMTUserName = string.Empty;
            this.IntelAMTCredentialConnectionID = string.Empty;
            this.IntelAMTSafePassword = string.Empty;
            this.IntelAMTPromptForCredentials = false;
            // KVM access defaults to reusing the management credentials, unlike the management
            // source, which defaults to None.
            this.IntelAMTKVMCredentialSource = ToolCredentialSource.SameAsManagement;
            this.IntelAMTKVMPassword = string.Empty;
            this.IntelAMTKVMPromptForPassword = false;
            this.IntelAMTKVMCredentialConnectionID = string.Empty;
            this.IntelAMTKVMSafePassword = string.Empty;
            this.DatabaseQuery = string.Empty;
            this.DatabaseQueryExpectedResult = DatabaseQueryExpectedResultType.DataReport;
            this.AutoHotKeyErrorStdOut = false;
            this.AutoHotKeyForce = true;
            this.AutoHotKeyRestart = false;
            this.WMIQuery = string.Empty;
            // Matches the DefaultValue attribute on WMINamespace, so a namespace left out of saved
            // XML still reloads as root\cimv2.
            this.WMINamespace = @"root\cimv2";
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool AllowCredentialsToToolsAddOn { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool AllowRunViaAgent { get; set; }

        [System.ComponentModel.DefaultValue(ApplicationToolConnectionType.CommandLine)]
        public ApplicationToolConnectionType ApplicationToolConnectionType { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool AutoHotKeyErrorStdOut { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool AutoHotKeyForce { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool AutoHotKeyRestart { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string ConnectionSubType { get; set; }

        [System.ComponentModel.DefaultValue(SessionToolConnectionType.CommandLine)]
        public SessionToolConnectionType ConnectionType { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CredentialConnectionGroup { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CredentialConnectionID { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CredentialDynamicDescription { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string CredentialDynamicValue { get; set; }

        [System.ComponentModel.DefaultValue(ToolCredentialSource.None)]
        public ToolCredentialSource CredentialSource { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string DatabaseQuery { get; set; }

        [System.ComponentModel.DefaultValue(DatabaseQueryExpectedResultType.DataReport)]
        public DatabaseQueryExpectedResultType DatabaseQueryExpectedResult { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string Domain { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string IntelAMTCredentialConnectionID { get; set; }

        [System.ComponentModel.DefaultValue(ToolCredentialSource.None)]
        public ToolCredentialSource IntelAMTCredentialSource { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool IntelAMTIsSupported { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string IntelAMTKVMCredentialConnectionID { get; set; }

        [System.ComponentModel.DefaultValue(ToolCredentialSource.SameAsManagement)]
        public ToolCredentialSource IntelAMTKVMCredentialSource { get; set; }

        [XmlIgnore]
        public string IntelAMTKVMPassword
        {
            // An empty stored value reads as empty without decryption, and the setter stores null
            // or empty input as an empty string, so an unset KVM password round-trips as empty
            // rather than as ciphertext.
            get { return string.IsNullOrEmpty(this.IntelAMTKVMSafePassword) ? string.Empty : SecurityManager.DecryptBasic(this.IntelAMTKVMSafePassword, Key()); }
            set
            {
                if (string.IsNullOrEmpty(value))
                    this.IntelAMTKVMSafePassword = string.Empty;
                else
                {
                    this.IntelAMTKVMSafePassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool IntelAMTKVMPromptForPassword { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string IntelAMTKVMSafePassword { get; set; }

        [XmlIgnore]
        public string IntelAMTPassword
        {
            get { return string.IsNullOrEmpty(this.IntelAMTSafePassword) ? string.Empty : SecurityManager.DecryptBasic(this.IntelAMTSafePassword, Key()); }
            set
            {
                if (string.IsNullOrEmpty(value))
                    this.IntelAMTSafePassword = string.Empty;
                else
                {
                    this.IntelAMTSafePassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool IntelAMTPromptForCredentials { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string IntelAMTSafePassword { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string IntelAMTUserName { get; set; }

        public bool IsEmpty
        {
            get
            {
                // True only when Visibility is Default, no credential source is chosen, no VPN is
                // opened first and Intel AMT is off; user names, queries and other fields are not
                // considered.
                if (this.Visibility != MacroScriptToolVisibility.Default)
                    return false;

                return this.CredentialSource == ToolCredentialSource.None && this.OpenVPNBeforeExecutingTool == false && IntelAMTIsSupported == false;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool KeepTemplateHost { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool OpenVPNBeforeExecutingTool { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string OtherParameters { get; set; }

        [XmlIgnore]
        public string Password
        {
            // Same scheme as the Intel AMT passwords: empty stays empty, anything else is
            // encrypted into SafePassword with the class key.
            get { return string.IsNullOrEmpty(this.SafePassword) ? string.Empty : SecurityManager.DecryptBasic(this.SafePassword, ToolConnection.Key()); }
            set
            {
                if (string.IsNullOrEmpty(value))
                    this.SafePassword = string.Empty;
                else
                {
                    this.SafePassword = SecurityManager.EncryptBasic(value, ToolConnection.Key());
                }
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string PersonalConnectionID { get; set; }

        [System.ComponentModel.DefaultValue("")]
        [XmlIgnore]
        public string PreparedDomain { get; set; }

        [System.ComponentModel.DefaultValue("")]
        [XmlIgnore]
        public string PreparedPassword { get; set; }

        [System.ComponentModel.DefaultValue("")]
        [XmlIgnore]
        public string PreparedUserName { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool PromptForCredentials { get; set; }

        /// <summary>
        /// The serialized, encrypted form behind Password; write it directly only with a value
        /// produced under the same key.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string SafePassword { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string TemplateID { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string TemplateName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string UserName { get; set; }

        [System.ComponentModel.DefaultValue(MacroScriptToolVisibility.Default)]
        public MacroScriptToolVisibility Visibility { get; set; }

        [System.ComponentModel.DefaultValue(@"root\cimv2")]
        public string WMINamespace { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string WMIQuery { get; set; }

        public override void ApplyOverride(BaseConnectionOverride connectionOverride, bool applyCredentials)
        {
            // A null override, or one not asking for tool credentials, leaves these fields as they
            // are; base.ApplyOverride still runs either way.
            if (connectionOverride != null && connectionOverride.OverrideToolCredential)
            {
                this.CredentialConnectionID = connectionOverride.ToolCredentialConnectionID;
                this.PersonalConnectionID = connectionOverride.ToolPersonalConnectionID;
                this.CredentialConnectionGroup = connectionOverride.ToolCredentialConnectionGroup;
                this.CredentialDynamicValue = connectionOverride.ToolCredentialDynamicValue;
                this.CredentialDynamicDescription = connectionOverride.ToolCredentialDynamicDescription;
                this.UserName = connectionOverride.ToolUserName;
                this.Domain = connectionOverride.ToolDomain;
                // Passing through the Password setter encrypts the value, and a null or empty
                // ToolPassword clears SafePassword.
                this.Password = connectionOverride.ToolPassword;

                // The source is inferred by priority: a personal ID wins over a repository ID,
                // which wins over a plain user name. For example, an empty PersonalConnectionID
                // with CredentialConnectionID 'abc' gives CredentialRepository. If all three are
                // empty, CredentialSource keeps its previous value.
                if (!string.IsNullOrEmpty(this.PersonalConnectionID))
                {
                    CredentialSource = ToolCredentialSource.Personal;
                }
                else if (!string.IsNullOrEmpty(this.CredentialConnectionID))
                {
                    CredentialSource = ToolCredentialSource.CredentialRepository;
                }
                else if (!string.IsNullOrEmpty(UserName))
                {
                    CredentialSource = ToolCredentialSource.Custom;
                }
            }
            base.ApplyOverride(connectionOverride, applyCredentials);
        }

        public override void ClearCredential()
        {
            // Resets user name, password, domain and repository ID after the base class;
            // CredentialSource and the other credential fields keep their values.
            base.ClearCredential();
            UserName = string.Empty;
            Password = string.Empty;
            Domain = string.Empty;
            CredentialConnectionID = string.Empty;
        }

        /// <summary>
        /// Shallow copy via MemberwiseClone; reference-typed fields, including inherited ones, are
        /// shared with the original.
        /// </summary>
        public ToolConnection Clone()
        {
            return MemberwiseClone() as ToolConnection;
        }

        /// <summary>
        /// A single key is shared by all three password properties; changing it leaves previously
        /// stored Safe values unable to decrypt to their original text.
        /// </summary>
        private static string Key()
        {
            return "{TOOL-PASSWORD-KEY-PLACEHOLDER}";
        }
    }
}
