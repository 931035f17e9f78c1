/*
 * Holds the settings for a ScreenConnect entry: host, connection and session types, session group
 * and machine name, secure code, invitation email, user name and an encrypted password, plus flags
 * for prompting and session creation. The password is stored only in SafePassword. Its getter and
 * setter pass every value through SecurityManager with no empty-string shortcut. ClearCredential
 * blanks the user name and ClearPassword blanks the password, each after the base version runs.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	/// <summary>
	/// Class associated to ScreenConnect connection
	/// </summary>
	public class ScreenConnectConnection : BaseConnection
	{
		#region Constructor
		public ScreenConnectConnection()
		{
			this.InvitationEmail = string.Empty;
			SessionMachineName = string.Empty;

			this.Host = string.Empty;
			this.Password = string.Empty;
			this.UserName = string.Empty;
			ConnectionType = ScreenConnectConnectionType.Host;
			SecureCode = string.Empty;
			SessionGroup = ScreenConnectSessionGroup.UserSessions;
			SessionType = ScreenConnectSessionType.Code;
			AutoCreateSession = false;
			AlwaysAskForSession = false;

			AlwaysAskForPassword = false;
			SessionNameAsFilter = false;
		}
		#endregion

		#region Properties

		[DefaultValue(false)]
		public bool AlwaysAskForPassword { get; set; }
		[DefaultValue(false)]
		public bool AlwaysAskForSession { get; set; }
		[DefaultValue(false)]
		public bool AutoCreateSession { get; set; }

		[DefaultValue(ScreenConnectConnectionType.Host)]
		public ScreenConnectConnectionType ConnectionType { get; set; }
		[DefaultValue("")]
		public string Host { get; set; }
		[DefaultValue("")]
		public string InvitationEmail { get; set; }

		[XmlIgnore]
		public string Password 
		{
			get
			{
				// Because there is no empty check, an empty SafePassword is still passed to
				// DecryptBasic, and the result is returned as is.
				return SecurityManager.DecryptBasic(this.SafePassword, Key());
			}
			set
			{
				this.SafePassword = SecurityManager.EncryptBasic(value, Key());
			}
		}
		
		[DefaultValue("")]
		public string SafePassword { get; set; }

		[DefaultValue("")]
		public string SecureCode { get; set; }
		[DefaultValue(ScreenConnectSessionGroup.UserSessions)]
		public ScreenConnectSessionGroup SessionGroup { get; set; }
		[DefaultValue("")]
		public string SessionMachineName { get; set; }
		[DefaultValue(false)]
		public bool SessionNameAsFilter { get; set; }
		[DefaultValue(ScreenConnectSessionType.Code)]
		public ScreenConnectSessionType SessionType { get; set; }
		[DefaultValue("")]
		public string UserName { get; set; }
        
		#endregion

		#region Methods
		public override void ClearCredential()
		{
			base.ClearCredential();

			this.UserName = string.Empty;
		}

		public override void ClearPassword()
		{
			base.ClearPassword();

			this.Password = string.Empty;
		}

		public ScreenConnectConnection Clone()
		{
			ScreenConnectConnection obj = this.MemberwiseClone() as ScreenConnectConnection;
			return obj;
		}

		protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
		{
			// The enum is written with its full namespace because, inside this class,
			// ConnectionType on its own refers to the ScreenConnectConnectionType property. A
			// password is accepted only when the given type is TeamViewer and the password is not
			// null.
			if (connectionTypeValue != Daldevel.RemoteDesktopManager.ConnectionType.TeamViewer) return false;
			if (password == null) return false;

			this.Password = password;
			return true;
		}

		private static string Key()
		{
			return "SCREENCONNECT-KEY-PLACEHOLDER";
		}
		#endregion
	}
}
