using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	/// <summary>
	/// Represents a configuration for a Windows Explorer Connection.
	/// </summary>
	public class WindowsExplorerConfiguration
	{
		static XmlSerializer serializer;

		/// <summary>
		/// Initializes a new instance of the <see cref="WindowsExplorerConfiguration"/> class.
		/// </summary>
		public WindowsExplorerConfiguration()
		{
			Host = string.Empty;
			UserName = string.Empty;
			Domain = string.Empty;
			Password = string.Empty;
			ViewStyle = FileViewStyle.LargeIcons;
		}

		/// <summary>
		/// Gets or sets the folder that will be displayed at startup.
		/// </summary>
		public string Folder
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether [hide navigation pane].
		/// </summary>
		public bool HideNavigationPane
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the host.
		/// </summary>
		/// <value>
		/// The host.
		/// </value>
		[DefaultValue("")]
		public string Host
		{
			get; set;
		}

		[XmlIgnore]
		public string Password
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

		[DefaultValue("")]
		public string SafePassword
		{
			get;set;
		}

		[DefaultValue("")]
		public string Domain
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the name of the user.
		/// </summary>
		/// <value>
		/// The name of the user.
		/// </value>
		[DefaultValue("")]
		public string UserName
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the view style displayed.
		/// </summary>
		[DefaultValue(FileViewStyle.LargeIcons)]
		public FileViewStyle ViewStyle
		{
			get; set;
		}

		static XmlSerializer Serializer
		{
			get
			{
				if (serializer == null)
				{
					serializer = new XmlSerializer(typeof(WindowsExplorerConfiguration));
				}

				return serializer;
			}
		}

		public static WindowsExplorerConfiguration FromXml(string parameters)
		{
			if (string.IsNullOrEmpty(parameters))
			{
				return new WindowsExplorerConfiguration();
			}

			using (MemoryStream memStream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
			{
				return Serializer.Deserialize(memStream) as WindowsExplorerConfiguration;
			}
		}

		public string ToXml()
		{
			using (MemoryStream memStream = new MemoryStream())
			{
				Serializer.Serialize(memStream, this);

				return Encoding.UTF8.GetString(memStream.ToArray());
			}
		}

		static string Key()
		{
			//Be carefull if you change this key!!!
			//My stuff could corrupt....
			return "{8F94A5F4-9753-462d-8D30-F9FAF9939BFD}";
		}
	}
}
