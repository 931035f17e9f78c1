/*
 * Resolves credentials by walking the groups that GroupConnectionTypeManager.GetInheritedGroups
 * returns for the owner. It takes the user name, domain and password from the first group,
 * scanning from the end of the array, that holds credentials of its own or an override. If no
 * group qualifies, it still returns true and leaves the values unchanged.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class CredentialInheritedResolver : CredentialResolver
	{
		public CredentialInheritedResolver(CredentialsConnection credentialsConnection) : base(credentialsConnection)
		{
			
		}


		public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
		{
			Connection[] groupsInBetween = GroupConnectionTypeManager.GetInheritedGroups(owner, true);

			// The scan runs from the last element to the first, and null entries are skipped.
			for (int i = groupsInBetween.Length - 1; i > -1; i--)
			{
				Connection connection = groupsInBetween[i];
				if (connection != null)
				{
					// Groups are passed over when they have no credential ID, user name, password
					// or override. They are also passed over when their credential ID equals the
					// fixed ID below and they carry no credentials override.
					if (string.IsNullOrEmpty(connection.CredentialConnectionID) && string.IsNullOrEmpty(connection.GroupDetails.UserName) && string.IsNullOrEmpty(connection.GroupDetails.Password) && ConnectionOverrideManager.HasOverride(connection, OverrideMode.SearchMode) == false)
					{
						continue;
					}
					else if (connection.CredentialConnectionID == "1310CF82-6FAB-4B7A-9EEA-3E2E451CA2CF" && ConnectionOverrideManager.HasCredentialsOverride(connection, OverrideMode.SearchMode) == false)
					{
						continue;
					}
					else
					{
						// The override and PrepareCredentials act on the clone, not on the group
						// in the array. When a credential ID remains after the override, it is
						// resolved into GroupDetails before the values are read.
						var clone = connection.Clone(true, false);
						if (ConnectionOverrideManager.HasOverride(connection, OverrideMode.SearchMode))
						{
							ConnectionOverrideManager.ApplyOverride(clone, OverrideMode.SearchMode, true);
						}

						if (string.IsNullOrEmpty(clone.CredentialConnectionID))
						{
							UserName = clone.GroupDetails.UserName;
							Domain = clone.GroupDetails.Domain;
							Password = clone.GroupDetails.Password;
							return true;
						}
						else
						{
							CredentialTypeManager.PrepareCredentials(clone, clone.CredentialConnectionID, CredentialRepositoryDestination.Session);

							UserName = clone.GroupDetails.UserName;
							Domain = clone.GroupDetails.Domain;
							Password = clone.GroupDetails.Password;
							return true;
						}
					}
				}
			}
			return true;
		}
	}
}
