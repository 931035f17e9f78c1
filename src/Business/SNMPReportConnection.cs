/*
 * Holds the settings for an SNMP report: host, version, command, OIDs, MIB options and the v3
 * security fields. The community string and the authentication and privacy passphrases are kept
 * only in encrypted form in their Safe properties, which are what XML serialization writes. The
 * constructor starts from version V1, a Walk command and the community "public", with the other
 * strings empty.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	/// <summary>
	/// Class associated to SNMP Report connection
	/// </summary>
	public class SNMPReportConnection : BaseConnection
	{
		#region Constructor
		public SNMPReportConnection()
		{
			this.Host = string.Empty;
			this.Version = SnmpVersion.V1;
			this.Command = SnmpCommand.Walk;
			this.Community = "public";
			this.AuthenticationProtocol = SnmpAuthenticationProtocol.None;
			// Assigning empty here still runs the value through EncryptBasic, because these
			// passphrase setters have no empty-string check.
			this.AuthenticationPassphrase = string.Empty;
			this.SecurityEngineID = string.Empty;
			this.ContextEngineID = string.Empty;
			this.SecurityLevel = SnmpSecurityLevel.None;
			this.ContextName = string.Empty;
			this.SecurityName = string.Empty;
			this.PrivacyProtocol = SnmpPrivacyProtocol.None;
			this.PrivacyPassphrase = string.Empty;
			this.DestinationEngine = SnmpDestinationEngine.NotSpecified;
			this.PromptForOptions = false;
			this.TrimMIBNames = true;
			this.MIBDirectory = string.Empty;
			this.OIDs = string.Empty;
		}
		#endregion

		#region Properties

		[XmlIgnore]
		public string AuthenticationPassphrase
		{
			get
			{
				// Empty stored text reads back as empty without decryption.
				if (string.IsNullOrEmpty(this.SafeAuthenticationPassphrase))
					return string.Empty;

				return SecurityManager.DecryptBasic(this.SafeAuthenticationPassphrase, Key());
			}
			set
			{
				// Every value, including null or empty, goes to EncryptBasic, and whatever it
				// returns becomes SafeAuthenticationPassphrase.
				this.SafeAuthenticationPassphrase = SecurityManager.EncryptBasic(value, Key());
			}
		}

		[DefaultValue(SnmpAuthenticationProtocol.None)]
		public SnmpAuthenticationProtocol AuthenticationProtocol { get; set; }

		[DefaultValue(SnmpCommand.Walk)]
		public SnmpCommand Command { get; set; }

		[XmlIgnore]
		public string Community
		{
			get
			{
				// An empty stored community reads back as "public", so an entry deserialized
				// without SafeCommunity behaves like a freshly constructed one.
				if (string.IsNullOrEmpty(this.SafeCommunity)) return "public";
				return SecurityManager.DecryptBasic(this.SafeCommunity, Key());
			}
			set
			{
				this.SafeCommunity = SecurityManager.EncryptBasic(value, Key());
			}
		}

		[DefaultValue("")]
		public string ContextEngineID { get; set; }

		[DefaultValue("")]
		public string ContextName { get; set; }

		[DefaultValue(SnmpDestinationEngine.NotSpecified)]
		public SnmpDestinationEngine DestinationEngine { get; set; }

		[DefaultValue("")]
		public string Host { get; set; }

		[DefaultValue("")]
		public string MIBDirectory { get; set; }

		[DefaultValue("")]
		public string OIDs { get; set; }

		[XmlIgnore]
		public string PrivacyPassphrase
		{
			get
			{
				if (string.IsNullOrEmpty(this.SafePrivacyPassphrase))
					return string.Empty;

				return SecurityManager.DecryptBasic(this.SafePrivacyPassphrase, Key());
			}
			set
			{
				// As with the authentication passphrase, the value goes to EncryptBasic without an
				// empty check.
				this.SafePrivacyPassphrase = SecurityManager.EncryptBasic(value, Key());
			}
		}

		[DefaultValue(SnmpPrivacyProtocol.None)]
		public SnmpPrivacyProtocol PrivacyProtocol { get; set; }

		[DefaultValue(false)]
		public bool PromptForOptions { get; set; }

		[DefaultValue(true)]
		public bool TrimMIBNames { get; set; }

		[DefaultValue("")]
		public string SafeAuthenticationPassphrase { get; set; }

		[DefaultValue("")]
		public string SafeCommunity { get; set; }

		[DefaultValue("")]
		public string SafePassword { get; set; }

		[DefaultValue("")]
		public string SafePrivacyPassphrase { get; set; }

		[DefaultValue("")]
		public string SecurityEngineID { get; set; }

		[DefaultValue(SnmpSecurityLevel.None)]
		public SnmpSecurityLevel SecurityLevel { get; set; }

		[DefaultValue("")]
		public string SecurityName { get; set; }

		[DefaultValue(SnmpVersion.V1)]
		public SnmpVersion Version { get; set; }
		#endregion

		#region Methods
		public SNMPReportConnection Clone()
		{
			SNMPReportConnection obj = this.MemberwiseClone() as SNMPReportConnection;
			return obj;
		}

		private static string Key()
		{
			return "{SNMP-REPORT-KEY-PLACEHOLDER}";
		}
		#endregion
	}
}
