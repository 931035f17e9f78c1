/*
 * Holds one prompted report parameter: its data type, label, number, name and default value. The
 * default value is kept only in encrypted form in SafeParamDefault, which is the property XML
 * serialization writes. ParameterDefaultValue is XmlIgnore'd; it encrypts on set and decrypts on
 * get through SecurityManager, using the fixed key string from Key().
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Connections
{
	/// <summary>
	/// Classed used to prompt for report parameter (support Texbox, DateTime and Integer)
	/// </summary>
	public class DataReportParameter
	{
		public DataReportParameter()
		{
			ParameterDataType = DataReportParamDataType.Unused;
			ParameterDefaultValue = string.Empty;
			ParameterLabel = string.Empty;
			ParameterNumber = 0;
		}

		[DefaultValue(DataReportParamDataType.Unused)]
		public DataReportParamDataType ParameterDataType { get; set; }

		[XmlIgnore]
		public string ParameterDefaultValue 
		{
			get
			{
				// An empty stored value reads back as empty without calling the decryptor.
				if (string.IsNullOrEmpty(this.SafeParamDefault))
					return string.Empty;

				return SecurityManager.DecryptBasic(this.SafeParamDefault, Key());
			}
			set
			{
				// Null or empty input stores an empty string rather than encrypted text, so the
				// getter's empty check then returns empty.
				if (String.IsNullOrEmpty(value))
				{
					this.SafeParamDefault = String.Empty;
					return;
				}

				this.SafeParamDefault = SecurityManager.EncryptBasic(value, Key());
			}
		}
		[DefaultValue("")]
		public string ParameterLabel { get; set; }
		[DefaultValue(0)]
		public int ParameterNumber { get; set; }
		public string ParameterName { get; set; }

		[DefaultValue("")]
		public string SafeParamDefault { get; set; }

		private static string Key()
		{
			return "{REPORT-PARAMETER-KEY-PLACEHOLDER}";
		}
	}
}
