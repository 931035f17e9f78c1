/*
 * Gets a user name, domain and password from a Secret Server secret. PasswordSecretServerResolver
 * keeps a static dictionary of credentials entered through a login dialog, keyed by server URL,
 * organization, domain and user name. One prompt therefore serves every later request with the
 * same key until RemoveDatabase drops it. CredentialSecretServerResolver picks the secret ID from
 * a name filter, a stored ID or a selection dialog, then reads the three values through a
 * SecretServerReader.
 */
using Daldevel.RemoteDesktopManager.Business.CredentialResolverTypeDescriptors.Resolvers;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Business
{
	public static class PasswordSecretServerResolver
	{
		private static readonly Dictionary<string, SecretServerCredential> databaseList = new Dictionary<string, SecretServerCredential>();

		public static SecretServerCredential GetCredential(CredentialsConnection credentialsConnection)
		{
			if (credentialsConnection == null)
				return null;

			SecretServerCredential credential;
			// The lookup key is built from the stored user name, before UseMyAccountSettings can
			// replace it below.
			if (databaseList.TryGetValue(GetDatabaseKey(credentialsConnection), out credential))
				return credential;

			if (credentialsConnection.UseMyAccountSettings)
			{
				credentialsConnection.SecretServerUsername =
					DataSourceManager.UserSettings.SecretServerUsername;
			}

			using (var frm = new FrmSecretServerPassword(credentialsConnection.SecretServerOrganization,
																										credentialsConnection.SecretServerDomain,
																										credentialsConnection.SecretServerUsername))
			{
				// A cancelled dialog returns null and caches nothing, so the next call prompts
				// again.
				if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
					return null;
				// With UseMyAccountSettings, a user name changed in the dialog is written back to
				// both the connection and the user settings, and the settings are saved.
				if (credentialsConnection.UseMyAccountSettings &&
					DataSourceManager.UserSettings.SecretServerUsername != frm.Credential.UserName)
				{
					credentialsConnection.SecretServerUsername = frm.Credential.UserName;
					DataSourceManager.UserSettings.SecretServerUsername = frm.Credential.UserName;
					DataSourceManager.SaveUserSettings();
				}
				// The key is computed again here, after the user name may have changed, so the
				// entry is stored under the name actually used.
				databaseList.Add(GetDatabaseKey(credentialsConnection), frm.Credential);
				return frm.Credential;
			}
		}

		public static void RemoveDatabase(CredentialsConnection credentialsConnection)
		{
			if (credentialsConnection == null)
				return;

			if (databaseList.ContainsKey(GetDatabaseKey(credentialsConnection)))
			{
				databaseList.Remove(GetDatabaseKey(credentialsConnection));
			}
		}

		private static string EnsureNotNull(string value)
		{
			if (string.IsNullOrEmpty(value))
				return string.Empty;
			return value;
		}

		/// <summary>
		/// As a side effect, null or empty fields on the connection are replaced by empty strings.
		/// The key is the four fields upper-cased and joined with no separator; for URL srv,
		/// organization Org, no domain and user bob it is SRVORGBOB.
		/// </summary>
		private static string GetDatabaseKey(CredentialsConnection credentialsConnection)
		{
			if (credentialsConnection == null)
				return string.Empty;

			credentialsConnection.SecretServerWebUrl = EnsureNotNull(credentialsConnection.SecretServerWebUrl);
			credentialsConnection.SecretServerOrganization = EnsureNotNull(credentialsConnection.SecretServerOrganization);
			credentialsConnection.SecretServerDomain = EnsureNotNull(credentialsConnection.SecretServerDomain);
			credentialsConnection.SecretServerUsername = EnsureNotNull(credentialsConnection.SecretServerUsername);

			return credentialsConnection.SecretServerWebUrl.ToUpper() +
				   credentialsConnection.SecretServerOrganization.ToUpper() +
				   credentialsConnection.SecretServerDomain.ToUpper() +
				   credentialsConnection.SecretServerUsername.ToUpper();
		}
	}

	public class CredentialSecretServerResolver : CredentialResolver
	{
		public CredentialSecretServerResolver(CredentialsConnection credentialsConnection) : base(credentialsConnection)
		{

		}
		public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
		{
			using (var sReader = new SecretServerReader(credentialConnection))
			{
				var secretId = credentialConnection.SecretServerSecretId;
				var secretName = VariableManager.ExpandVariables(credentialConnection.SecretServerFilter);

				// With no filter but a stored ID, that ID must exist on the server; otherwise an
				// error is shown and false is returned.
				if (string.IsNullOrEmpty(secretName) && !string.IsNullOrEmpty(credentialConnection.SecretServerSecretId) && !sReader.Proxy.IsSecretIdExists(credentialConnection.SecretServerSecretId))
				{
					UIManager.ShowErrorMessage(MsgResources.CredentialNotFound, false);
					return false;
				}

				// A filter, after variable expansion, takes priority over any stored ID, and the
				// secret is looked up by that name.
				if (!string.IsNullOrEmpty(secretName))
				{
					secretId = sReader.Proxy.GetIDByName(secretName);
					if (string.IsNullOrEmpty(secretId))
					{
						UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToFindSecretNameX, secretName), false);
						return false;
					}
				}

				// With neither a filter nor a stored ID, the user picks a secret, and a null
				// result aborts with false and no message.
				if (string.IsNullOrEmpty(secretName) && string.IsNullOrEmpty(credentialConnection.SecretServerSecretId))
				{
					secretId = GetSecretID(credentialConnection);
					if (string.IsNullOrEmpty(secretId))
						return false;
				}
				
				// All three values are read while the reader is still open, before the using block
				// disposes it.
				this.Domain = sReader.Proxy.GetDomain(secretId);
				this.UserName = sReader.Proxy.GetUserName(secretId);
				this.Password = sReader.Proxy.GetPassword(secretId);
			}

			return true;
		}

		public override void InjectDynamicValue(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
		{
            string value = CredentialResolver.GetCredentialDynamicValue(owner, destination);
            
			// Nothing is injected when the owner, the connection or the dynamic value is missing.
			// Otherwise the stored secret ID is replaced by the owner's CredentialDynamicValue and
			// the credential prompt is switched off.
			if (owner == null || credentialConnection == null || string.IsNullOrEmpty(value))
			{
				return;
			}

			credentialConnection.SecretServerSecretId = owner.CredentialDynamicValue;
			credentialConnection.PromptForCredential = false;
		}

		private string GetSecretID(CredentialsConnection credentialConnection)
		{
			using (var frm = new FrmSelectSecretServerEntry(credentialConnection))
			{
				// If the form reports that it is not connected, null is returned without showing
				// the form.
				if (!frm.IsConnected)
					return null;

				if (frm.ShowDialog() == DialogResult.OK)
				{
					return frm.SecretServerSecretId;
				}

				return null;
			}
		}
	}
}
