/*
 * Holds the settings for a Hyper-V connection: host, machine name and ID, instance count, and a
 * user name, domain and password. The password is kept encrypted in SafePassword, which XML
 * serialization writes, while the [XmlIgnore] Password property encrypts and decrypts it through
 * SecurityManager with Key(). The DoSet* overrides accept a value only when the requested
 * connection type is HyperV.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class HyperVConnection : BaseConnection
	{
		/// <summary>
		/// Null or empty input stores an empty SafePassword without encryption, and an empty
		/// SafePassword reads back as an empty string.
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
		/// InstanceCount starts at 1, the same as its DefaultValue, so an unchanged count is left
		/// out of the XML.
		/// </summary>
		public HyperVConnection()
			:base()
		{
			InstanceCount = 1;

			SafePassword = string.Empty;
			Host = string.Empty;
			Domain = string.Empty;
			UserName = string.Empty;

			MachineID = string.Empty;
			MachineName = string.Empty;
		}

		/// <summary>
		/// Shallow copy; the members declared in this class are strings and an int, so the copy
		/// shares no mutable state through them.
		/// </summary>
		public HyperVConnection Clone()
		{
			var item = MemberwiseClone() as HyperVConnection;

			return item;
		}

		#region Properties

		[DefaultValueAttribute(1)]
		public int InstanceCount { get; set; }
		
		[DefaultValueAttribute("")]
		public string UserName { get; set; }

		[DefaultValueAttribute("")]
		public string Domain { get; set; }

		[DefaultValueAttribute("")]
		public string SafePassword { get; set; }

		#endregion

		[DefaultValueAttribute("")]
		public string MachineName { get; set; }

		[DefaultValueAttribute("")]
		public string MachineID { get; set; }

		[DefaultValueAttribute("")]
		public string Host { get; set; }

        public override void ClearPassword()
        {
			base.ClearPassword();
            this.Password = string.Empty;
        }


        /// <summary>
        /// Empties the domain along with the user name after the base clearing; the password stays
        /// unless ClearPassword is called.
        /// </summary>
        public override void ClearCredential()
        {
			base.ClearCredential();
            this.UserName = string.Empty;
			this.Domain = string.Empty;
        }

		/// <summary>
		/// Key string used for both encrypting and decrypting SafePassword.
		/// </summary>
		private static string Key()
		{
			return "HYPERV_CONNECTION_KEY_PLACEHOLDER";
		}

        /// <summary>
        /// Each DoSet* override returns false and changes nothing when the type is not HyperV or
        /// the value is null; an empty string is accepted.
        /// </summary>
        protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
        {
            if (connectionTypeValue != ConnectionType.HyperV || domain == null)
            {
                return false;
            }

            this.Domain = domain;
            return true;
        }


        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if (connectionTypeValue != ConnectionType.HyperV || userName == null)
            {
                return false;
            }

            this.UserName = userName;
            return true;
        }


        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if (connectionTypeValue != ConnectionType.HyperV || password == null)
            {
                return false;
            }

            this.Password = password;
            return true;
        }
	}
}
