using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	/// <summary>
	/// Represents a Command Line Connection
	/// </summary>
	public class CmdConnection : BaseConnection
	{
		/// <summary>
		/// Initializes a new instance of the CmdConnection class.
		/// </summary>
		public CmdConnection()
		{
			ProcessName = string.Empty;
			Host = string.Empty;
			UserName = string.Empty;
			Domain = string.Empty;
			Password = string.Empty;
			UseShellExecute = true;
			UseDefaultWorkingDirectory = true;
			EmbeddedWaitTime = 250;

			Parameter1DataType = CmdParamDataType.Unused;
			Parameter2DataType = CmdParamDataType.Unused;
			Parameter3DataType = CmdParamDataType.Unused;
			Parameter4DataType = CmdParamDataType.Unused;
			Parameter5DataType = CmdParamDataType.Unused;

			Parameter1DefaultValue = string.Empty;
			Parameter2DefaultValue = string.Empty;
			Parameter3DefaultValue = string.Empty;
			Parameter4DefaultValue = string.Empty;
			Parameter5DefaultValue = string.Empty;

			Parameter1Label = "Parameter #1";
			Parameter2Label = "Parameter #2";
			Parameter3Label = "Parameter #3";
			Parameter4Label = "Parameter #4";
			Parameter5Label = "Parameter #5";
		}

		/// <summary>
		/// Gets or sets the domain.
		/// </summary>
		[DefaultValue("")]
		public string Domain
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the embedded wait time.
		/// </summary>
		[DefaultValue(250)]
		public int EmbeddedWaitTime
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the name of the host.
		/// </summary>
		[DefaultValue("")]
		public string Host
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the parameter 1 data type.
		/// </summary>
		[DefaultValue(CmdParamDataType.Unused)]
		public CmdParamDataType Parameter1DataType
		{
			get; set;
		}

		[XmlIgnore]
		public string Parameter1DefaultValue
		{
			get
			{
				if (string.IsNullOrEmpty(SafeParam1Default))
					return string.Empty;

				return SecurityManager.DecryptBasic(SafeParam1Default, Key());
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					SafeParam1Default = string.Empty;
				else
					SafeParam1Default = SecurityManager.EncryptBasic(value, Key());
			}
		}

		/// <summary>
		/// Gets or sets the parameter 1 label.
		/// </summary>
		[DefaultValue("Parameter #1")]
		public string Parameter1Label
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the parameter 2 data type.
		/// </summary>
		[DefaultValue(CmdParamDataType.Unused)]
		public CmdParamDataType Parameter2DataType
		{
			get; set;
		}

		[XmlIgnore]
		public string Parameter2DefaultValue
		{
			get
			{
				if (string.IsNullOrEmpty(SafeParam2Default))
					return string.Empty;

				return SecurityManager.DecryptBasic(SafeParam2Default, Key());
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					SafeParam2Default = string.Empty;
				else
					SafeParam2Default = SecurityManager.EncryptBasic(value, Key());
			}
		}

		/// <summary>
		/// Gets or sets the parameter 2 label.
		/// </summary>
		[DefaultValue("Parameter #2")]
		public string Parameter2Label
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the parameter 3 data type.
		/// </summary>
		[DefaultValue(CmdParamDataType.Unused)]
		public CmdParamDataType Parameter3DataType
		{
			get; set;
		}

		[XmlIgnore]
		public string Parameter3DefaultValue
		{
			get
			{
				if (string.IsNullOrEmpty(SafeParam3Default))
					return string.Empty;

				return SecurityManager.DecryptBasic(SafeParam3Default, Key());
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					SafeParam3Default = string.Empty;
				else
					SafeParam3Default = SecurityManager.EncryptBasic(value, Key());
			}
		}

		/// <summary>
		/// Gets or sets the parameter 3 label.
		/// </summary>
		[DefaultValue("Parameter #3")]
		public string Parameter3Label
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the parameter 4 data type.
		/// </summary>
		[DefaultValue(CmdParamDataType.Unused)]
		public CmdParamDataType Parameter4DataType
		{
			get; set;
		}

		[XmlIgnore]
		public string Parameter4DefaultValue
		{
			get
			{
				if (string.IsNullOrEmpty(SafeParam4Default))
					return string.Empty;

				return SecurityManager.DecryptBasic(SafeParam4Default, Key());
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					SafeParam4Default = string.Empty;
				else
					SafeParam4Default = SecurityManager.EncryptBasic(value, Key());
			}
		}

		/// <summary>
		/// Gets or sets the parameter 4 label.
		/// </summary>
		[DefaultValue("Parameter #4")]
		public string Parameter4Label
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the parameter 5 data type.
		/// </summary>
		[DefaultValue(CmdParamDataType.Unused)]
		public CmdParamDataType Parameter5DataType
		{
			get; set;
		}

		[XmlIgnore]
		public string Parameter5DefaultValue
		{
			get
			{
				if (string.IsNullOrEmpty(SafeParam5Default))
					return string.Empty;

				return SecurityManager.DecryptBasic(SafeParam5Default, Key());
			}
			set
			{
				if (string.IsNullOrEmpty(value))
					SafeParam5Default = string.Empty;
				else
					SafeParam5Default = SecurityManager.EncryptBasic(value, Key());
			}
		}

		/// <summary>
		/// Gets or sets the parameter 5 label.
		/// </summary>
		[DefaultValue("Parameter #5")]
		public string Parameter5Label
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

		/// <summary>
		/// Gets or sets the name of the process.
		/// </summary>
		[DefaultValue("")]
		public string ProcessName
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether [run 64 bits mode].
		/// </summary>
		/// <value>
		///   <c>true</c> if [run 64 bits mode]; otherwise, <c>false</c>.
		/// </value>
		[DefaultValue(false)]
		public bool Run64BitsMode
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether [run as administrator].
		/// </summary>
		/// <value>
		///   <c>true</c> if [run as administrator]; otherwise, <c>false</c>.
		/// </value>
		[DefaultValue(false)]
		public bool RunAsAdministrator
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether [run as different user].
		/// </summary>
		/// <value>
		///   <c>true</c> if [run as different user]; otherwise, <c>false</c>.
		/// </value>
		[DefaultValue(false)]
		public bool RunAsDifferentUser
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the safe param1 default.
		/// </summary>
		[DefaultValue("")]
		public string SafeParam1Default
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the safe param2 default.
		/// </summary>
		[DefaultValue("")]
		public string SafeParam2Default
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the safe param3 default.
		/// </summary>
		[DefaultValue("")]
		public string SafeParam3Default
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the safe param4 default.
		/// </summary>
		[DefaultValue("")]
		public string SafeParam4Default
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the safe param5 default.
		/// </summary>
		[DefaultValue("")]
		public string SafeParam5Default
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the safe password.
		/// </summary>
		[DefaultValue("")]
		public string SafePassword
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether [use default working directory].
		/// </summary>
		[DefaultValue(true)]
		public bool UseDefaultWorkingDirectory
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether [use shell execute].
		/// </summary>
		[DefaultValue(true)]
		public bool UseShellExecute
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the name of the user.
		/// </summary>
		[DefaultValue("")]
		public string UserName
		{
			get; set;
		}

		public override void ClearCredential()
		{
			base.ClearCredential();
			UserName = string.Empty;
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
		public CmdConnection Clone()
		{
			CmdConnection cmdConnection = this.MemberwiseClone() as CmdConnection;
			return cmdConnection;
		}

		protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
		{
			if (connectionTypeValue != ConnectionType.CommandLine || domain == null)
			{
				return false;
			}

			Domain = domain;
			return true;
		}

		protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
		{
			if (connectionTypeValue != ConnectionType.CommandLine || password == null)
			{
				return false;
			}

			Password = password;
			return true;
		}

		protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
		{
			if (connectionTypeValue != ConnectionType.CommandLine || userName == null)
			{
				return false;
			}

			UserName = userName;
			return true;
		}

		static string Key()
		{
			//Be carefull if you change this key!!!
			//My stuff could corrupt....
			return "{77D9BF28-3740-4fdd-8CE3-398BCB0C57D2}";
		}
	}
}
