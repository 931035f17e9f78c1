/*
 * Resolves credentials from the owner's parent connection and returns false when
 * FindConnectionParent finds none. Otherwise it works on a Copy of the parent, prepares its
 * credentials and extracts the user name, domain and password from it.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{

	public class CredentialParentResolver : CredentialResolver
	{
		public CredentialParentResolver(CredentialsConnection credentialsConnection) : base(credentialsConnection)
		{

		}


		public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
		{

			var parentConnection = ConnectionManager.FindConnectionParent(owner);

			if (parentConnection == null)
			{
				return false;
			}

			var tmpConn = parentConnection.Copy(null);
			// When the parent has no credential ID, the search-mode override is applied first. The
			// ID passed to PrepareCredentials is read afterwards, so it may have been set by that
			// override.
			if (string.IsNullOrEmpty(tmpConn.CredentialConnectionID))
			{
				ConnectionOverrideManager.ApplyOverride(tmpConn, OverrideMode.SearchMode, true);
				CredentialTypeManager.PrepareCredentials(tmpConn, tmpConn.CredentialConnectionID, CredentialRepositoryDestination.Session);
			}
			else
			{
				CredentialTypeManager.PrepareCredentials(tmpConn, tmpConn.CredentialConnectionID, CredentialRepositoryDestination.Session);
			}

			this.UserName = ConnectionManager.ExtractUserName(tmpConn, false);
			this.Domain = ConnectionManager.ExtractDomain(tmpConn, false);
			this.Password = ConnectionManager.ExtractPassword(tmpConn, false);

			return true;
		}
	}
}
