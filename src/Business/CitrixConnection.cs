using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using WFICALib;

namespace Daldevel.RemoteDesktopManager.Business
{
	/// <summary>
	/// Represents a connection to a Citrix server.
	/// </summary>
	public class CitrixConnection : WebConnection
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CitrixConnection"/> class.
		/// </summary>
		public CitrixConnection()
		{
			DesiredColor = ICAColorDepth.Color24Bit;
			ScreenSize = CitrixScreenSize.Default;
			EncryptionStrength = CitrixEncryptionStrength.Basic;
			InitPassword();

			FileName = string.Empty;
			FileData = null;
			Host = string.Empty;

			Domain = string.Empty;
			UserName = string.Empty;
			ServerIni = string.Empty;
			ClientIni = string.Empty;
			EmbeddedConfiguration = string.Empty;
			Url = string.Empty;

			ApplicationName = string.Empty;
			ApplicationPath = string.Empty;
			ApplicationWorkingFolder = string.Empty;
			ConfigFileName = string.Empty;

			EnableCompression = true;
			EnableAudioMapping = true;
			BitmapCaching = true;
		}

		/// <summary>
		/// Gets or sets the name of the application.
		/// </summary>
		[DefaultValue("")]
		public string ApplicationName
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the path to the application.
		/// </summary>
		[DefaultValue("")]
		public string ApplicationPath
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the application working folder.
		/// </summary>
		[DefaultValue("")]
		public string ApplicationWorkingFolder
		{
			get; set;
		}

		[DefaultValue(true)]
		public bool BitmapCaching
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the type of the citrix.
		/// </summary>
		/// <value>
		/// The type of the citrix.
		/// </value>
		[DefaultValue(CitrixType.ConfigFileName)]
		public CitrixType CitrixType
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the client ini.
		/// </summary>
		[DefaultValue("")]
		public string ClientIni
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the name of the config file.
		/// </summary>
		[DefaultValue("")]
		public string ConfigFileName
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the color of the desired.
		/// </summary>
		[DefaultValue(ICAColorDepth.Color24Bit)]
		public ICAColorDepth DesiredColor
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether [disable CTRL alt del].
		/// </summary>
		[DefaultValue(true)]
		public bool DisableCtrlAltDel
		{
			get; set;
		}

		[DefaultValue("")]
		public string EmbeddedConfiguration
		{
			get; set;
		}

		[DefaultValue(true)]
		public bool EnableAudioMapping
		{
			get; set;
		}

		[DefaultValue(true)]
		public bool EnableCompression
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the encryption strength.
		/// </summary>
		[DefaultValue(CitrixEncryptionStrength.Basic)]
		public CitrixEncryptionStrength EncryptionStrength
		{
			get; set;
		}

		[DefaultValue((string)null)]
		public byte[] FileData
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		[DefaultValue("")]
		public string FileName
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether [force external application].
		/// </summary>
		[DefaultValue(false)]
		public bool ForceExternalApplication
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the host.
		/// </summary>
		[DefaultValue("")]
		public string Host
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the file data is compressed.
		/// </summary>
		[DefaultValue(false)]
		public bool IsCompressed
		{
			get; set;
		}

		[XmlIgnore]
		public override string Password
		{
			get
			{
				if (string.IsNullOrEmpty(SafePassword))
					return string.Empty;

				return SecurityManager.DecryptBasic(SafePassword, Key());
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					SafePassword = string.Empty;
				else
					SafePassword = SecurityManager.EncryptBasic(value, Key());
			}
		}

		public override string PasswordControlId
		{
			get { return "password"; }
		}

		/// <summary>
		/// Gets or sets the port.
		/// </summary>
		[DefaultValue(0)]
		public int Port
		{
			get; set;
		}

		public int ScreenHeight
		{
			get
			{
				return Consts.CITRIX_SCREEN_HEIGHT[(int)ScreenSize];
			}
		}

		/// <summary>
		/// Gets or sets the size of the screen.
		/// </summary>
		[DefaultValue(CitrixScreenSize.Default)]
		public CitrixScreenSize ScreenSize
		{
			get; set;
		}

