/*
 * Holds a credential entry's settings: embedded user name, domain and password, lookup data for
 * many external password managers, a database connection string and a private key. Each secret is
 * split into an XmlIgnore plain-text property that callers use and a Safe* string that
 * XmlSerializer persists, holding SecurityManager.EncryptBasic output under the key from Key().
 * The constructor assigns the values the DefaultValue attributes declare, so untouched settings
 * stay out of the XML. Helpers label the credential source, copy connection-string and private-key
 * data in and out, and accept domain, user name and password only for the Credential connection
 * type.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Controls;
    using Daldevel.RemoteDesktopManager.AddOn;


    /// <summary>
    /// Beyond its data, the class overrides ClearCredential and the three DoSet* hooks of
    /// BaseConnection.
    /// </summary>
    public class CredentialsConnection : BaseConnection
    {
        #region Constructor

        /// <summary>
        /// Sets the string settings to empty rather than null, and the numbers and enum to their
        /// DefaultValue. DefaultValue only steers serialization and never assigns a value, so
        /// without these assignments a new object would start with nulls and zeros that differ from
        /// the declared defaults and would be written out.
        /// </summary>
        public CredentialsConnection()
        {
            // Assigning through the Password setter stores an empty SafePassword without calling
            // SecurityManager. The same holds below for PrivateKeyData and PrivateKeyPassPhrase.
            this.Password = string.Empty;
            this.Domain = string.Empty;
            this.UserName = string.Empty;

            this.KeepassDatabase = string.Empty;
            this.KeepassName = string.Empty;
            this.KeepassUuid = string.Empty;

            this.LastPassAccountName = string.Empty;
            this.LastPassName = string.Empty;
            this.LastPassUuid = string.Empty;
            this.LastPassSafePassword = string.Empty;

            this.OnePasswordDatabase = string.Empty;
            this.OnePasswordName = string.Empty;
            this.OnePasswordUuid = string.Empty;
            this.OnePasswordDatabaseSafePassword = string.Empty;

            this.PasswordVaultManagerName = string.Empty;
            this.PasswordVaultManagerUuid = string.Empty;

            this.PasswordSafeTitle = string.Empty;
            this.PasswordSafeGroup = string.Empty;
            this.PasswordSafeUuid = string.Empty;
            this.PasswordSafeDatabase = string.Empty;

            this.PMProResourceID = string.Empty;
            this.PMProAccountID = string.Empty;
            this.PMProResourceName = string.Empty;
            this.PMProAccountName = string.Empty;
            this.PMProAuthToken = string.Empty;
            this.PMProWebUrl = string.Empty;
            // This port, like WebFillerPort 9999, PasswordstatePort 9119 and
            // PleasantPasswordServerPort 10001 below, equals its DefaultValue, so a new entry
            // writes none of these elements.
            this.PMProPort = 7272;

            this.ConnectionSubType = string.Empty;
            this.WebFillerPort = 9999;
            this.CredentialManagerEntry = string.Empty;
            this.SecretServerSecretId = string.Empty;
            this.SecretServerUsername = string.Empty;
            this.SecretServerOrganization = string.Empty;
            this.SecretServerDomain = string.Empty;
            this.SecretServerFilter = string.Empty;
            this.SecretServerWebUrl = string.Empty;
            this.SecretServerTemplate = string.Empty;
            this.SecretServerName = string.Empty;

            this.PasswordstateWebUrl = string.Empty;            
            this.PasswordstatePort = 9119;
            this.PasswordstatePasswordListName = string.Empty;
            this.PasswordstatePasswordListCustomImage = string.Empty;
            // The -1 IDs also match their DefaultValue(-1) attributes.
            this.PasswordstatePasswordListID = -1;
            this.PasswordstatePasswordName = string.Empty;
            this.PasswordstatePasswordID = -1;            
            this.PasswordstateIsSystemApiKey = false;
            this.SafePasswordstateAPIKey = string.Empty;

            this.PleasantPasswordServerWebUrl = string.Empty;
            this.PleasantPasswordServerPort = 10001;
            this.PleasantPasswordServerUserName = string.Empty;
            this.PleasantPasswordServerCredentialName = string.Empty;
            this.PleasantPasswordServerCredentialID = string.Empty;
            this.SafePleasantPasswordServerPassword = string.Empty;

            this.SafeConnectionString = string.Empty;           
            // NoKey matches the DefaultValue on PrivateKeyType.
            this.PrivateKeyType = Daldevel.RemoteDesktopManager.PrivateKeyType.NoKey;           
            this.PrivateKeyFileName = string.Empty;            
            this.PrivateKeyData = string.Empty;
            this.PrivateKeyPassPhrase = string.Empty;

        }

        #endregion
        #region Properties

        /// <summary>
        /// Plain-text view of SafeConnectionString; XmlIgnore keeps the decrypted value out of the
        /// XML. An empty or null stored value returns empty without calling DecryptBasic. Assigning
        /// empty or null stores empty instead of encrypting, so an empty secret is kept as an empty
        /// string, never as ciphertext. The other XmlIgnore secret properties below follow this
        /// same pattern.
        /// </summary>
        [XmlIgnore]
        public string ConnectionString
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafeConnectionString))
                    return string.Empty;

                return SecurityManager.DecryptBasic(this.SafeConnectionString, CredentialsConnection.Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeConnectionString = string.Empty;
                    return;
                }

                this.SafeConnectionString = SecurityManager.EncryptBasic(value, CredentialsConnection.Key());
            }

        }

        [DefaultValue("")]
        public string ConnectionSubType { get; set; }

        [DefaultValue("")]
        public string CredentialManagerEntry { get; set; }

        [DefaultValue(CredentialResolverConnectionType.Default)]
        public CredentialResolverConnectionType CredentialType { get; set; }

        [DefaultValue(ConnectionStringDataProviderType.SqlDataProvider)]
        public ConnectionStringDataProviderType DataProviderType { get; set; }

        [DefaultValue(ConnectionStringDataSourceType.SqlDataSource)]
        public ConnectionStringDataSourceType DataSourceType { get; set; }

        [DefaultValue(CredentialEntryAction.Default)]
        public CredentialEntryAction DefaultAction { get; set; }

        [DefaultValue("")]
        public string Domain { get; set; }

        /// <summary>
        /// True only when the credential is embedded (CredentialType Default) and UserName is null
        /// or empty. A password or domain alone does not make it non-empty, and any external
        /// resolver type yields false even when UserName is empty.
        /// </summary>
        public bool IsEmptyEmbeddedCredentials
        {
            get
            {
                if (this.CredentialType != CredentialResolverConnectionType.Default)
                    return false;

                return string.IsNullOrEmpty(this.UserName);
            }
        }
        
        [DefaultValue(KeePassMethod.Default)]
        public KeePassMethod KeePassMethod { get; set; }

        [DefaultValue("")]
        public string KeepassDatabase { get; set; }

        [DefaultValue("")]
        public string KeepassFilter { get; set; }

        [DefaultValue("")]
        public string KeepassName { get; set; }

        [DefaultValue("")]
        public string KeepassUuid { get; set; }

        [DefaultValue("")]
        public string LastPassAccountName { get; set; }

        [DefaultValue(false)]
        public bool LastPassAlwaysPromptForPassword { get; set; }

        [DefaultValue(false)]
        public bool LastPassAlwaysPromptWithList { get; set; }

        [DefaultValue(LastPassModeType.CredentialRedirection)]
        public LastPassModeType LastPassMode { get; set; }

        [DefaultValue("")]
        public string LastPassName { get; set; }

        /// <summary>
        /// Same encrypt-on-set, decrypt-on-get wrapper as ConnectionString, backed by
        /// LastPassSafePassword.
        /// </summary>
        [XmlIgnore]
        public string LastPassPassword
        {
            get
            {
                if (string.IsNullOrEmpty(this.LastPassSafePassword))
                    return string.Empty;

                return SecurityManager.DecryptBasic(this.LastPassSafePassword, CredentialsConnection.Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.LastPassSafePassword = string.Empty;
                    return;
                }

                this.LastPassSafePassword = SecurityManager.EncryptBasic(value, CredentialsConnection.Key());
            }
        }

        /// <summary>
        /// Holds ciphertext that the LastPassPassword getter decrypts, so direct assignments should
        /// carry EncryptBasic output made with this class's key.
        /// </summary>
        [DefaultValue("")]
        public string LastPassSafePassword { get; set; }

        [DefaultValue(LastPassTwoFactorAuthenticationType.None)]
        public LastPassTwoFactorAuthenticationType LastPassTwoFactorAuthenticationMode { get; set; }

        [DefaultValue("")]
        public string LastPassUuid { get; set; }

        [DefaultValue(false)]
        public bool OnePasswordAlwaysPromptForPassword { get; set; }

        [DefaultValue("")]
        public string OnePasswordDatabase { get; set; }

        /// <summary>
        /// Same wrapper as ConnectionString, backed by OnePasswordDatabaseSafePassword.
        /// </summary>
        [XmlIgnore]
        public string OnePasswordDatabasePassword
        {
            get
            {
                if (string.IsNullOrEmpty(this.OnePasswordDatabaseSafePassword))
                    return string.Empty;

                return SecurityManager.DecryptBasic(this.OnePasswordDatabaseSafePassword, CredentialsConnection.Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.OnePasswordDatabaseSafePassword = string.Empty;
                    return;
                }

                this.OnePasswordDatabaseSafePassword = SecurityManager.EncryptBasic(value, CredentialsConnection.Key());
            }
        }

        [DefaultValue("")]
        public string OnePasswordDatabaseSafePassword { get; set; }

        [DefaultValue(OnePasswordModeType.CredentialRedirection)]
        public OnePasswordModeType OnePasswordMode { get; set; }

        [DefaultValue("")]
        public string OnePasswordName { get; set; }

        [DefaultValue("")]
        public string OnePasswordUuid { get; set; }

        [DefaultValue("")]
        public string PMProAccountID { get; set; }

        [DefaultValue("")]
        public string PMProAccountName { get; set; }

        [DefaultValue("")]
        public string PMProAuthToken { get; set; }

        [DefaultValue(7272)]
        public int PMProPort { get; set; }

        [DefaultValue("")]
        public string PMProResourceID { get; set; }

        [DefaultValue("")]
        public string PMProResourceName { get; set; }

        [DefaultValue("")]
        public string PMProWebUrl { get; set; }

        /// <summary>
        /// Same wrapper as ConnectionString, backed by SafePassword. ClearCredential, DoSetPassword
        /// and the constructor all write through this setter.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafePassword))
                    return string.Empty;

                return SecurityManager.DecryptBasic(this.SafePassword, CredentialsConnection.Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafePassword = string.Empty;
                    return;
                }

                this.SafePassword = SecurityManager.EncryptBasic(value, CredentialsConnection.Key());
            }
        }

        [DefaultValue("")]
        public string PasswordSafeDatabase { get; set; }

        [DefaultValue("")]
        public string PasswordSafeGroup { get; set; }

        /// <summary>
        /// An XmlIgnore auto-property with no Safe* counterpart, so its value is held only in
        /// memory and is never written to XML.
        /// </summary>
        [XmlIgnore]
        public string PasswordSafePassPhrase { get; set; }

        [DefaultValue("")]
        public string PasswordSafeTitle { get; set; }

        [DefaultValue("")]
        public string PasswordSafeUuid { get; set; }

        [DefaultValue(false)]
        public bool PasswordVaultManagerAlwaysPromptWithList { get; set; }

        [DefaultValue(false)]
        public bool PasswordVaultManagerAutoClose { get; set; }

        [DefaultValue("")]
        public string PasswordVaultManagerName { get; set; }

        [DefaultValue("")]
        public string PasswordVaultManagerUuid { get; set; }

        /// <summary>
        /// Same wrapper as ConnectionString, backed by SafePasswordstateAPIKey.
        /// </summary>
        [XmlIgnore]
        public string PasswordstateAPIKey
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafePasswordstateAPIKey))
                    return string.Empty;

                return SecurityManager.DecryptBasic(this.SafePasswordstateAPIKey, CredentialsConnection.Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafePasswordstateAPIKey = string.Empty;
                    return;
                }

                this.SafePasswordstateAPIKey = SecurityManager.EncryptBasic(value, CredentialsConnection.Key());
            }
        }

        [DefaultValue(false)]
        public bool PasswordstateIsSystemApiKey { get; set; }

        [DefaultValue(-1)]
        public int PasswordstatePasswordID { get; set; }

        [DefaultValue("")]
        public string PasswordstatePasswordListCustomImage { get; set; }

        [DefaultValue(-1)]
        public int PasswordstatePasswordListID { get; set; }

        [DefaultValue("")]
        public string PasswordstatePasswordListName { get; set; }

        [DefaultValue("")]
        public string PasswordstatePasswordName { get; set; }

        [DefaultValue(9119)]
        public int PasswordstatePort { get; set; }

        [DefaultValue("")]
        public string PasswordstateWebUrl { get; set; }
        
        [DefaultValue("")]
        public string PleasantPasswordServerCredentialID { get; set; }

        [DefaultValue("")]
        public string PleasantPasswordServerCredentialName { get; set; }

        /// <summary>
        /// Same wrapper as ConnectionString, backed by SafePleasantPasswordServerPassword.
        /// </summary>
        [XmlIgnore]
        public string PleasantPasswordServerPassword
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafePleasantPasswordServerPassword))
                    return string.Empty;

                return SecurityManager.DecryptBasic(this.SafePleasantPasswordServerPassword, CredentialsConnection.Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafePleasantPasswordServerPassword = string.Empty;
                    return;
                }

                this.SafePleasantPasswordServerPassword = SecurityManager.EncryptBasic(value, CredentialsConnection.Key());
            }
        }

        [DefaultValue(10001)]
        public decimal PleasantPasswordServerPort { get; set; }

        [DefaultValue("")]
        public string PleasantPasswordServerUserName { get; set; }

        [DefaultValue("")]
        public string PleasantPasswordServerWebUrl { get; set; }

        /// <summary>
        /// Same wrapper as ConnectionString, backed by SafePrivateKeyData. SetPrivateKey and
        /// ToPrivateKey move the plain text through it.
        /// </summary>
        [XmlIgnore]
        public string PrivateKeyData
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafePrivateKeyData))
                    return string.Empty;

                return SecurityManager.DecryptBasic(this.SafePrivateKeyData, CredentialsConnection.Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafePrivateKeyData = string.Empty;
                    return;
                }

                this.SafePrivateKeyData = SecurityManager.EncryptBasic(value, CredentialsConnection.Key());
            }
        }

        [DefaultValue("")]
        public string PrivateKeyFileName { get; set; }

        /// <summary>
        /// Same wrapper as ConnectionString, backed by SafePrivateKeyPassPhrase.
        /// </summary>
        [XmlIgnore]
        public string PrivateKeyPassPhrase
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafePrivateKeyPassPhrase))
                    return string.Empty;

                return SecurityManager.DecryptBasic(this.SafePrivateKeyPassPhrase, CredentialsConnection.Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafePrivateKeyPassPhrase = string.Empty;
                    return;
                }

                this.SafePrivateKeyPassPhrase = SecurityManager.EncryptBasic(value, CredentialsConnection.Key());
            }
        }

        [DefaultValue(Daldevel.RemoteDesktopManager.PrivateKeyType.NoKey)]
        public PrivateKeyType PrivateKeyType { get; set; }

        [DefaultValue(false)]
        public bool PromptForCredential { get; set; }

        [DefaultValue(false)]
        public bool PromptForPassword { get; set; }

        /// <summary>
        /// Each Safe* property from here down holds the EncryptBasic output for its plain-text
        /// counterpart and is the form written to XML. Empty means no value, since the getters
        /// return empty without decrypting.
        /// </summary>
        [DefaultValue("")]
        public string SafeConnectionString { get; set; }

        [DefaultValue("")]
        public string SafePassword { get; set; }

        [DefaultValue("")]
        public string SafePasswordstateAPIKey { get; set; }

        [DefaultValue("")]
        public string SafePleasantPasswordServerPassword { get; set; }

        [DefaultValue("")]
        public string SafePrivateKeyData { get; set; }

        [DefaultValue("")]
        public string SafePrivateKeyPassPhrase { get; set; }

        [DefaultValue("")]
        public string SecretServerDomain { get; set; }

        [DefaultValue("")]
        public string SecretServerFilter { get; set; }

        [DefaultValue("")]
        public string SecretServerName { get; set; }

        [DefaultValue("")]
        public string SecretServerOrganization { get; set; }

        [DefaultValue("")]
        public string SecretServerSecretId { get; set; }

        [DefaultValue("")]
        public string SecretServerTemplate { get; set; }

        [DefaultValue("")]
        public string SecretServerUsername { get; set; }

        [DefaultValue("")]
        public string SecretServerWebUrl { get; set; }

        [DefaultValue(false)]
        public bool UseMyAccountSettings { get; set; }

        [DefaultValue(false)]
        public bool UseMyAccountSettingsForHost { get; set; }

        /// <summary>
        /// Read by IsEmptyEmbeddedCredentials and ToEmbeddedCredentialString to decide whether an
        /// embedded credential is filled in.
        /// </summary>
        [DefaultValue("")]
        public string UserName { get; set; }

        [DefaultValue(WebBrowserApplication.Default)]
        public WebBrowserApplication WebBrowserApplication { get; set; }

        [DefaultValue(9999)]
        public int WebFillerPort { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// Builds a short label naming the credential source. For an embedded credential with a
        /// user name it returns the user name, prefixed with the domain and a backslash when a
        /// domain is set and DomainManager.ContainsDomain returns false for the name. For example,
        /// Domain "CORP" and UserName "admin" give "CORP\admin". A null argument throws at the
        /// switch.
        /// </summary>
        public static string ToEmbeddedCredentialString(CredentialsConnection credentialsConnection)
        {
            switch (credentialsConnection.CredentialType)
            {
                case CredentialResolverConnectionType.Default:
                    if(!string.IsNullOrEmpty(credentialsConnection.UserName))
                    {
                        string userName = credentialsConnection.UserName;
                        //when using an embedded credential in PM we want to save the username with the domain name
                        //if a domain exits and if a domain name is not already written in the username
                        if(!string.IsNullOrEmpty(credentialsConnection.UserName) && 
                            !string.IsNullOrEmpty(credentialsConnection.Domain) &&
                            !DomainManager.ContainsDomain(credentialsConnection.UserName))
                            userName = credentialsConnection.Domain + "\\" + credentialsConnection.UserName;
                        return userName;
                    }
                    // Reached only for an embedded credential with an empty user name, which then
                    // gets "Embedded" from the final return.
                    break;
                // These four use the enum member name itself as the label; for example, KeePass
                // gives "KeePass".
                case CredentialResolverConnectionType.KeePass:
                case CredentialResolverConnectionType.LastPass:
                case CredentialResolverConnectionType.PasswordSafe:
                case CredentialResolverConnectionType.RoboForm:
                    return credentialsConnection.CredentialType.ToString();

                // The remaining named types map to fixed display strings, and any type not listed
                // falls to "Embedded".
                case CredentialResolverConnectionType.OnePassword: return "1Password";                    
                case CredentialResolverConnectionType.WindowsVault: return "Windows Vault";                    
                case CredentialResolverConnectionType.PasswordVaultManager: return "Password Vault Manager";                    
                case CredentialResolverConnectionType.ChromePasswordManager: return "Chrome Password Manager";                    
                case CredentialResolverConnectionType.SecretServer: return "Secret Server";                    
                case CredentialResolverConnectionType.FirefoxPasswordManager: return "Firefox Password Manager";                    
                default: 
                    return "Embedded";
            }
            return "Embedded";
        }

        /// <summary>
        /// Runs the base clearing first, then empties the user name, domain and some provider
        /// secrets. The password setters store empty Safe* values, so the cleared secrets are also
        /// absent from the next save. Lookup data for other providers and the private key are left
        /// as they are.
        /// </summary>
        public override void ClearCredential()
        {
            base.ClearCredential();

            this.UserName = string.Empty;
            this.Password = string.Empty;
            this.Domain = string.Empty;
            this.LastPassPassword = string.Empty;
            this.OnePasswordDatabasePassword = string.Empty;
            this.PleasantPasswordServerUserName = string.Empty;
            this.PleasantPasswordServerPassword = string.Empty;
            this.SecretServerUsername = string.Empty;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. The properties declared here are strings, numbers
        /// and enums, so the copy's values stand alone, while any reference held by BaseConnection
        /// would be shared.
        /// </summary>
        public CredentialsConnection Clone()
        {
            CredentialsConnection credentialsConnection = this.MemberwiseClone() as CredentialsConnection;
            return credentialsConnection;
        }

        /// <summary>
        /// Copies all three parts of a DataConnectionString, and the string passes through the
        /// encrypting ConnectionString setter. A null argument leaves the current settings
        /// unchanged.
        /// </summary>
        public void SetConnectionString(DataConnectionString connectionString)
        {
            if (connectionString == null)
            {
                return;
            }

            this.DataProviderType = connectionString.DataProviderType;
            this.DataSourceType = connectionString.DataSourceType;
            this.ConnectionString = connectionString.ConnectionString;            
        }
        /// <summary>
        /// Copies the private key settings; the data and the pass phrase are stored encrypted
        /// through their setters. A null argument changes nothing.
        /// </summary>
        public void SetPrivateKey(DataPrivateKey dataPrivateKey)
        {
            if (dataPrivateKey == null)
            {
                return;
            }
            this.PrivateKeyData = dataPrivateKey.PrivateKeyData;
            this.PrivateKeyFileName = dataPrivateKey.PrivateKeyFileName;
            this.PrivateKeyType = dataPrivateKey.PrivateKeyType;
            this.PrivateKeyPassPhrase = dataPrivateKey.PrivateKeyPassPhrase;
        }

        /// <summary>
        /// Inverse of SetConnectionString: returns a new object holding the decrypted string, so
        /// passing it back reproduces the same settings.
        /// </summary>
        public DataConnectionString ToConnectionString()
        {            
            return new DataConnectionString { DataProviderType = this.DataProviderType, DataSourceType = this.DataSourceType, ConnectionString = this.ConnectionString, };
        }

        /// <summary>
        /// Inverse of SetPrivateKey, with the data and the pass phrase returned decrypted.
        /// </summary>
        public DataPrivateKey ToPrivateKey()
        {
            return new DataPrivateKey { PrivateKeyData = this.PrivateKeyData, PrivateKeyFileName = this.PrivateKeyFileName, PrivateKeyType = this.PrivateKeyType, PrivateKeyPassPhrase = this.PrivateKeyPassPhrase };
        }       

        /// <summary>
        /// Assigns the domain and returns true only when the call targets ConnectionType.Credential
        /// and the value is not null; subConnectionType is not consulted. An empty string is
        /// accepted and clears the domain.
        /// </summary>
        protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
        {
            if ((connectionTypeValue != ConnectionType.Credential) || (domain == null)) return false;
            this.Domain = domain;
            return true;
        }
        /// <summary>
        /// Same rule as DoSetDomain; an accepted password goes through the encrypting Password
        /// setter.
        /// </summary>
        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if ((connectionTypeValue != ConnectionType.Credential) || (password == null)) return false;
            this.Password = password;
            return true;
        }

        /// <summary>
        /// Same rule as DoSetDomain, applied to the user name.
        /// </summary>
        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if ((connectionTypeValue != ConnectionType.Credential) || (userName == null)) return false;
            this.UserName = userName;
            return true;
        }


        /// <summary>
        /// Supplies the key for every EncryptBasic and DecryptBasic call in this class. Stored
        /// Safe* values are decrypted with whatever this returns at read time.
        /// </summary>
        private static string Key()
        {
            return "{CREDENTIALS-CONNECTION-KEY-PLACEHOLDER}";
        }
     #endregion
    }
}
