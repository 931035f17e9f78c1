/*
 * Fills a connection's run-as user name, domain and password, before launch, from the source named
 * in its run-as settings. The public PrepareRunAsCredentials returns true at once when there is
 * nothing to prepare; otherwise it dispatches on the credential source. A false result means
 * credentials could not be obtained or the user cancelled.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;

// ReSharper disable once CheckNamespace
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class RunAsManager
    {
        public static bool PrepareRunAsCredentials(Connection connection)
        {
            if (connection == null)
                return false;

            // No run-as settings means there is nothing to prepare, which counts as success.
            if (connection.RunAsConnection == null)
                return true;

            return PrepareRunAsCredentials(connection, connection.RunAsConnection.CredentialSource);
        }

        /// <summary>
        /// Prefills the login dialog from source and writes the entered values into destination,
        /// which falls back to source when null. Only Cancel returns false; any other dialog result
        /// stores the values.
        /// </summary>
        public static bool PromptForRunAsCredentials(RunAsConnection source, RunAsConnection destination)
        {
            if (source == null)
                return false;

            if (destination == null)
                destination = source;

            using (FrmUserLogin form = new FrmUserLogin())
            {
                form.UserName = source.UserName;
                form.Domain = source.Domain;
                if (form.ShowDialog(UIManager.OwnerForm) == System.Windows.Forms.DialogResult.Cancel)
                    return false;
                destination.UserName = form.UserName;
                destination.Domain = form.Domain;
                destination.Password = form.Password;
            }
            return true;
        }

        private static bool PrepareRunAsCredentials(Connection connection, RunAsCredentialSource source)
        {
            if (connection == null)
                return false;

            if (connection.RunAsConnection == null)
                return false;

            // A source value not handled below leaves the run-as fields unchanged and returns
            // true.
            switch (source)
            {
                case RunAsCredentialSource.Custom:
                    {
                        // Custom credentials are already held in the run-as settings. Only the
                        // prompt-for-credentials flag makes the user confirm them, and cancelling
                        // makes the preparation fail.
                        if (connection.RunAsConnection.PromptForCredentials)
                            if (!PromptForRunAsCredentials(connection.RunAsConnection, connection.RunAsConnection))
                                return false;
                        return true;
                    }
                case RunAsCredentialSource.MyDefault:
                    {
                        CredentialMyDefaultResolver myDefaultCredential = TemplateManager.ResolveMyDefaultCredentials();
                        if (myDefaultCredential == null)
                            return false;
                        connection.RunAsConnection.UserName = myDefaultCredential.UserName;
                        connection.RunAsConnection.Domain = myDefaultCredential.Domain;
                        connection.RunAsConnection.Password = myDefaultCredential.Password;
                    }
                    break;
                case RunAsCredentialSource.CurrentSession:
                {
                    // Overrides are applied to the object returned by Copy, and the host
                    // credentials are then read from that object.
                    Connection copy = connection.Copy(null);
                    
                    ConnectionOverrideManager.ApplyOverride(copy, OverrideMode.SearchMode, true);
                    // When the overridden credential ID equals this fixed ID, the run-as values
                    // come from the my-default credentials, and the method fails when none
                    // resolve. Any other ID takes the copy's host user name, domain and password.
                    if (copy.CredentialConnectionID == "9F3C3BCF-068A-4927-B996-CA52154CAE3B")
                    {
                        CredentialMyDefaultResolver myDefaultCredential = TemplateManager.ResolveMyDefaultCredentials();
                        if (myDefaultCredential == null)
                            return false;
                        connection.RunAsConnection.UserName = myDefaultCredential.UserName;
                        connection.RunAsConnection.Domain = myDefaultCredential.Domain;
                        connection.RunAsConnection.Password = myDefaultCredential.Password;
                    }
                    else
                    {

                        connection.RunAsConnection.UserName = copy.HostUserName;
                        connection.RunAsConnection.Domain = copy.HostDomain;
                        connection.RunAsConnection.Password = copy.HostPassword;
                    }

                    break;
                }
                case RunAsCredentialSource.CredentialRepository:
                    {
                        // The clone is switched to RDPConfigured with no subtype.
                        // PrepareCredentials then fills its host fields from the repository entry
                        // named by the run-as credential ID, and if that fails the whole
                        // preparation fails.
                        Connection connectionCopy = connection.Clone(false);
                        connectionCopy.ConnectionType = ConnectionType.RDPConfigured;
                        connectionCopy.ConnectionSubType = null;
                        bool isOk = CredentialTypeManager.PrepareCredentials(connectionCopy, connectionCopy.RunAsConnection.CredentialConnectionID, CredentialRepositoryDestination.Session);
                        if (!isOk) return false;

                        connection.RunAsConnection.UserName = connectionCopy.HostUserName;
                        connection.RunAsConnection.Domain = connectionCopy.HostDomain;
                        connection.RunAsConnection.Password = connectionCopy.HostPassword;
                    }
                    break;
            }

            return true;
        }
    }
}
