/*
 * Holds the settings of the Azure storage explorer add-on and converts them to and from XML text
 * with one shared XmlSerializer. The account shared key is kept encrypted through AddOnServices
 * with the constant from Key(), and only the encrypted form is serialized. FromXml and ToXml use
 * UTF-8 in both directions.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace RemoteDesktopManager.AddOn.AzureStorageExplorerAddOn
{
	[XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
	public class AzureStorageExplorerConfiguration
	{
		#region Variables

		private static XmlSerializer serializer;

		#endregion

		#region Constructors

		/// <summary>
		/// These constructor values match the DefaultValue attributes. XmlSerializer omits elements
		/// that hold their default values, so on reading they come back as these values.
		/// </summary>
		public AzureStorageExplorerConfiguration()
		{
			UseSSL = true;
			ShowLocalFiles = true;
			LocalPath = string.Empty;
			Container = string.Empty;
			SafeAccountSharedKey = string.Empty;
		}

		#endregion

		#region Properties

		public string AccountName { get; set; }

		/// <summary>
		/// A null or empty stored value reads as empty, and an empty value clears the stored key
		/// without encrypting.
		/// </summary>
		[XmlIgnore]
		public string AccountSharedKey
		{
			get
			{
				if (string.IsNullOrEmpty(SafeAccountSharedKey))
				{
					return string.Empty;
				}

				return AddOnServices.Decrypt(SafeAccountSharedKey, Key());
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					SafeAccountSharedKey = string.Empty;
					return;
				}

				SafeAccountSharedKey = AddOnServices.Encrypt(value, Key());
			}
		}

		[DefaultValue("")]
		public string Container { get; set; }

		[DefaultValue("")]
		public string LocalPath { get; set; }

		[DefaultValue("")]
		public string SafeAccountSharedKey { get; set; }

		[DefaultValue(false)]
		public bool ShowFilesInTreeView { get; set; }

		[DefaultValue(true)]
		public bool ShowLocalFiles { get; set; }

		[DefaultValue(false)]
		public bool UseDevelopmentStorage { get; set; }

		[DefaultValue(true)]
		public bool UseSSL { get; set; }

		[DefaultValue(false)]
		public bool UseXLargeImageForRoot { get; set; }

		/// <summary>
		/// Created on first use and then reused, because building an XmlSerializer for a type is
		/// costly.
		/// </summary>
		private static XmlSerializer Serializer
		{
			get
			{
				if (serializer == null)
				{
					serializer = new XmlSerializer(typeof (AzureStorageExplorerConfiguration));
				}

				return serializer;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Null or empty text gives a configuration with constructor defaults. Any other text must
		/// be XML this serializer accepts, or Deserialize throws.
		/// </summary>
		public static AzureStorageExplorerConfiguration FromXml(String parameters)
		{
			if (String.IsNullOrEmpty(parameters))
			{
				return new AzureStorageExplorerConfiguration();
			}


			using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
			{
				return (AzureStorageExplorerConfiguration) Serializer.Deserialize(stream);
			}
		}

		/// <summary>
		/// The stream bytes are decoded as UTF-8, the same encoding FromXml uses to read them back.
		/// </summary>
		public String ToXml()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				Serializer.Serialize(stream, this);
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		private static string Key()
		{
			return "{AZURE-STORAGE-EXPLORER-KEY-PLACEHOLDER}";
		}

		#endregion
	}
}
