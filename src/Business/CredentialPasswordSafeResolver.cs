/*
 * Resolves a user name and password from a Password Safe database file. The entry is either chosen
 * interactively in a selection form or looked up by the stored UUID. Domain is never set here.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    using System.IO;
    using System.Windows.Forms;
    using Managers;
    using Forms;

    /// <summary>
    /// Uses a password safe database as the username and password provider.
    /// </summary>
    public class CredentialPasswordSafeResolver : CredentialResolver
    {
        public CredentialPasswordSafeResolver(CredentialsConnection credentialsConnection)
            : base(credentialsConnection)
        {
        }

        public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            // The database file must exist in both the prompting and the stored-UUID modes.
            if (!File.Exists(credentialConnection.PasswordSafeDatabase))
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToFindPasswordSafeDatabase);
                return false;
            }

            // In prompt mode, the values are read through the form's own reader for the chosen
            // UUID. Cancelling returns false and leaves the credentials untouched.
            if (credentialConnection.PromptForCredential)
            {
                using (var frmPs = new FrmSelectPasswordSafeEntry(credentialConnection.PasswordSafeDatabase))
                {
                    if (frmPs.ShowDialog() == DialogResult.OK)
                    {
                        var uuid = frmPs.PasswordSafeUuid;
                        UserName = frmPs.PasswordSafeReader.GetUserName(uuid);
                        Password = frmPs.PasswordSafeReader.GetPassword(uuid);
                        return true;
                    }

                    return false;
                }
            }

            // The reader is disposed after both reads. An unknown UUID reports CredentialNotFound
            // and returns false.
            using (var ps = new PasswordSafeReader(credentialConnection.PasswordSafeDatabase))
            {
                if (!ps.IsUiidExists(credentialConnection.PasswordSafeUuid))
                {
                    UIManager.ShowErrorMessage(MsgResources.CredentialNotFound);
                    return false;
                }

                UserName = ps.GetUserName(credentialConnection.PasswordSafeUuid);
                Password = ps.GetPassword(credentialConnection.PasswordSafeUuid);
            }

            return true;
        }

        public override void InjectDynamicValue(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            // Sets the stored UUID to the dynamic credential value and disables prompting. Nothing
            // changes when owner or credentialConnection is null or the value is empty.
            var dynamicCredentialValue = CredentialResolver.GetCredentialDynamicValue(owner, destination);

            if (owner == null || credentialConnection == null || string.IsNullOrEmpty(dynamicCredentialValue))
            {
                return;
            }

            credentialConnection.PasswordSafeUuid = dynamicCredentialValue;
            credentialConnection.PromptForCredential = false;
        }
    }
}
