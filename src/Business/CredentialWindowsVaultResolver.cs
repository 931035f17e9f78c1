/*
 * Fills in the user name and password from the Windows Credential Manager entry named by the
 * connection's CredentialManagerEntry setting.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CredentialWindowsVaultResolver : CredentialResolver
    {
        public CredentialWindowsVaultResolver(CredentialsConnection credentialsConnection)
            : base(credentialsConnection)
        {
            
        }

        public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            string user, password;
            // On success only UserName and Password are set, and Domain keeps its inherited value.
            // When the entry can't be read, a warning is shown and Execute returns false.
            if (WindowsCredentialManager.Read(credentialConnection.CredentialManagerEntry, out user, out password))
            {
                this.UserName = user;
                this.Password = password;
            }
            else
            {
                UIManager.ShowWarningMessage(MsgResources.UnableToFindTheEntryInTheWindowsCredentialManager);
                return false;
            }

            return true;
        }
    }
}
