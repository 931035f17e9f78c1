/*
 * Protects a data source's connections with one passphrase shared by its users. Configure asks for
 * the passphrase and builds a stamp, the text STAMP encrypted with the prepared passphrase and an
 * empty-GUID salt, which is stored in the data source configuration. The passphrase itself is kept
 * per data source in an encrypted .shk file in the local application directory. Initialize checks
 * the stamp against that file, then against a registry value, then against what the user types.
 * Encrypt and Decrypt use the prepared passphrase, salted with each connection's ID.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security;
using System.Windows.Forms;

using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Microsoft.Win32;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class SharedPasswordSecurityProvider : SecurityProviderBase
	{
        /// <summary>
        /// XML-serialized contents of the .shk file, which is itself saved encrypted by
        /// SaveKeyData.
        /// </summary>
        public class KeyData
		{
            public KeyData()
			{
				PassphraseOld = string.Empty;
			}

            /// <summary>
            /// Read from and written to the XML element named Passphrase, holding the passphrase as
            /// unencrypted text.
            /// </summary>
            [System.Xml.Serialization.XmlElement("Passphrase")]
            public string PassphraseOld { get; set; }
            public string SafePassphraseData { get; set; }

            [System.Xml.Serialization.XmlIgnore]
            public string PassphraseData
            {
                // Prefers the encrypted field and falls back to the Passphrase element when
                // SafePassphraseData is empty.
                get
                {
                    if (string.IsNullOrEmpty(SafePassphraseData))
                        return PassphraseOld;
                    else
                        return SecurityManager.DecryptBasic(SafePassphraseData, Key());
                }
                // Null or empty input clears the encrypted field rather than encrypting an empty
                // string.
                set
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        SafePassphraseData = string.Empty;
                    }
                    else
                    {
                        SafePassphraseData = SecurityManager.EncryptBasic(value, Key());
                    }
                }
            }

            public bool ShouldSerializePassphrase()
            {
                return false;
            }
		}

		/// <summary>
		/// Serialized into the data source configuration string; PassphraseStamp is the text that
		/// Validate decrypts.
		/// </summary>
		public class SharedPasswordSecurityProviderConfiguration
		{
			public SharedPasswordSecurityProviderConfiguration()
			{
			}

			public SharedPasswordSecurityProviderConfiguration(string passphraseStamp)
			{
				PassphraseStamp = passphraseStamp;
			}

			[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
			public string PassphraseStamp { get; set; }
		}

		/// <summary>
		/// Keeps the typed passphrase so the key file is written only when Persist is called, not
		/// while the dialog is open.
		/// </summary>
		public class SharedPasswordSecurityProviderConfigurationResult : SecurityProviderConfigurationResult
		{
			public SharedPasswordSecurityProviderConfigurationResult(BaseConnectionDataSource dataSource, string passphrase, string configuration)
				: base(dataSource, true, configuration)
			{
				Passphrase = passphrase;
			}

			public string Passphrase { get; private set; }

			public override void Persist()
			{
				SaveKeyData(DataSource, Passphrase);
				base.Persist();
			}
		}

		/// <summary>
		/// Known plain text whose successful decryption proves that a passphrase matches the stamp.
		/// </summary>
		private const string StampText = "STAMP";

		public static string ProviderName
		{
			get
			{
				return "Shared passphrase";
			}
		}

		/// <summary>
		/// In-memory passphrase used when OptionManager.AlwaysPromptForPassphraseOverride is set,
		/// because in that mode nothing is written to disk.
		/// </summary>
		[SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
		public SecureString AlwaysPromptForPassphrase { get; set; }

		public override string Description
		{
			get
			{
				return UIResources.lblHelp_SharedPasswordSecurityProvider;
			}
		}

		public override string Name
		{
			get
			{
				return ProviderName;
			}
		}

		public override bool NeedConfiguration
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Cached prepared passphrase; a non-empty value short-circuits LoadKeyData.
		/// </summary>
		[SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
		public SecureString Passphrase { get; set; }

		public static void SaveKeyData(BaseConnectionDataSource dataSource, string passphrase)
		{
			// With the override set, the passphrase only lives in memory for the session.
			if (OptionManager.AlwaysPromptForPassphraseOverride)
			{
				return;
			}

			string file = GetConfigurationFileName(dataSource);

			var keyData = new KeyData();
			keyData.PassphraseData = passphrase;
			// The data source ID is passed to SaveObjectToEncryptedFile along with the file and
			// the object.
			SecurityManager.SaveObjectToEncryptedFile(file, keyData, dataSource.ID.ToString(), true);
		}

		/// <summary>
		/// Cancelling returns an unconfigured result with a null configuration. On OK, the prepared
		/// passphrase is cached at once so the overload of Initialize that takes a result can
		/// succeed.
		/// </summary>
		public override SecurityProviderConfigurationResult Configure(BaseConnectionDataSource dataSource)
		{
			using (var frm = new FrmSecurityProviderSharePassword())
			{
				if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
				{
					var configuration = new SharedPasswordSecurityProviderConfiguration(CreateStamp(frm));
					string config = SerializationManager.SaveObjectToString(configuration);
					Passphrase = PreparePassphrase(frm.Passphrase);
					return new SharedPasswordSecurityProviderConfigurationResult(dataSource, frm.Passphrase, config);
				}

				return new SecurityProviderConfigurationResult(dataSource, false, null);
			}
		}

		/// <summary>
		/// Empty values and values that are already decrypted come back unchanged. Any failure,
		/// such as a wrong passphrase or a missing key, also returns the input as it was instead of
		/// throwing.
		/// </summary>
		public override string Decrypt(BaseConnectionDataSource dataSource, Guid connectionID, string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}

			if (IsDecrypted(value))
			{
				return value;
			}

			try
			{
				// The salt is the connection ID, so a value only decrypts under the connection it
				// was encrypted for.
				return SecurityManager.DecryptWithSalt(value, StringUtils.FromSecureString(LoadKeyData(dataSource)), connectionID.ToString());
			}
			catch
			{
				return value;
			}
		}

		/// <summary>
		/// Serializes the whole connection and encrypts it, salted with the connection's ID, to
		/// match Decrypt.
		/// </summary>
		public override string Encrypt(BaseConnectionDataSource dataSource, Connection connection)
		{
			string data = SerializationManager.SaveObjectToString(connection);
			return SecurityManager.EncryptWithSalt(data, StringUtils.FromSecureString(LoadKeyData(dataSource)), connection.ID.ToString());
		}

		/// <summary>
		/// Fallback order: key file, then registry, then up to five user prompts. Returns false at
		/// once when the configuration string is empty.
		/// </summary>
		public override bool Initialize(BaseConnectionDataSource dataSource, string configuration)
		{
			// Clears any passphrase cached from a previously initialized data source.
			Reset();

			if (string.IsNullOrEmpty(configuration))
			{
				return false;
			}

			// Loaded before the stamp is parsed; may be null when no key file exists, which
			// Validate treats as a mismatch.
			var data = LoadKeyData(dataSource);
			
			var securityProviderConfiguration = SerializationManager.LoadObjectFromString<SharedPasswordSecurityProviderConfiguration>(configuration, false);

			if (Validate(securityProviderConfiguration.PassphraseStamp, data))
			{
				return true;
			}
			
			//If the validation failed, perhaps the xml file with the passphrase data is not the right one. Try to find one in the registry
			if (this.CheckRegistry(dataSource, securityProviderConfiguration))
			{
				return true;
			}

			// Last resort; the user may cancel, which makes initialization fail.
			return PromptForLocalConfiguration(dataSource, securityProviderConfiguration);
		}

		/// <summary>
		/// Succeeds only if Configure has just cached a passphrase.
		/// </summary>
		public override bool Initialize(BaseConnectionDataSource dataSource, SecurityProviderConfigurationResult configurationResult)
		{
			return (!StringUtils.IsNullOrEmpty(Passphrase));
		}

		/// <summary>
		/// The empty GUID salt matches the one used in Validate, so the stamp does not depend on
		/// any connection.
		/// </summary>
		private static string CreateStamp(FrmSecurityProviderSharePassword frm)
		{
			string data = StampText;
			string passphrase = StringUtils.FromSecureString(PreparePassphrase(frm.Passphrase));
			Guid containerID = Guid.Empty;
			return SecurityManager.EncryptWithSalt(data, passphrase, containerID.ToString());
		}

		/// <summary>
		/// One key file per data source, for example "&lt;ID&gt;.shk" under the local application
		/// directory.
		/// </summary>
		private static string GetConfigurationFileName(BaseConnectionDataSource dataSource)
		{
			return Path.Combine(FileManager.LocalApplicationDirectory, dataSource.ID + ".shk");
		}

		/// <summary>
		/// Reads the value "shk" under HKLM at the install registry path plus the data source ID;
		/// it holds the passphrase as typed.
		/// </summary>
		private static string GetRegistryValue(BaseConnectionDataSource dataSource)
		{
			return RegistryUtils.GetStringValue(Registry.LocalMachine, Path.Combine(ApplicationManager.Descriptor.RegistryInstallPath, dataSource.ID.ToString()), "shk");
		}

		/// <summary>
		/// Fixed key used with EncryptBasic, both for the stored passphrase field and in
		/// PreparePassphrase.
		/// </summary>
		private static string Key()
		{
			return "{ENCRYPTION-KEY-PLACEHOLDER}";
		}

		/// <summary>
		/// The working encryption passphrase is the EncryptBasic form of the typed text, not the
		/// text itself; stamps and connection data depend on this.
		/// </summary>
		private static SecureString PreparePassphrase(string plainKey)
		{
			return StringUtils.ToSecureString(SecurityManager.EncryptBasic(plainKey, Key()));
		}
		
		/// <summary>
		/// Null or empty stamps or passphrases fail without trying to decrypt.
		/// </summary>
		private static bool Validate(string passphraseStamp, SecureString passphrase)
		{
			if (string.IsNullOrEmpty(passphraseStamp) || StringUtils.IsNullOrEmpty(passphrase))
			{
				return false;
			}

			try
			{
				string data = passphraseStamp;
				string passphraseText = StringUtils.FromSecureString(passphrase);
				Guid containerID = Guid.Empty;
				// A wrong passphrase either throws, which is caught below, or yields text other
				// than STAMP; both give false.
				return SecurityManager.DecryptWithSalt(data, passphraseText, containerID.ToString()) == StampText;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Guards the key-file load so only one thread reads it and fills the cache.
		/// </summary>
		private readonly object passphraseLockObj = new object();

		/// <summary>
		/// On a match, the registry passphrase is written to the key file (unless the override is
		/// set) so the file check succeeds next time.
		/// </summary>
		private bool CheckRegistry(BaseConnectionDataSource dataSource, SharedPasswordSecurityProviderConfiguration configuration)
		{
			string passphrase = GetRegistryValue(dataSource);

			if (string.IsNullOrEmpty(passphrase))
				return false;

			//If there is no key in the xml file try to find one in the registry
			if (Validate(configuration.PassphraseStamp, PreparePassphrase(passphrase)))
			{
				if (OptionManager.AlwaysPromptForPassphraseOverride)
				{
					AlwaysPromptForPassphrase = PreparePassphrase(passphrase);
					Passphrase = AlwaysPromptForPassphrase;
				}

				SaveKeyData(dataSource, passphrase);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Order: cached passphrase, then the in-memory override value (possibly null), then the
		/// key file under the lock.
		/// </summary>
		private SecureString LoadKeyData(BaseConnectionDataSource dataSource)
		{
			if (!StringUtils.IsNullOrEmpty(Passphrase))
			{
				return Passphrase;
			}

			if (OptionManager.AlwaysPromptForPassphraseOverride)
			{
				return AlwaysPromptForPassphrase;
			}

			lock (passphraseLockObj)
			{
				// Assure only one thread gets the passphrase

				if (!StringUtils.IsNullOrEmpty(Passphrase))
				{
					return Passphrase;
				}

				string file = GetConfigurationFileName(dataSource);

				if (!File.Exists(file))
				{
					return null;
				}

				try
				{
					KeyData data = SecurityManager.LoadObjectFromEncryptedFile<KeyData>(file, false, null);

					if (data == null)
					{
						return null;
					}

					// The file stores the typed passphrase, so it is prepared again before being
					// cached.
					Passphrase = PreparePassphrase(data.PassphraseData);

					return Passphrase;
				}
				catch (Exception ex)
				{
					// Load errors are only logged; the caller sees null and treats it as no key.
					LogManager.LogDebugError(ex);
					return null;
				}
			}
		}
		
		/// <summary>
		/// Gives up after five invalid entries. Cancel stops at once.
		/// </summary>
		private bool PromptForLocalConfiguration(BaseConnectionDataSource dataSource, SharedPasswordSecurityProviderConfiguration configuration)
		{
			bool waiting = UIManager.IsWaitProgressVisible;
			try
			{
				for (int i = 0; i < 5; i++)
				{
					using (var frm = new FrmPromptForSharePassword())
					{
						// The wait progress window is hidden so the dialog is visible; the finally
						// block restores it.
						if (waiting)
						{
							UIManager.HideWaitProgress();
						}

						var result = frm.ShowDialog(UIManager.OwnerForm);

						if (result == DialogResult.OK)
						{
							if (Validate(configuration.PassphraseStamp, PreparePassphrase(frm.Passphrase)))
							{
								if (OptionManager.AlwaysPromptForPassphraseOverride)
								{
									AlwaysPromptForPassphrase = PreparePassphrase(frm.Passphrase);
									Passphrase = AlwaysPromptForPassphrase;
								}

								SaveKeyData(dataSource, frm.Passphrase);

								return true;
							}

							// After an invalid entry the loop shows another prompt.
							UIManager.ShowErrorMessage(MsgResources.ThePassphraseEnteredIsInvalid, false);
						}
						else
						{
							return false;
						}
					}
				}

				return false;
			}
			finally
			{
				if (waiting)
				{
					UIManager.ShowWaitProgressLastMessage();
				}
			}
		}

		/// <summary>
		/// Only the file-based cache is cleared; AlwaysPromptForPassphrase keeps its value.
		/// </summary>
		private void Reset()
		{
			Passphrase = null;
		}
	}
}
