/*
 * Base credential resolver. Execute fills UserName, Domain and Password from a credentials entry,
 * optionally through a login dialog, and returns false only when the user cancels that dialog.
 * Subclasses override Execute to fetch credentials elsewhere. They also override
 * InjectDynamicValue, empty here, to adjust the entry from the owner's dynamic value, which
 * GetCredentialDynamicValue selects by destination. ResolveDataEntry copies credentials from a
 * data entry connection.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CredentialResolver
    {
        public CredentialResolver(CredentialsConnection credentialsConnection)
        {
            this.credentialsConnection = credentialsConnection;
        }

        public string Domain { get; protected set; }

        public string Password { get; protected set; }

        public string UserName { get; protected set; }

        public CredentialsConnection credentialsConnection { get; protected set; }

        public virtual bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            this.UserName = credentialConnection.UserName;
            this.Domain = credentialConnection.Domain;

            // The dialog appears only when the entry asks for a password and the destination is
            // not Domain; for Domain the stored password is used even when prompting is set.
            if (credentialConnection.PromptForPassword && destination != CredentialRepositoryDestination.Domain)
            {
                using (FrmUserLogin login = new FrmUserLogin())
                {
                    login.UserName = this.UserName;
                    login.Domain = this.Domain;
                    // Only Cancel aborts; any other dialog result takes the name, domain and
                    // password entered in the dialog.
                    if (login.ShowDialog(UIManager.OwnerForm) == DialogResult.Cancel)
                    {
                        return false;
                    }

                    this.UserName = login.UserName;
                    this.Domain = login.Domain;
                    this.Password = login.Password;
                }
            }
            else
            {
                this.Password = credentialConnection.Password;
            }

            return true;
        }

        public virtual void InjectDynamicValue(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
        }

        protected static string GetCredentialDynamicValue(Connection owner, CredentialRepositoryDestination destination)
        {
            if (owner == null)
            {
                return string.Empty;
            }

            // Only the Session and VPN destinations carry a dynamic value; any other destination,
            // like a null owner, yields an empty string.
            switch (destination)
            {
                case CredentialRepositoryDestination.Session:
                    return owner.CredentialDynamicValue;
                case CredentialRepositoryDestination.VPN:
                    return owner.VPN.CredentialDynamicValue;
            }

            return string.Empty;
        }

        protected bool ResolveDataEntry(Connection defaultCredentials)
        {
            if (!defaultCredentials.DataEntry.HasType(DataEntryConnectionType.Credential))
            {
                return false;
            }

            this.UserName = defaultCredentials.DataEntry.UserName;
            this.Domain = defaultCredentials.DataEntry.Domain;
            this.Password = defaultCredentials.DataEntry.Password;

            return true;
        }
    }
}
