/*
 * Holds per-connection override settings in a form XmlSerializer can persist: alternate
 * credentials for the main, tool, gateway and VPN logins, plus display, private key, keyboard
 * hook, browser and resource choices. Each of the four password sets is stored only as ciphertext
 * in a Safe* string. A plain-text wrapper property encrypts on set and decrypts on get through
 * SecurityManager with the shared Key(). The Load*InControls and Save*FromControls pairs copy one
 * credential set to and from a CredentialOverrideData, so an editor can work on any set through
 * the same shape. IsEmpty combines the in-memory CredentialsConnection contents with the override
 * flags to tell whether anything is overridden.
 */
using System;
using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Managers;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// XmlSerializer looks for the serializers of this type in the named pregenerated assembly.
    /// </summary>
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    [Serializable()]
    public class BaseConnectionOverride
    {
        /// <summary>
        /// Every string member starts as empty rather than null so that it equals its
        /// DefaultValue(""), and XmlSerializer then leaves it out. For example, an object with only
        /// UserName set writes a UserName element but no Domain or SafePassword element.
        /// </summary>
        public BaseConnectionOverride()
        {
            this.UserName = string.Empty;
            this.Domain = string.Empty;
            
            SafePassword = string.Empty;
            CredentialConnectionID = string.Empty;
            PersonalCredentialConnectionID = string.Empty;
            // Credentials starts as a fresh object, so it is non-null after construction for
            // LoadCredentialInControls and other readers.
            Credentials = new CredentialsConnection();
            CredentialDynamicDescription = string.Empty;
            CredentialDynamicValue = string.Empty;
            CredentialConnectionGroup = string.Empty;

            ToolUserName = string.Empty;
            ToolDomain = string.Empty;
            SafeToolPassword = string.Empty;
            ToolCredentialConnectionID = string.Empty;
            ToolPersonalConnectionID = string.Empty;
            ToolCredentialDynamicDescription = string.Empty;
            ToolCredentialDynamicValue = string.Empty;
            ToolCredentialConnectionGroup = string.Empty;

            GatewayUserName = string.Empty;
            GatewayDomain = string.Empty;
            SafeGatewayPassword = string.Empty;
            GatewayCredentialConnectionID = string.Empty;
            GatewayPersonalConnectionID = string.Empty;
            GatewayCredentialDynamicDescription = string.Empty;
            GatewayCredentialDynamicValue = string.Empty;
            GatewayCredentialConnectionGroup = string.Empty;

            VPNUserName = string.Empty;
            VPNDomain = string.Empty;
            SafeVPNPassword = string.Empty;
            VPNCredentialConnectionID = string.Empty;
            VPNPersonalConnectionID = string.Empty;
            VPNCredentialDynamicDescription = string.Empty;
            VPNCredentialDynamicValue = string.Empty;
            VPNCredentialConnectionGroup = string.Empty;

            // Unknown means no display override. OverrideDisplay reads this value, so any other
            // mode turns that override on.
            this.Display = ConnectionDisplayMode.Unknown;
            this.SmartSizing = DefaultBoolean.Default;

            PrivateKeyConnectionID = string.Empty;
            PrivateKeyData = string.Empty;
            PrivateKeyFileName = string.Empty;
            PrivateKeyPassPhrase = string.Empty;
        }

        public Guid ConnectionID { get; set; }

        [DefaultValue("")]
        public string CredentialConnectionGroup { get; set; }

        [DefaultValue("")]
        public string CredentialConnectionID { get; set; }

        [DefaultValue("")]
        public string CredentialDynamicDescription { get; set; }

        [DefaultValue("")]
        public string CredentialDynamicValue { get; set; }

        /// <summary>
        /// Written to XML only when ShouldSerializeCredentials returns true.
        /// </summary>
        public CredentialsConnection Credentials { get; set; }

        // Used to store Credentials data so they can be overriden and stored in memory

        public Connection CredentialsConnection { get; set; }

        /// <summary>
        /// 0 is the unset value and matches the DefaultValue, so XmlSerializer leaves it out of the
        /// XML.
        /// </summary>
        [DefaultValue(0)]
        public int CustomHeight { get; set; }

        [DefaultValue(0)]
        public int CustomWidth { get; set; }

        [DefaultValue(ConnectionDisplayMode.Unknown)]
        public ConnectionDisplayMode Display { get; set; }

        [DefaultValue(DisplayMonitor.Primary)]
        public DisplayMonitor DisplayMonitor { get; set; }

        [DefaultValue("")]
        public string Domain { get; set; }

        [DefaultValue("")]
        public string GatewayCredentialConnectionGroup { get; set; }

        [DefaultValue("")]
        public string GatewayCredentialConnectionID { get; set; }

        [DefaultValue("")]
        public string GatewayCredentialDynamicDescription { get; set; }

        [DefaultValue("")]
        public string GatewayCredentialDynamicValue { get; set; }

        [DefaultValue("")]
        public string GatewayDomain { get; set; }


        /// <summary>
        /// Not written to XML; only SafeGatewayPassword, the encrypted form, is persisted.
        /// </summary>
        [XmlIgnore]
        public string GatewayPassword
        {
            get
            {
                // An empty stored value returns empty without calling DecryptBasic, so a blank
                // password stays blank.
                if (string.IsNullOrEmpty(this.SafeGatewayPassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeGatewayPassword, Key());
            }
            set
            {
                // Null and empty both store empty, which matches the DefaultValue, so nothing is
                // written. Any other value is encrypted with the shared Key().
                if (string.IsNullOrEmpty(value))
                {
                    SafeGatewayPassword = string.Empty;
                }
                else
                {
                    SafeGatewayPassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [DefaultValue("")]
        public string GatewayPersonalConnectionID { get; set; }

        [DefaultValue("")]
        public string GatewayUserName { get; set; }

        /// <summary>
        /// True only when nothing is overridden. If the in-memory credential connection is present,
        /// it must be blank with the Default resolver type, and every flag listed below must be
        /// false.
        /// </summary>
        public virtual bool IsEmpty
        {
            get
            {
                if (this.CredentialsConnection != null)
                {
                    // Any username, password or domain, or a non-default credential type, counts
                    // as an override. The empty branch falls through to the flag checks.
                    if (string.IsNullOrEmpty(this.CredentialsConnection.Credentials.UserName) &&
                        string.IsNullOrEmpty(this.CredentialsConnection.Credentials.Password) &&
                        string.IsNullOrEmpty(this.CredentialsConnection.Credentials.Domain) &&
                        (this.CredentialsConnection.Credentials.CredentialType == CredentialResolverConnectionType.Default))
                    {

                    }
                    else
                    {
                        return false;
                    }
                }
                // OverrideDisplay and OverrideMore are derived from Display and PinEmbeddedMode,
                // so setting either of those values alone also makes the object non-empty.
                if (OverrideCredential || OverrideScreenSize || OverridePrivateKey || OverrideKeyboardHook || OverrideGateway || 
                    OverrideWebBrowserApplication || OverrideDisplay || OverrideToolCredential || OverrideVPN || OverrideMore || 
                    OverrideResources)
                {
                    return false;
                }
                return true;
            }
        }

        [DefaultValue(KeyboardHook.OnTheLocalComputer)]
        public KeyboardHook KeyboardHook { get; set; }

        [DefaultValue(false)]
        public bool OverrideCredential { get; set; }

        /// <summary>
        /// Read-only, so XmlSerializer skips it, and the value is recomputed from Display after
        /// loading.
        /// </summary>
        public bool OverrideDisplay
        {
            get
            {
                return this.Display != ConnectionDisplayMode.Unknown;
            }
        }

        [DefaultValue(false)]
        public bool OverrideGateway { get; set; }

        [DefaultValue(false)]
        public bool OverrideKeyboardHook { get; set; }

        /// <summary>
        /// Same derived, read-only pattern as OverrideDisplay, driven here by PinEmbeddedMode.
        /// </summary>
        public bool OverrideMore 
        { 
            get
            {
                return this.PinEmbeddedMode != DefaultBoolean.Default;
            }
        }

        [DefaultValue(false)]
        public bool OverridePrivateKey { get; set; }

        [DefaultValue(false)]
        public bool OverrideResources { get; set; }

        [DefaultValue(false)]
        public bool OverrideScreenSize { get; set; }

        [DefaultValue(false)]
        public bool OverrideToolCredential { get; set; }

        [DefaultValue(false)]
        public bool OverrideVPN { get; set; }

        /// <summary>
        /// Has no DefaultValue, so XmlSerializer writes it even when false. It is the flag used by
        /// the VPN credential load/save pair and is separate from OverrideVPN.
        /// </summary>
        public bool OverrideVPNCredential { get; set; }

        [DefaultValue(false)]
        public bool OverrideWebBrowserApplication { get; set; }

        /// <summary>
        /// Same encrypt-on-set, decrypt-on-get wrapper as GatewayPassword, backed by SafePassword.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafePassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafePassword, Key());
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SafePassword = string.Empty;
                }
                else
                {
                    SafePassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [DefaultValue("")]
        public string PersonalCredentialConnectionID { get; set; }

        /// <summary>
        /// Default means no pin override. Any other value turns on OverrideMore and so makes
        /// IsEmpty false.
        /// </summary>
        [DefaultValue(DefaultBoolean.Default)]
        public DefaultBoolean PinEmbeddedMode { get; set; }

        [DefaultValue("")]
        public string PrivateKeyConnectionID { get; set; }

        [DefaultValue("")]
        public string PrivateKeyData { get; set; }

        [DefaultValue("")]
        public string PrivateKeyFileName { get; set; }

        [DefaultValue("")]
        public string PrivateKeyPassPhrase { get; set; }

        [DefaultValue(PrivateKeyType.NoKey)]
        public PrivateKeyType PrivateKeyType { get; set; }

        /// <summary>
        /// The constructor leaves this array null.
        /// </summary>
        public string[] RedirectedDrives { get; set; }

        /// <summary>
        /// Holds ciphertext produced by SecurityManager.EncryptBasic. Assigning plain text here
        /// directly skips encryption, and GatewayPassword would then pass that text to
        /// DecryptBasic.
        /// </summary>
        [DefaultValue("")]
        public string SafeGatewayPassword { get; set; }

        [DefaultValue("")]
        public string SafePassword { get; set; }

        [DefaultValue("")]
        public string SafeToolPassword { get; set; }

        [DefaultValue("")]
        public string SafeVPNPassword { get; set; }

        [DefaultValue(ScreenSize.Default)]
        public ScreenSize ScreenSize { get; set; }

        [DefaultValue(DefaultBoolean.Default)]
        public DefaultBoolean SmartSizing { get; set; }

        [DefaultValue("")]
        public string ToolCredentialConnectionGroup { get; set; }

        [DefaultValue("")]
        public string ToolCredentialConnectionID { get; set; }

        [DefaultValue("")]
        public string ToolCredentialDynamicDescription { get; set; }

        [DefaultValue("")]
        public string ToolCredentialDynamicValue { get; set; }

        [DefaultValue("")]
        public string ToolDomain { get; set; }

        /// <summary>
        /// Same wrapper pattern as Password, backed by SafeToolPassword.
        /// </summary>
        [XmlIgnore]
        public string ToolPassword
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafeToolPassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeToolPassword, Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SafeToolPassword = string.Empty;
                }
                else
                {
                    SafeToolPassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [DefaultValue("")]
        public string ToolPersonalConnectionID { get; set; }

        [DefaultValue("")]
        public string ToolUserName { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        [DefaultValue(false)]
        public bool UsesHardDrives { get; set; }

        [DefaultValue("")]
        public string VPNCredentialConnectionGroup { get; set; }

        [DefaultValue("")]
        public string VPNCredentialConnectionID { get; set; }

        [DefaultValue("")]
        public string VPNCredentialDynamicDescription { get; set; }

        [DefaultValue("")]
        public string VPNCredentialDynamicValue { get; set; }

        [DefaultValue("")]
        public string VPNDomain { get; set; }

        /// <summary>
        /// Same wrapper pattern as Password, backed by SafeVPNPassword.
        /// </summary>
        [XmlIgnore]
        public string VPNPassword
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafeVPNPassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeVPNPassword, Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    SafeVPNPassword = string.Empty;
                }
                else
                {
                    SafeVPNPassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

        [DefaultValue("")]
        public string VPNPersonalConnectionID { get; set; }

        [DefaultValue("")]
        public string VPNUserName { get; set; }

        [DefaultValue(WebBrowserApplication.Default)]
        public WebBrowserApplication WebBrowserApplication { get; set; }

        [DefaultValue(WebBrowserSubApplication.Default)]
        public WebBrowserSubApplication WebBrowserSubApplication { get; set; }

        /// <summary>
        /// Blanks exactly the fields IsEmpty inspects, so afterwards IsEmpty depends only on the
        /// override flags. Does nothing when CredentialsConnection is null.
        /// </summary>
        public void ClearConnectionCredentials()
        {
            if (this.CredentialsConnection != null)
            {
                this.CredentialsConnection.Credentials.UserName = string.Empty;
                this.CredentialsConnection.Credentials.Password = string.Empty;
                this.CredentialsConnection.Credentials.Domain = string.Empty;
                this.CredentialsConnection.Credentials.CredentialType = CredentialResolverConnectionType.Default;
            }
        }

        /// <summary>
        /// MemberwiseClone is shallow. The clone shares Credentials, CredentialsConnection and
        /// RedirectedDrives with this object, so changes made inside those objects through either
        /// copy show in both. Strings and value-type members are independent.
        /// </summary>
        public virtual BaseConnectionOverride Clone()
        {
            return this.MemberwiseClone() as BaseConnectionOverride;
        }

        /// <summary>
        /// Password is read through the property, so data receives the decrypted text. Credentials
        /// is handed over by reference, not copied; only this main set carries a Credentials
        /// object, and the gateway, tool and VPN variants have none.
        /// </summary>
        public void LoadCredentialInControls(CredentialOverrideData data)
        {
            data.OverrideCredential = this.OverrideCredential;
            data.UserName = this.UserName;
            data.Domain = this.Domain;
            data.Password = this.Password;
            data.PersonalCredentialConnectionID = this.PersonalCredentialConnectionID;
            data.CredentialConnectionID = this.CredentialConnectionID;
            data.CredentialDynamicDescription = this.CredentialDynamicDescription;
            data.CredentialDynamicValue = this.CredentialDynamicValue;
            data.CredentialConnectionGroup = this.CredentialConnectionGroup;
            data.Credentials = this.Credentials;
        }

        /// <summary>
        /// Maps the gateway set onto the generic fields, with OverrideGateway feeding
        /// data.OverrideCredential.
        /// </summary>
        public void LoadGatewayCredentialInControls(CredentialOverrideData data)
        {
            data.OverrideCredential = this.OverrideGateway;
            data.UserName = this.GatewayUserName;
            data.Domain = this.GatewayDomain;
            data.Password = this.GatewayPassword;
            data.PersonalCredentialConnectionID = this.GatewayPersonalConnectionID;
            data.CredentialConnectionID = this.GatewayCredentialConnectionID;
            data.CredentialDynamicDescription = this.GatewayCredentialDynamicDescription;
            data.CredentialDynamicValue = this.GatewayCredentialDynamicValue;
            data.CredentialConnectionGroup = this.GatewayCredentialConnectionGroup;
        }

        /// <summary>
        /// Maps the tool set onto the generic fields, with OverrideToolCredential as the flag.
        /// </summary>
        public void LoadToolsCredentialInControls(CredentialOverrideData data)
        {
            data.OverrideCredential = this.OverrideToolCredential;
            data.UserName = this.ToolUserName;
            data.Domain = this.ToolDomain;
            data.Password = this.ToolPassword;
            data.PersonalCredentialConnectionID = this.ToolPersonalConnectionID;
            data.CredentialConnectionID = this.ToolCredentialConnectionID;
            data.CredentialDynamicDescription = this.ToolCredentialDynamicDescription;
            data.CredentialDynamicValue = this.ToolCredentialDynamicValue;
            data.CredentialConnectionGroup = this.ToolCredentialConnectionGroup;
        }

        /// <summary>
        /// Uses OverrideVPNCredential, not OverrideVPN, as the override flag.
        /// </summary>
        public void LoadVPNCredentialInControls(CredentialOverrideData data)
        {
            data.OverrideCredential = this.OverrideVPNCredential;
            data.UserName = this.VPNUserName;
            data.Domain = this.VPNDomain;
            data.Password = this.VPNPassword;
            data.PersonalCredentialConnectionID = this.VPNPersonalConnectionID;
            data.CredentialConnectionID = this.VPNCredentialConnectionID;
            data.CredentialDynamicDescription = this.VPNCredentialDynamicDescription;
            data.CredentialDynamicValue = this.VPNCredentialDynamicValue;
            data.CredentialConnectionGroup = this.VPNCredentialConnectionGroup;
        }

        /// <summary>
        /// Inverse of LoadCredentialInControls. Assigning Password re-encrypts it into
        /// SafePassword, and a blank value clears it. Credentials takes the same object reference
        /// held by data.
        /// </summary>
        public void SaveCredentialFromControls(CredentialOverrideData data)
        {
            this.OverrideCredential = data.OverrideCredential;
            this.UserName = data.UserName;
            this.Domain = data.Domain;
            this.Password = data.Password;
            this.PersonalCredentialConnectionID = data.PersonalCredentialConnectionID;
            this.CredentialConnectionID = data.CredentialConnectionID;
            this.CredentialDynamicDescription = data.CredentialDynamicDescription;
            this.CredentialDynamicValue = data.CredentialDynamicValue;
            this.CredentialConnectionGroup = data.CredentialConnectionGroup;
            this.Credentials = data.Credentials;
        }

        /// <summary>
        /// Inverse of LoadGatewayCredentialInControls; data.OverrideCredential becomes
        /// OverrideGateway and the password is re-encrypted into SafeGatewayPassword.
        /// </summary>
        public void SaveGatewayCredentialFromControls(CredentialOverrideData data)
        {
            this.OverrideGateway = data.OverrideCredential;
            this.GatewayUserName = data.UserName;
            this.GatewayDomain = data.Domain;
            this.GatewayPassword = data.Password;
            this.GatewayPersonalConnectionID = data.PersonalCredentialConnectionID;
            this.GatewayCredentialConnectionID = data.CredentialConnectionID;
            this.GatewayCredentialDynamicDescription = data.CredentialDynamicDescription;
            this.GatewayCredentialDynamicValue = data.CredentialDynamicValue;
            this.GatewayCredentialConnectionGroup = data.CredentialConnectionGroup;
        }

        /// <summary>
        /// Inverse of LoadToolsCredentialInControls; the password is re-encrypted into
        /// SafeToolPassword.
        /// </summary>
        public void SaveToolsCredentialFromControls(CredentialOverrideData data)
        {
            this.OverrideToolCredential = data.OverrideCredential;
            this.ToolUserName = data.UserName;
            this.ToolDomain = data.Domain;
            this.ToolPassword = data.Password;
            this.ToolPersonalConnectionID = data.PersonalCredentialConnectionID;
            this.ToolCredentialConnectionID = data.CredentialConnectionID;
            this.ToolCredentialDynamicDescription = data.CredentialDynamicDescription;
            this.ToolCredentialDynamicValue = data.CredentialDynamicValue;
            this.ToolCredentialConnectionGroup = data.CredentialConnectionGroup;
        }

        /// <summary>
        /// Inverse of LoadVPNCredentialInControls; the flag is written to OverrideVPNCredential and
        /// the password is re-encrypted into SafeVPNPassword.
        /// </summary>
        public void SaveVPNCredentialFromControls(CredentialOverrideData data)
        {
            this.OverrideVPNCredential = data.OverrideCredential;
            this.VPNUserName = data.UserName;
            this.VPNDomain = data.Domain;
            this.VPNPassword = data.Password;
            this.VPNPersonalConnectionID = data.PersonalCredentialConnectionID;
            this.VPNCredentialConnectionID = data.CredentialConnectionID;
            this.VPNCredentialDynamicDescription = data.CredentialDynamicDescription;
            this.VPNCredentialDynamicValue = data.CredentialDynamicValue;
            this.VPNCredentialConnectionGroup = data.CredentialConnectionGroup;
        }

        /// <summary>
        /// XmlSerializer calls this by the ShouldSerialize naming convention to decide whether to
        /// write Credentials. Credentials is written only when CredentialConnectionID equals this
        /// fixed identifier and is left out otherwise.
        /// </summary>
        public bool ShouldSerializeCredentials()
        {
            return (this.CredentialConnectionID == "0C0C8D0A-CE6D-40E7-84D0-343D488E2DBA");
        }

        /// <summary>
        /// All four password wrappers use this same key, so each Safe* value is decrypted with the
        /// key it was encrypted with.
        /// </summary>
        private static string Key()
        {
            return "{ENCRYPTION-KEY-PLACEHOLDER}";
        }
    }
}
