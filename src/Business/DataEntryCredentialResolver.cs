/*
 * Reads the user name, domain and password directly from the owner's data entry, returning false
 * for a null owner or one whose type is not DataEntry.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DataEntryCredentialResolver : CredentialResolver
	{
		public DataEntryCredentialResolver(CredentialsConnection credentialsConnection) : base(credentialsConnection)
		{
		}
		
		public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
		{
            if (owner == null || owner.ConnectionType != ConnectionType.DataEntry)
                return false;

			this.UserName = owner.DataEntry.UserName;
            this.Domain = owner.DataEntry.Domain;
            this.Password = owner.DataEntry.Password;
			return true;
		}
	}
}
