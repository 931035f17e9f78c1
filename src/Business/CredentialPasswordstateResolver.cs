/*
 * Resolves credentials from a Passwordstate server. The list ID and password ID are stored on the
 * CredentialsConnection, and the two static dialog helpers can fill them in when the reader asks
 * for a prompt. Execute checks the server settings, runs any prompts for the list and then the
 * password, and asks PasswordstateReader for the entry. InjectDynamicValue can preset both IDs
 * from a "list|password" value, which also turns off the credential prompt.
 */
using System;

using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;


namespace Daldevel.RemoteDesktopManager.Business
{
    public class CredentialPasswordstateResolver : CredentialResolver
    {
        ///////////////////////////////////////////////////////////////////////
        public CredentialPasswordstateResolver(CredentialsConnection credentialsConnection) : base(credentialsConnection)
        {
        }

        ///////////////////////////////////////////////////////////////////////
        public static int PromptForPassword(CredentialsConnection credential)
        {
            using (FrmSelectPasswordstatePasswordEntry form = new FrmSelectPasswordstatePasswordEntry(credential))
            {
                form.ShowClear = false;

                if (form.ShowDialog(UIManager.OwnerForm) == System.Windows.Forms.DialogResult.OK)
                {
                    var currentPassword = form.CurrentPassword;

                    if (currentPassword == null)
                        return -1;

                    return currentPassword.PasswordID;
                }

                return -1;
            }
        }

        /// <summary>
        /// Shows the password list picker and returns the chosen list's PasswordListID. It returns
        /// -1 on cancel or when no list is selected.
        /// </summary>
        public static int PromptForPasswordList(CredentialsConnection credential)
        {
            using (FrmSelectPasswordstatePasswordListEntry form = new FrmSelectPasswordstatePasswordListEntry(credential))
            {
                form.ShowClear = false;

                if (form.ShowDialog(UIManager.OwnerForm) == System.Windows.Forms.DialogResult.OK)
                {
                    var currentPasswordList = form.CurrentPasswordList;

                    if (currentPasswordList == null)
                        return -1;

                    return currentPasswordList.PasswordListID;
                }
                return -1;
            }
        }

        ///////////////////////////////////////////////////////////////////////
        public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            using (PasswordstateReader reader = new PasswordstateReader(credentialConnection) )
            {
                // Both the web URL and the API key must be set; if either is null or empty, an
                // error is shown and no request is made.
                if (string.IsNullOrEmpty(credentialConnection.PasswordstateWebUrl) || string.IsNullOrEmpty(credentialConnection.PasswordstateAPIKey))
                {
                    UIManager.ShowErrorMessage(MsgResources.UnableToConnectToPasswordstateServerPleaseVerifySettingsAndTryAgain, false);
                    return false;
                }

                if (reader.PromptForPasswordList)
                {
                    credentialConnection.PasswordstatePasswordListID = PromptForPasswordList(credentialConnection);

                    if (reader.PromptForPasswordList)
                        return false;

                    // After a list is chosen, the password ID is set to -1, the same value the
                    // pickers return when nothing is selected.
                    credentialConnection.PasswordstatePasswordID = -1;
                }

                if (reader.PromptForPassword)
                {
                    credentialConnection.PasswordstatePasswordID = PromptForPassword(credentialConnection);

                    if (reader.PromptForPassword)
                        return false;
                }

                // A null result from the reader fails the resolve, and no credential fields are
                // set.
                PasswordstateReader.Password password = reader.GetPassword();

                if(password == null)
                    return false;

                // The domain comes from the entry's first generic field, because the entry has no
                // domain field of its own.
                this.Domain = password.GenericField1;
                this.UserName = password.Username;
                // The SecureString password is turned into a plain string so it fits the string
                // Password property.
                this.Password = StringUtils.FromSecureString(password.SecurePassword);
            }

            return true;
        }

        ///////////////////////////////////////////////////////////////////////
        public override void InjectDynamicValue(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            string dynamicValue = GetCredentialDynamicValue(owner, destination);

            if ( owner == null || credentialConnection == null || string.IsNullOrEmpty(dynamicValue) )
                return;

            // The dynamic value must have exactly two '|'-separated parts. For example, "12|345"
            // sets list ID 12 and password ID 345 and then turns off the prompt.
            string[] values = dynamicValue.Split('|');

            if (values.Length != 2)
                return;

            int value;

            if (!Int32.TryParse(values[0], out value))
                return;

            // The list ID is stored before the second part is parsed. With "12|abc", list ID 12 is
            // kept, but the password ID and the prompt flag are left as they were.
            credentialConnection.PasswordstatePasswordListID = value;

            if (!Int32.TryParse(values[1], out value))
                return;

            credentialConnection.PasswordstatePasswordID = value;

            credentialConnection.PromptForCredential = false;
        }
    }
}
