/*
 * Resolves the user name, domain and password for a connection from a password vault manager entry
 * identified by a uuid, and stores them on the inherited UserName, Domain and Password. Execute
 * first makes sure the vault manager is present. It then takes the uuid either from a selection
 * dialog or from the stored setting, and branches on the presence status. When the manager is not
 * running, the uuid is looked up as a connection in ConnectionManager instead; otherwise three
 * private getters each fetch the item data over the remoting proxy and pick one line of it.
 * InjectDynamicValue can replace the stored uuid beforehand.
 */
using System;
using System.Security.Cryptography;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.Windows.Forms;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CredentialPasswordVaultManagerResolver : CredentialResolver
    {
        public CredentialPasswordVaultManagerResolver(CredentialsConnection credentialsConnection)
            : base(credentialsConnection)
        {

        }

        public override bool Execute(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            // The status is obtained before any prompt, so the selection dialog below is shown
            // even when the status turns out to be UserAbort.
            PVMManager.PasswordVaultManagerStatus status = PVMManager.EnsureIsPresent();

            string uuid = string.Empty;

            // The prompt flag is read from the credentialsConnection member, while the stored uuid
            // in the else branch comes from the credentialConnection parameter. If the dialog is
            // cancelled, uuid stays empty.
            if (credentialsConnection.PasswordVaultManagerAlwaysPromptWithList)
            {
                using (FrmSelectPasswordVaultManagerEntry frm = new FrmSelectPasswordVaultManagerEntry())
                {

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        uuid = frm.Uuid;
                    }

                }
            }
            else
            {
                uuid = credentialConnection.PasswordVaultManagerUuid;
            }

            switch (status)
            {
                // NotRunning falls back to CheckInternal, which treats the uuid as the ID of a
                // connection known to ConnectionManager; when no such connection is found, an
                // error is shown and false is returned.
                case PVMManager.PasswordVaultManagerStatus.NotRunning:
                    if (CheckInternal(uuid))
                    {
                        return true;
                    }
                    else
                    {
                        UIManager.ShowErrorMessage(MsgResources.UnableToFindPasswordVaultManager, false);
                        return false;
                    }
                case PVMManager.PasswordVaultManagerStatus.UserAbort:
                    return false;
                // Any other status reads the entry data. Credentials are assigned only when a user
                // name comes back, yet true is returned either way, so the inherited values stay
                // as they were when the entry is empty or unreachable.
                default:
                    string value = GetUserName(uuid);

                    if (!string.IsNullOrEmpty(value))
                    {
                        this.UserName = value;
                        this.Domain = GetDomain(uuid);
                        this.Password = GetPassword(uuid);
                    }

                    // The vault manager is stopped only when auto close is set and PVMManager
                    // reports that it started the manager locally.
                    if (credentialConnection.PasswordVaultManagerAutoClose && PVMManager.PVMStartedLocally)
                    {
                        PVMManager.StopPVM();
                    }

                    return true;
            }
        }

        /// <summary>
        /// Replaces the stored uuid with the dynamic value for owner and destination, and turns off
        /// list prompting on the given object; nothing changes when owner or credentialConnection
        /// is null or the value is empty.
        /// </summary>
        public override void InjectDynamicValue(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
        {
            string dynamicValue = CredentialResolver.GetCredentialDynamicValue(owner, destination);

            if (owner == null || credentialConnection == null || string.IsNullOrEmpty(dynamicValue))
            {
                return;
            }

            credentialConnection.PasswordVaultManagerUuid = dynamicValue;
            credentialConnection.PasswordVaultManagerAlwaysPromptWithList = false;
        }

        private static string GetDomain(string uuid)
        {
            try
            {
                string result = PasswordVaultManagerCredentialCommunicator.Proxy.GetItemData(uuid);
                if (string.IsNullOrEmpty(result))
                {
                    return string.Empty;
                }

                string[] values = result.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                if (values.Length > 2)
                {
                    return values[2];
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (System.Runtime.Remoting.RemotingException)
            {

            }

            return string.Empty;
        }

        private static string GetPassword(string uuid)
        {
            try
            {
                string result = PasswordVaultManagerCredentialCommunicator.Proxy.GetItemData(uuid);
                if (string.IsNullOrEmpty(result))
                {
                    return string.Empty;
                }

                string[] values = result.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                if (values.Length > 1)
                {
                    return values[1];
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (System.Runtime.Remoting.RemotingException)
            {

            }
            return string.Empty;
        }

        private static string GetUserName(string uuid)
        {
            try
            {
                string result = PasswordVaultManagerCredentialCommunicator.Proxy.GetItemData(uuid);

                // Only the user name lookup warns about a missing entry; Execute calls it first,
                // and the other two getters return empty silently.
                if (string.IsNullOrEmpty(result))
                {
                    UIManager.ShowWarningMessage(MsgResources.UnableToFindThePasswordVaultManagerEntry);
                    return string.Empty;
                }

                string[] values = result.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                if (values.Length > 0)
                {
                    return values[0];
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (System.Runtime.Remoting.RemotingException)
            {

            }
            return string.Empty;
        }

        private bool CheckInternal(string uid)
        {
            Connection connection = ConnectionManager.FindConnection(uid);

            if (connection == null)
            {
                return false;
            }

            // Here the credentials come from the found connection through ConnectionManager's
            // Extract methods, not from the vault manager.
            this.UserName = ConnectionManager.ExtractUserName(connection, true);
            this.Domain = ConnectionManager.ExtractDomain(connection, true);
            this.Password = ConnectionManager.ExtractPassword(connection, true);

            return true;
        }
    }
}
