/*
 * Describes how to run something under other credentials: a credential source, a linked credential
 * connection ID, a user name, a domain, an encrypted password and a prompt flag. The password is
 * kept only in SafePassword. The DoSet overrides ignore the connection type passed in and instead
 * refuse values while CredentialSource is None.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class RunAsConnection : BaseConnection
	{
		#region Constructor
		public RunAsConnection()
		{
			this.CredentialSource = RunAsCredentialSource.None;
			this.CredentialConnectionID = string.Empty;
			this.UserName = string.Empty;
			this.Domain = string.Empty;
			this.Password = string.Empty;
			this.PromptForCredentials = false;
		}
		#endregion

		#region Properties
		[DefaultValue("")]
		public string CredentialConnectionID { get; set; }
		[DefaultValue(RunAsCredentialSource.None)]
		public RunAsCredentialSource CredentialSource { get; set; }
		[DefaultValue("")]
		public string Domain { get; set; }

		[XmlIgnore]
		public string Password 
		{
			get
			{
				// Empty stored text reads back as empty without decryption. The setter likewise
				// stores empty for null or empty input rather than encrypting it.
				if (string.IsNullOrEmpty(this.SafePassword))
					return string.Empty;

				return SecurityManager.DecryptBasic(this.SafePassword, Key());
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					this.SafePassword = String.Empty;
					return;
				}

				this.SafePassword = SecurityManager.EncryptBasic(value, Key());
			}
		}

		[DefaultValue(false)]
		public bool PromptForCredentials { get; set; }
		[DefaultValue("")]
		public string SafePassword { get; set; }
		[DefaultValue("")]
		public string UserName { get; set; }
		#endregion

		#region Methods

		public override void ClearCredential()
		{
			base.ClearCredential();

			// Unlike the host entry, clearing credentials here also blanks the password and the
			// linked credential connection ID.
			this.UserName = string.Empty;
			this.Password = string.Empty;
			this.Domain = string.Empty;
			this.CredentialConnectionID = string.Empty;
		}

		public override void ClearPassword()
		{
			base.ClearPassword();

			this.Password = string.Empty;
		}

		public RunAsConnection Clone()
		{
			RunAsConnection obj = this.MemberwiseClone() as RunAsConnection;

			return obj;
		}

		protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
		{
			// A source of None causes the value to be rejected and false to be returned; a null
			// value is rejected as well.
			if (this.CredentialSource == RunAsCredentialSource.None) return false;
			if (domain == null) return false;

			this.Domain = domain;
			return true;
		}

		protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
		{
			if (this.CredentialSource == RunAsCredentialSource.None) return false;
			if (password == null) return false;

			this.Password = password;
			return true;
		}

		protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
		{
			if (this.CredentialSource == RunAsCredentialSource.None) return false;
			if (userName == null) return false;

			this.UserName = userName;
			return true;
		}

		private static string Key()
		{
			return "{RUN-AS-KEY-PLACEHOLDER}";
		}
		#endregion
	}
}
