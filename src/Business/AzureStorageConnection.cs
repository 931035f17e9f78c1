/*
 * Holds the settings of an Azure storage account connection: the account name, the
 * development-storage and SSL switches, and a shared key that is stored only in encrypted form.
 * AccountSharedKey encrypts and decrypts through SecurityManager with the constant from Key(),
 * while SafeAccountSharedKey carries the cipher text through XML serialization.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class AzureStorageConnection : BaseConnection
	{
		#region Constructors

		/// <summary>
		/// UseSSL starts true to match its DefaultValue(true). AccountName and SafeAccountSharedKey
		/// are left null.
		/// </summary>
		public AzureStorageConnection()
		{
			UseSSL = true;
		}

		#endregion

		#region Properties

		public string AccountName { get; set; }

		/// <summary>
		/// A null or empty SafeAccountSharedKey reads as empty, and an empty value clears it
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

				return SecurityManager.DecryptBasic(SafeAccountSharedKey, Key());
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					SafeAccountSharedKey = string.Empty;
					return;
				}

				SafeAccountSharedKey = SecurityManager.EncryptBasic(value, Key());
			}
		}

		public string SafeAccountSharedKey { get; set; }

		[DefaultValue(false)]
		public bool UseDevelopmentStorage { get; set; }

		[DefaultValue(true)]
		public bool UseSSL { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// This is a shallow copy; inherited reference fields are shared with the original.
		/// </summary>
		public AzureStorageConnection Clone()
		{
			AzureStorageConnection connection = MemberwiseClone() as AzureStorageConnection;

			return connection;
		}

		private static string Key()
		{
			return "{AZURE-STORAGE-CONNECTION-KEY-PLACEHOLDER}";
		}

		#endregion
	}
}
