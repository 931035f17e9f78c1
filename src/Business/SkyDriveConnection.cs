/*
 * Holds the settings for a SkyDrive entry: Live ID, encrypted password, default and local
 * directories, and display flags. The password is kept only in SafePassword and is converted
 * through SecurityManager with the key from Key(). The DoSet overrides map generic credentials
 * onto this class and accept them only for SkyDrive connections, with the user name going into
 * LiveID.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	/// <summary>
	/// Class associated to SkyDrive connection
	/// </summary>
	public class SkyDriveConnection : BaseConnection
	{
		#region Constructor
		public SkyDriveConnection()
		{
			this.LiveID = string.Empty;
			this.Password = string.Empty;
			this.DefaultDirectory = string.Empty;
			this.ShowFilesInTreeView = false;
			this.AlwaysAskForPassword = false;

			this.LocalPath = string.Empty;
			this.ShowLocalFiles = true;
		}
		#endregion

		#region Properties
		[DefaultValue("")]
		public string DefaultDirectory { get; set; }
		[DefaultValue("")]
		public string LiveID { get; set; }
		[DefaultValue("")]
		public string LocalPath { get; set; }

		[XmlIgnore]
		public string Password
		{
			get
			{
				// Empty stored text reads back as empty, and null or empty input stores empty, so
				// neither case reaches SecurityManager.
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
		[DefaultValue("")]
		public string SafePassword { get; set; }
		[DefaultValue(false)]
		public bool AlwaysAskForPassword { get; set; }
		[DefaultValue(false)]
		public bool ShowFilesInTreeView { get; set; }
		[DefaultValue(true)]
		public bool ShowLocalFiles { get; set; }
		#endregion

		#region Methods
		public SkyDriveConnection Clone()
		{
			// Shallow copy of every field, inherited ones included.
			SkyDriveConnection obj = this.MemberwiseClone() as SkyDriveConnection;
			return obj;
		}

		protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
		{
			if (connectionTypeValue != ConnectionType.SkyDrive) return false;
			if (userName == null) return false;

			// There is no separate user name field, so the Live ID takes that role; a null value
			// is refused and false is returned.
			this.LiveID = userName;
			return true;
		}

		protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
		{
			if (connectionTypeValue != ConnectionType.SkyDrive) return false;
			if (password == null) return false;

			this.Password = password;
			return true;
		}

		private static string Key()
		{
			return "{SKYDRIVE-KEY-PLACEHOLDER}";
		}
		#endregion
	}
}
