/*
 * Holds the saved settings of one FTP connection, covering host, port, transfer mode, TLS/SSL,
 * proxy, SSH tunnel and private-key options. Each secret is stored twice. The password, proxy
 * password, SSH tunnel password, key data and pass phrase each have a plain [XmlIgnore] property
 * that encrypts on set and decrypts on get through SecurityManager with Key(). Each also has a
 * Safe* string, which is what XML serialization writes. The constructor gives most settings the
 * same value as their DefaultValue attribute, so XmlSerializer leaves those members out of the XML
 * until they change.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using Rebex.Net;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager;

namespace Daldevel.RemoteDesktopManager.Business
{
	#region Ftp

	public class FtpConnection : BaseConnection
	{
		#region public property

		/// <summary>
		/// Held in plain text in memory only: XmlIgnore keeps it out of the saved XML, and it has
		/// no Safe* counterpart.
		/// </summary>
		[XmlIgnore]
		public string SessionPassword { get; set; }

		/// <summary>
		/// Plain view of SafePassword. A null or empty value stores an empty SafePassword without
		/// calling the encryptor, and any other value is stored encrypted with Key(). An empty or
		/// null SafePassword reads back as an empty string without decrypting, so a cleared
		/// password never comes back as null.
		/// </summary>
		[XmlIgnore]
		public string Password
		{
			get
			{
				if (string.IsNullOrEmpty(this.SafePassword))
				{
					return String.Empty;
				}

				return SecurityManager.DecryptBasic(this.SafePassword, Key());
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafePassword = String.Empty;
					return;
				}

				this.SafePassword = SecurityManager.EncryptBasic(value, Key());
			}

		}

		/// <summary>
		/// Same encrypt-on-set, decrypt-on-get pattern as Password, backed by SafePrivateKeyData;
		/// only the encrypted key text reaches the XML.
		/// </summary>
		[XmlIgnore]
		public string PrivateKeyData
		{
			get
			{
				if (string.IsNullOrEmpty(this.SafePrivateKeyData))
				{
					return String.Empty;
				}

				return SecurityManager.DecryptBasic(this.SafePrivateKeyData, Key());
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafePrivateKeyData = String.Empty;
					return;
				}

				this.SafePrivateKeyData = SecurityManager.EncryptBasic(value, Key());
			}

		}

		/// <summary>
		/// Backed by SafePrivateKeyPassPhrase with the same empty-string shortcut in both
		/// directions.
		/// </summary>
		[XmlIgnore]
		public string PrivateKeyPassPhrase
		{
			get
			{
				if (string.IsNullOrEmpty(this.SafePrivateKeyPassPhrase))
				{
					return String.Empty;
				}

				return SecurityManager.DecryptBasic(this.SafePrivateKeyPassPhrase, Key());
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafePrivateKeyPassPhrase = String.Empty;
					return;
				}

				this.SafePrivateKeyPassPhrase = SecurityManager.EncryptBasic(value, Key());
			}

		}

		/// <summary>
		/// Backed by SafeProxyPassword; the proxy user name and domain beside it are stored in
		/// plain text.
		/// </summary>
		[XmlIgnore]
		public string ProxyPassword
		{
			get
			{
				if (string.IsNullOrEmpty(this.SafeProxyPassword))
				{
					return String.Empty;
				}

				return SecurityManager.DecryptBasic(this.SafeProxyPassword, Key());
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafeProxyPassword = String.Empty;
					return;
				}

				this.SafeProxyPassword = SecurityManager.EncryptBasic(value, Key());
			}

		}

		/// <summary>
		/// Backed by SafeFtpSshPassword; the SSH tunnel host, port and user name are stored in
		/// plain text.
		/// </summary>
		[XmlIgnore]
		public string FtpSshPassword
		{
			get
			{
				if (string.IsNullOrEmpty(this.SafeFtpSshPassword))
				{
					return String.Empty;
				}

				return SecurityManager.DecryptBasic(this.SafeFtpSshPassword, Key());
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafeFtpSshPassword = String.Empty;
					return;
				}

				this.SafeFtpSshPassword = SecurityManager.EncryptBasic(value, Key());
			}

		}


		/// <summary>
		/// Rebex runtime objects that XmlIgnore keeps out of the saved settings; the constructor
		/// starts both TlsParameters and SshSession as null.
		/// </summary>
		[XmlIgnore]
		public TlsParameters TlsParameters { get; set; }

		[XmlIgnore]
		public SshSession SshSession { get; set; }

		#endregion

		#region Manage Clear Password / Credential

        /// <summary>
        /// Runs the base clearing first, then empties Password, which through its setter empties
        /// SafePassword. The proxy, SSH tunnel and private-key secrets are left as they are.
        /// </summary>
        public override void ClearPassword()
        {
			base.ClearPassword();
            this.Password = string.Empty;
        }


        /// <summary>
        /// Beyond the base clearing, only the user name is emptied; the password stays unless
        /// ClearPassword is called.
        /// </summary>
        public override void ClearCredential()
        {
			base.ClearCredential();
            this.UserName = string.Empty;
        }

		#endregion

        #region public constructor

		/// <summary>
		/// Some secrets are reset through their Safe* member and others through the plain setter.
		/// Both routes end with an empty Safe* string, because the setters skip encryption for
		/// empty input.
		/// </summary>
		public FtpConnection() : base()
		{
            Directory = string.Empty;
			Host = string.Empty;
			this.SafePassword = string.Empty;
			SessionName = string.Empty;
			UserName = string.Empty;

			OtherParams = String.Empty;

            Encryption = FtpEncryption.NoEncryption;
			SecurityType = FtpSecurityType.NoSecurity;
			AllowedSuite = FtpAllowedSuite.AllCiphers;			

			this.SafeProxyPassword = string.Empty;
			ProxyUserName = String.Empty;
			ProxyDomain = String.Empty;
			ProxyUrl = String.Empty;

			Port = 21;
			ProxyPort = 3128;
			ProxyType = FtpProxyType.Socks4;
			ProxyAuthentication = ProxyAuthenticationType.Basic;
			ProxyBypassOnLocal = false;

			AllowCopy = true;
			PassiveMode = true;
			ClearCommandChannel = true;
			SSL = true;
			TLS = true;
			CertificatePath = string.Empty;
			MaxDownloadSpeed = 100;
			MaxUploadSpeed = 100;
			TransferType = FtpTransferType.Binary;

			PrivateKeyType = PrivateKeyType.NoKey;

			PrivateKeyFileName = string.Empty;
			PrivateKeyData = string.Empty;
			PrivateKeyPassPhrase = string.Empty;

			UseFtpOverSsh = false;
			FtpSshHost = string.Empty;
			FtpSshPort = 23;
			FtpSshUserName = string.Empty;
			FtpSshPassword = string.Empty;
			FtpSshAlwaysAskForPassword = false;

			LocalPath = String.Empty;
			ShowLocalFiles = true;

			// Runtime sessions start empty for every new or deserialized object.
			this.TlsParameters = null;
			this.SshSession = null;

			this.Timeout = 30;
		}

		#endregion

		#region Properties

		[DefaultValueAttribute(false)]
		public bool AlwaysAskForPassword { get; set; }

		[DefaultValueAttribute(false)]
		public bool Anonymous { get; set; }

		[DefaultValueAttribute("")]
		public string Directory { get; set; }

		[DefaultValueAttribute(21)]
		public int Port { get; set; }

		/// <summary>
		/// The constructor does not assign Protocol, so a new object holds the enum's zero value
		/// until it is set.
		/// </summary>
		[DefaultValueAttribute(FtpProtocol.Ftp)]
		public FtpProtocol Protocol { get; set; }

		[DefaultValueAttribute(true)]
		public bool AllowCopy { get; set; }

		[DefaultValueAttribute(true)]
		public bool PassiveMode { get; set; }

		[DefaultValueAttribute(true)]
		public bool ClearCommandChannel { get; set; }

		[DefaultValueAttribute(true)]
		public bool SSL { get; set; }

		[DefaultValueAttribute(true)]
		public bool TLS { get; set; }

		[DefaultValueAttribute(FtpSecurityType.NoSecurity)]
		public FtpSecurityType SecurityType { get; set; }

		[DefaultValueAttribute(FtpAllowedSuite.AllCiphers)]
		public FtpAllowedSuite AllowedSuite { get; set; }

		[DefaultValueAttribute(FtpEncryption.NoEncryption)]
		public FtpEncryption Encryption { get; set; }

		[DefaultValueAttribute(FtpApplication.Default)]
		public FtpApplication Application { get; set; }

		[DefaultValueAttribute("")]
		public string CertificatePath { get; set; }

		[DefaultValueAttribute(PrivateKeyType.NoKey)]
		public PrivateKeyType PrivateKeyType { get; set; }

		[DefaultValueAttribute("")]
		public string PrivateKeyFileName { get; set; }

		[DefaultValueAttribute("")]
		public string ProxyUrl { get; set; }

		[DefaultValueAttribute(FtpProxyType.Socks4)]
		public FtpProxyType ProxyType { get; set; }

		[DefaultValueAttribute(3128)]
		public int ProxyPort { get; set; }

		[DefaultValueAttribute("")]
		public string ProxyUserName { get; set; }

		[DefaultValueAttribute("")]
		public string ProxyDomain { get; set; }

		[DefaultValueAttribute(ProxyAuthenticationType.Basic)]
		public ProxyAuthenticationType ProxyAuthentication { get; set; }

		[DefaultValueAttribute(false)]
		public bool ProxyBypassOnLocal { get; set; }

		[DefaultValueAttribute(false)]
		public bool UseLargeBuffers { get; set; }

		[DefaultValueAttribute(false)]
		public bool ModeZ { get; set; }

		[DefaultValueAttribute(false)]
		public bool UseProxy { get; set; }

		[DefaultValueAttribute(30)]
		public int Timeout { get; set; }

		[DefaultValueAttribute("")]
		public string LocalPath { get; set; }

		[DefaultValueAttribute(true)]
		public bool ShowLocalFiles { get; set; }

		[DefaultValueAttribute(false)]
		public bool SecureTransfers { get; set; }

		[DefaultValueAttribute(false)]
		public bool ShowFilesInTreeView { get; set; }
     
		[DefaultValueAttribute(FtpLoggingLevel.Info)]
		public FtpLoggingLevel LoggingLevel { get; set; }

		[DefaultValueAttribute(100)]
		public int MaxDownloadSpeed { get; set; }

		[DefaultValueAttribute(100)]
		public int MaxUploadSpeed { get; set; }

		[DefaultValueAttribute(FtpTransferType.Binary)]
		public FtpTransferType TransferType { get; set; }

		[DefaultValueAttribute(false)]
		public bool UseFtpOverSsh { get; set; }

		[DefaultValueAttribute("")]
		public string FtpSshHost { get; set; }

		[DefaultValueAttribute(23)]
		public int FtpSshPort { get; set; }

		[DefaultValueAttribute("")]
		public string FtpSshUserName { get; set; }

		[DefaultValueAttribute(false)]
		public bool FtpSshAlwaysAskForPassword { get; set; }

		[DefaultValueAttribute("")]
		public string OtherParams { get; set; }

		[DefaultValueAttribute("")]
		public string SessionName { get; set; }

		[DefaultValueAttribute("")]
		public string UserName { get; set; }

		/// <summary>
		/// Encrypted forms written to XML. When assigning these directly, use only text produced by
		/// SecurityManager.EncryptBasic with this class's Key(), since the plain getters pass any
		/// non-empty value to DecryptBasic.
		/// </summary>
		[DefaultValueAttribute("")]
		public string SafePassword { get; set; }

		[DefaultValueAttribute("")]
		public string Host { get; set; }

		[DefaultValueAttribute("")]
		public string SafeProxyPassword { get; set; }

		[DefaultValueAttribute("")]
		public string SafePrivateKeyData { get; set; }

		[DefaultValueAttribute("")]
		public string SafePrivateKeyPassPhrase { get; set; }

		[DefaultValueAttribute("")]
		public string SafeFtpSshPassword { get; set; }
		

		#endregion

		/// <summary>
		/// Copies the key settings into a new DataPrivateKey. PrivateKeyData and
		/// PrivateKeyPassPhrase are read through their getters, so they leave this method
		/// decrypted.
		/// </summary>
		public DataPrivateKey ToPrivateKey()
		{
			var privateKey = new DataPrivateKey();
			privateKey.PrivateKeyData = this.PrivateKeyData;
			privateKey.PrivateKeyFileName = this.PrivateKeyFileName;
			privateKey.PrivateKeyType = this.PrivateKeyType;
            privateKey.PrivateKeyPassPhrase = this.PrivateKeyPassPhrase;

			return privateKey;
		}


		/// <summary>
		/// Reverse of ToPrivateKey: the plain key data and pass phrase are re-encrypted by the
		/// setters. A null argument returns without changing anything, and null secrets inside it
		/// become empty Safe* strings.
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
		/// Supplies the key string passed to SecurityManager for every encrypted member of this
		/// class. Values saved under one key are decrypted with whatever this returns, so the two
		/// must stay the same.
		/// </summary>
		private static string Key()
		{
			return "FTP_CONNECTION_KEY_PLACEHOLDER";
		}

		/// <summary>
		/// MemberwiseClone makes a shallow copy: value settings and strings are copied, but the
		/// TlsParameters and SshSession references are shared with the original.
		/// </summary>
		public FtpConnection Clone()
		{
			var item =  this.MemberwiseClone() as FtpConnection;

			return item;
		}

        /// <summary>
        /// Accepts the value only when the requested type is Ftp and the name is not null; an empty
        /// string is accepted and clears the name. A false return means this object was not
        /// changed, and subConnectionType is not consulted.
        /// </summary>
        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if (connectionTypeValue != ConnectionType.Ftp || userName == null)
            {
                return false;
            }

            this.UserName = userName;
            return true;
        }


        /// <summary>
        /// Same checks as DoSetUserName. The accepted password goes through the Password setter, so
        /// an empty one empties SafePassword and any other is stored encrypted.
        /// </summary>
        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if (connectionTypeValue != ConnectionType.Ftp || password == null)
            {
                return false;
            }

            this.Password = password;
            return true;
        }
	}

    #endregion Ftp
}
