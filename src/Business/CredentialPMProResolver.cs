/*
 * Resolves credentials for a credentials entry from the PMPro password manager. Execute first
 * resolves the stored auth token. It can then let the user pick a resource and account and save
 * that choice on the entry, and finally fetches the account name and password. A failed step
 * returns false before the resolver's UserName, Domain and Password are set. InjectDynamicValue
 * lets a connection's dynamic value preset the IDs and skip the prompt.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CredentialPMProResolver : CredentialResolver
    {
        public CredentialPMProResolver(CredentialsConnection credentialsConnection) : base(credentialsConnection)
        {
        }

        public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
			//resolve any encrypted token
			string token = PMProManager.ResolveLocalToken(credentialConnection.PMProAuthToken);
			// A null token aborts; otherwise the resolved token replaces the stored one on the
			// entry before any lookup.
			if (token == null)
				return false;
			credentialConnection.PMProAuthToken = token;

			if (credentialConnection.PromptForCredential)
			{
				using (FrmSelectPMProEntry frm = new FrmSelectPMProEntry(credentialConnection))
				{
					if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
						return false;

					//good to store the selection in the connection 
					credentialConnection.PMProResourceName = frm.ResourceName;
					credentialConnection.PMProResourceID = frm.ResourceID;
					credentialConnection.PMProAccountName = frm.AccountName;
					credentialConnection.PMProAccountID = frm.AccountID;
				}

			}

			// These lookups use the entry given to the constructor, not the credentialConnection
			// argument.
			string accountName = PMProManager.GetAccountName(this.credentialsConnection);

			if (string.IsNullOrEmpty(accountName))
					return false;

			string password = PMProManager.GetPassword(this.credentialsConnection);
			if (string.IsNullOrEmpty(password))
					return false;

			this.UserName = accountName;
			this.Domain = string.Empty;
			this.Password = password;

			return true;
		} 

		public override void InjectDynamicValue(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            string dynamicValue = GetCredentialDynamicValue(owner, destination);

            if (owner == null || credentialConnection == null || string.IsNullOrEmpty(dynamicValue))
            {
                return;
            }

            // The value must split into exactly two dot-separated parts, resource ID then account
            // ID: "12.34" sets resource 12 and account 34, while "12" or "1.2.3" changes nothing.
            if (dynamicValue.Split('.').Length != 2)
            {
                return;
            }

            credentialConnection.PMProResourceID = dynamicValue.Split('.')[0];
            credentialConnection.PMProAccountID = dynamicValue.Split('.')[1];
            credentialConnection.PromptForCredential = false;
        }
    }
}
