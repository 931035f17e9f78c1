/*
 * Resolves credentials from a Pleasant Password Server. Execute needs the reader's URI. It asks
 * the user to pick an entry when prompting is on or no credential ID is stored, then fetches the
 * password and the credential record for that ID. InjectDynamicValue can store the ID in advance
 * and turn the prompt off, so Execute then skips the dialog.
 */
using System;
using System.Web.Services.Description;

using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;


namespace Daldevel.RemoteDesktopManager.Business
{
    public class CredentialPleasantPasswordServerResolver : CredentialResolver
    {
        ///////////////////////////////////////////////////////////////////////
        public CredentialPleasantPasswordServerResolver(CredentialsConnection credentialsConnection) : base(credentialsConnection)
        {
        }

        ///////////////////////////////////////////////////////////////////////
        public static string PromptForCredential(CredentialsConnection credential)
        {
            using (FrmSelectPleasantPasswordServerEntry form = new FrmSelectPleasantPasswordServerEntry(credential))
            {
                if (form.ShowDialog(UIManager.OwnerForm) == System.Windows.Forms.DialogResult.OK)
                {
                    return form.ID;
                }

                return null;
            }
        }

        ///////////////////////////////////////////////////////////////////////
        public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            using (PleasantPasswordServerReader reader = new PleasantPasswordServerReader(credentialConnection))
            {

                // A null URI means the server settings can't be used, so an error is shown before
                // any call to the server.
                if (reader.Uri == null)
                {
                    UIManager.ShowErrorMessage(MsgResources.UnableToConnectToPleasantPasswordServerPleaseVerifySettingsAndTryAgain, false);
                    return false;
                }

                if (credentialConnection.PromptForCredential || string.IsNullOrEmpty(credentialConnection.PleasantPasswordServerCredentialID))
                {
                    // The picked ID is stored on the connection even when it is null, for example
                    // after a cancelled dialog; the password lookup below then uses that value.
                    credentialConnection.PleasantPasswordServerCredentialID = PromptForCredential(credentialConnection);
                }

                // The password is fetched first; if it is null, the credential record is never
                // requested.
                string password = reader.GetCredentialPassword(credentialConnection.PleasantPasswordServerCredentialID);

                if (password == null)
                    return false;


                PassMan.Client.ServiceModels.SCredential crendential = reader.GetCredential(credentialConnection.PleasantPasswordServerCredentialID);
                if (crendential == null)
                    return false;

                // Only UserName and Password are set; Domain is left unchanged.
                this.UserName = crendential.Username;
                this.Password = password;
            }

            return true;
        }

        ///////////////////////////////////////////////////////////////////////
        public override void InjectDynamicValue(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            string dynamicValue = GetCredentialDynamicValue(owner, destination);

            if (owner == null || credentialConnection == null || string.IsNullOrEmpty(dynamicValue))
                return;

            // The whole dynamic value is used as the credential ID, with no parsing.
            credentialConnection.PleasantPasswordServerCredentialID = dynamicValue;

            credentialConnection.PromptForCredential = false;
        }
    }
}