		public int ScreenWidth
		{
			get
			{
				return Consts.CITRIX_SCREEN_WIDTH[(int)ScreenSize];
			}
		}

		/// <summary>
		/// Gets or sets the server ini.
		/// </summary>
		[DefaultValue("")]
		public string ServerIni
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether [show desktop toolbar].
		/// </summary>
		[DefaultValue(false)]
		public bool ShowDesktopToolbar
		{
			get; set;
		}

		public override string SubmitControlId
		{
			get
			{
				if (DisableAutoSubmit)
				{
					return string.Empty;
				}

				return "btnLogin";
			}
		}

		/// <summary>
		/// Gets or sets the URL.
		/// </summary>
		[DefaultValue("")]
		public string Url
		{
			get; set;
		}

		public override string UserNameControlId
		{
			get { return "user"; }
		}

		/// <summary>
		/// Gets or sets the web browser application.
		/// </summary>
		[DefaultValue(WebBrowserApplication.Default)]
		public WebBrowserApplication WebBrowserApplication
		{
			get; set;
		}

		public static string ToCitrixHres(CitrixConnection citrixConnection, CitrixScreenSize screenSize)
		{
			return ToCitrixHresInt(citrixConnection, screenSize).ToString();
		}

		public static long ToCitrixHresInt(CitrixConnection citrixConnection, CitrixScreenSize screenSize)
		{
			if (screenSize == CitrixScreenSize.CurrentScreenSize)
			{
				return Screen.PrimaryScreen.Bounds.Width;
			}

			if (citrixConnection.ScreenWidth > 0)
			{
				return citrixConnection.ScreenWidth;
			}

			return 0xFFFFFFFF;
		}

		public static string ToCitrixVres(CitrixConnection citrixConnection, CitrixScreenSize screenSize)
		{
			return ToCitrixVresInt(citrixConnection, screenSize).ToString();
		}

		public static long ToCitrixVresInt(CitrixConnection citrixConnection, CitrixScreenSize screenSize)
		{
			if (screenSize == CitrixScreenSize.CurrentScreenSize)
			{
				return Screen.PrimaryScreen.Bounds.Height;
			}

			if (citrixConnection.ScreenHeight > 0)
			{
				return citrixConnection.ScreenHeight;
			}

			return 0xFFFFFFFF;
		}

		public override void ClearCredential()
		{
			base.ClearCredential();

			UserName = string.Empty;
			Password = string.Empty;
			Domain = string.Empty;
		}

		public override void ClearPassword()
		{
			base.ClearPassword();

			Password = string.Empty;
		}

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns></returns>
		public CitrixConnection Clone()
		{
			CitrixConnection citrixConnection = this.MemberwiseClone() as CitrixConnection;
			return citrixConnection;
		}

		protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
		{
			switch (connectionTypeValue)
			{
				case ConnectionType.ICA:
				case ConnectionType.CitrixWeb:
					if (domain == null)
					{
						return false;
					}
					Domain = domain;
					DisableCtrlAltDel = true; //ctrl alt del is disabled by default when a credential is specified.
					return true;
			}

			return false;
		}

		protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
		{
			switch (connectionTypeValue)
			{
				case ConnectionType.ICA:
				case ConnectionType.CitrixWeb:
					if (password == null)
					{
						return false;
					}
					Password = password;
					return true;
			}

			return false;
		}

		protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
		{
			switch (connectionTypeValue)
			{
				case ConnectionType.ICA:
				case ConnectionType.CitrixWeb:
					if (userName == null)
					{
						return false;
					}
					UserName = userName;
					DisableCtrlAltDel = true; //ctrl alt del is disabled by default when a credential is specified.
					return true;
			}

			return false;
		}

		static string Key()
		{
			//Be carefull if you change this key!!!
			//My stuff could corrupt....
			return "{DEC5891B-0E61-4995-81FE-9F9F1AF000BF}";
		}

		void InitPassword()
		{
			Password = string.Empty;
		}
	}
}
