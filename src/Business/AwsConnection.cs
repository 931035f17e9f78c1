/*
 * Holds the settings of an AWS connection: an access key id, a friendly name and a secret key that
 * is kept only in encrypted form. SecretAccessKey encrypts on set and decrypts on get through
 * SecurityManager, using the constant string returned by Key(). Only SafeSecretAccessKey is
 * written by XML serialization.
 */
using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class AwsConnection : BaseConnection
	{
		#region Constructors

		/// <summary>
		/// Starting every string as empty matches the DefaultValue("") attributes, so elements left
		/// out of the XML deserialize to the same empty values.
		/// </summary>
		public AwsConnection()
		{
			AccessKeyId = string.Empty;
			FriendlyName = string.Empty;
			SafeSecretAccessKey = string.Empty;
		}

		#endregion

		#region Properties

		[DefaultValue("")]
		public string AccessKeyId { get; set; }

		[DefaultValue("")]
		public string FriendlyName { get; set; }

		[DefaultValue("")]
		public string SafeSecretAccessKey { get; set; }

		/// <summary>
		/// An empty or null value clears the stored cipher text rather than encrypting it, and an
		/// empty stored value reads back as empty. Decryption only works if Key() returns the same
		/// string that was used to encrypt.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string SecretAccessKey
		{
			get
			{
				if (string.IsNullOrEmpty(SafeSecretAccessKey))
				{
					return string.Empty;
				}

				return SecurityManager.DecryptBasic(SafeSecretAccessKey, Key());
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					SafeSecretAccessKey = string.Empty;
					return;
				}

				SafeSecretAccessKey = SecurityManager.EncryptBasic(value, Key());
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// MemberwiseClone gives a shallow copy, so reference-typed fields, including those
		/// inherited from BaseConnection, are shared with the original.
		/// </summary>
		public AwsConnection Clone()
		{
			return MemberwiseClone() as AwsConnection;
		}

		private static string Key()
		{
			return "{AWS-CONNECTION-KEY-PLACEHOLDER}";
		}

		#endregion
	}
}
