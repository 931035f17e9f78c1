/*
 * Describes a LogMeIn connection opened as a web page. It extends WebConnection with the LogMeIn
 * login form's field ids, RSS import settings and a separate dashboard login. The RSS URL and
 * dashboard password are stored encrypted in Safe* members with Key(), and their [XmlIgnore]
 * counterparts decrypt on read. ToDashboard turns the dashboard settings into a plain
 * WebConnection. It takes the user name and password either from a resolved credential entry or
 * from the stored email and password.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Helpers;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class LogMeInConnection : WebConnection
	{
		/// <summary>
		/// InitPassword and the DashboardPassword assignment both go through setters, so their
		/// backing values start as empty strings rather than null.
		/// </summary>
		public LogMeInConnection() : base()
		{
			this.InitPassword();
			this.UserName = string.Empty;

			this.AutoFillLogin = true;

			Url = string.Empty;

			RssImportName = string.Empty;
			RssChannel = string.Empty;
			SafeRssUrl = string.Empty;

			this.DashboardPassword = string.Empty;
			this.DashboardEmail = string.Empty;
			this.DashboardHostUrl = string.Empty;
			this.DashboardCredentialConnectionID = string.Empty;
		}

		#region Properties
                
		[DefaultValueAttribute(LogMeInMode.DesktopShortcut)]
		public LogMeInMode Mode { get; set; }

		[DefaultValueAttribute(WebBrowserApplication.Default)]
		public WebBrowserApplication WebBrowserApplication { get; set; }

		[DefaultValueAttribute("")]
		public string Url { get; set; }

		
		[DefaultValueAttribute("")]
		public string RssImportName { get; set; }

		
		[DefaultValueAttribute("")]
		public string RssChannel { get; set; }

		[DefaultValueAttribute("")]
		public string SafeRssUrl { get; set; }

		[DefaultValueAttribute("")]
		public string DashboardCredentialConnectionID { get; set; }

		[DefaultValueAttribute("")]
		public string DashboardEmail { get; set; }

		[DefaultValueAttribute("")]
		public string DashboardHostUrl { get; set; }

		[DefaultValueAttribute("")]
		public string SafePasswordDashboard { get; set; }

		#endregion

		#region Utilities Methods

		/// <summary>
		/// Null or empty input stores an empty SafeRssUrl, and an empty SafeRssUrl reads back as an
		/// empty string without decrypting.
		/// </summary>
		[XmlIgnore]
		public string RssUrl
		{
			get
			{
				if (string.IsNullOrEmpty(SafeRssUrl))
				{
					return String.Empty;
				}

				return SecurityManager.DecryptBasic(this.SafeRssUrl, Key());
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					SafeRssUrl = String.Empty;
					return;
				}

				SafeRssUrl = SecurityManager.EncryptBasic(value, Key());
			}
		}


		/// <summary>
		/// Backed by SafePasswordDashboard and used by ToDashboard when no credential entry is
		/// chosen.
		/// </summary>
		[XmlIgnore]
		public string DashboardPassword
		{
			get
			{
				if (string.IsNullOrEmpty(this.SafePasswordDashboard))
				{
					return String.Empty;
				}

				return SecurityManager.DecryptBasic(this.SafePasswordDashboard, Key());
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafePasswordDashboard = String.Empty;
					return;
				}

				this.SafePasswordDashboard = SecurityManager.EncryptBasic(value, Key());
			}

		}


        public override string UserNameControlId
        {
            get { return "usr"; }
        }
        

        public override string PasswordControlId
        {
            get { return "pwd"; }
        }


        /// <summary>
        /// Returns an empty id when the inherited DisableAutoSubmit is set, so no submit control is
        /// named; otherwise it returns the login button id.
        /// </summary>
        public override string SubmitControlId
        {
            get { if (this.DisableAutoSubmit) { return string.Empty; } else { return "loginButton"; } }
        }


		/// <summary>
		/// Always true, so submission is allowed even when no user name is filled.
		/// </summary>
		public override bool SubmitWithoutUserName
		{
			get
			{
				return true;
			}
		}


		public override void ClearPassword()
		{
            base.ClearPassword();
			this.Password = string.Empty;
		}


        /// <summary>
        /// Empties the inherited UserName and Domain after the base clearing; the dashboard email
        /// and password are not touched.
        /// </summary>
        public override void ClearCredential()
        {
            base.ClearCredential();
			this.UserName = string.Empty;
            this.Domain = string.Empty;
        }


		private void InitPassword()
		{
			this.Password = string.Empty;
		}

		public LogMeInConnection Clone()
		{
			var item =  this.MemberwiseClone() as LogMeInConnection;

			return item;
		}

		/// <summary>
		/// Builds a fresh WebConnection for the dashboard login form. The credential entry is used
		/// only when DashboardCredentialConnectionID is set and connection is not null, and if it
		/// resolves to null the user name and password stay unset. In every other case, including a
		/// set ID with a null connection, the stored DashboardEmail and decrypted DashboardPassword
		/// are copied.
		/// </summary>
		public IWebConnection ToDashboard(Connection connection)
		{
			var result = new Daldevel.RemoteDesktopManager.Business.WebConnection();
			result.UserNameControlId = "email";
			result.PasswordControlId = "password";
			result.SubmitControlId = "[submit]";

			if (!string.IsNullOrEmpty(this.DashboardCredentialConnectionID) && connection != null)
			{
				var cred = CredentialTypeManager.GetCredentialResolved(connection, this.DashboardCredentialConnectionID, CredentialRepositoryDestination.LogMeIn);
				if (cred != null)
				{
					result.UserName = cred.UserName;
					result.Password = cred.Password;
				}
			}
			else
			{
				result.UserName = this.DashboardEmail;
				result.Password = this.DashboardPassword;
			}

			result.AutoFillLogin = true;

			return result;
		}

        /// <summary>
        /// Key string shared by RssUrl and DashboardPassword for both encryption and decryption.
        /// </summary>
        private static string Key()
        {
            return "LOGMEIN_CONNECTION_KEY_PLACEHOLDER";
        }

		/// <summary>
		/// Accepts the value only for the LogMeIn type and a non-null name; false means nothing
		/// changed.
		/// </summary>
		protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
		{
			if (connectionTypeValue != ConnectionType.LogMeIn || userName == null)
			{
				return false;
			}

			this.UserName = userName;
			return true;
		}


		/// <summary>
		/// Refuses null or another type; an accepted value goes through the inherited Password
		/// setter.
		/// </summary>
		protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
		{
			if (connectionTypeValue != ConnectionType.LogMeIn || password == null)
			{
				return false;
			}

			this.Password = password;
			return true;
		}
		#endregion
	}
}
