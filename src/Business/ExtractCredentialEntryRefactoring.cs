/*
 * A refactoring action that turns the user credentials of one selected session into a new
 * credential entry and links sessions to it. Execute resets the action, requires exactly one
 * connection, and hands it to a dialog-driven routine. That routine asks for a name and options,
 * creates the entry through RefactoringHelper, and can also link every matching session. It marks
 * the edited and added connections on the action and reports how many sessions were linked. Only
 * administrators see the action, and it is enabled only for sessions that have a user name.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Refactoring;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ExtractCredentialEntryRefactoring : RefactoringAction
    {
        public ExtractCredentialEntryRefactoring()
        {
            this.Name = "CredentialEntry";
            this.GroupName = "Extractors";
            this.LargeImage = Resources.RibbonExtractCredentialsLarge;
            this.SmallImage = Resources.RibbonExtractCredentialsSmall;
            this.Text = UIResources.mnuExtractCredentialEntry;
            this.TextRibbon = UIResources.pnlCredentialEntry; 
        }

        public override bool IsForPVM { get { return false; } }
        public override bool Execute(Connection[] connections)
        {
            // Reset runs before the argument check, so earlier state is cleared even when the call
            // then returns false.
            Reset();

            // Zero connections, or more than one, are rejected without showing any UI.
            if (connections == null || connections.Length != 1)
                return false;

            return this.ExtractAndApplyCredentialEntry(connections[0]);
        }

        public override bool IsEnabled(ConnectionControlStates states)
        {
            return states.IsSessionType && states.HasUserName;
        }

        public override bool IsVisible(ConnectionControlStates states)
        {
            return SecurityManager.IsAdministrator;
        }

        /// <summary>
        /// Returns false if the dialog is cancelled, if no credential is produced, or if the search
        /// for matching sessions returns null.
        /// </summary>
        private bool ExtractAndApplyCredentialEntry(Connection selectedConnection)
        {
            string credentialName;
            bool applyToAllMatchingSession;
            bool createInsameGroup;

            using (FrmRefactoringExtractCredentialEntry frm = new FrmRefactoringExtractCredentialEntry())
            {
                // Proposes a name from the session, for example "Server1 credential" for a session
                // named Server1.
                frm.NewCedentialEntryName = selectedConnection.Name + " credential";
                frm.CreateCredentialInSameGroup = OptionManager.Options.LoadCredentialsInSessions;

                if (frm.ShowDialog() != DialogResult.OK)
                    return false;

                // The dialog values are read before the using block disposes the form.
                credentialName = frm.NewCedentialEntryName;
                applyToAllMatchingSession = frm.ApplyToAllMatchingSession;
                createInsameGroup = frm.CreateCredentialInSameGroup;
            }

            // An empty group is used unless the user asked for the same group. In that case the
            // main form's current group is used, not the connection's own group.
            string group = string.Empty;
            if (createInsameGroup)
                group = UIManager.FrmMain.CurrentGroup;

              Connection credential = RefactoringHelper.GetNewCredentialEntryFromConnection(selectedConnection, credentialName, group);


            if (credential == null)  
                return false;

            int count = 0;
            if (applyToAllMatchingSession)
            {
                // The new credential's ID is passed as a string. A null result stops the routine
                // before anything is linked or marked as added.
                Connection[] connections = RefactoringHelper.SearchAndApplyToAllMatchingSession(this, selectedConnection, credential.ID.ToString());
                if (connections == null)
                    return false;

                foreach (var connection in connections)
                    RefactoringHelper.AttachCredentialEntryToConnection(connection, credential);

                this.MarkAsEdited(connections);
                count = connections.Length;
            }

            // The selected session is always linked, after any matched sessions have been.
            RefactoringHelper.AttachCredentialEntryToConnection(selectedConnection, credential);
            this.MarkAsEdited(selectedConnection);
            this.MarkAsAdded(credential);

            // The plural message reports count + 1, which adds the selected session to the matched
            // ones. With 3 matched connections the message receives 4.
            if (count == 0)
                UIManager.ShowMessage(MsgResources.CredentialEntryHasBeenCreatedSuccesfullyAndSessionHasBeenLinkedToIt);
            else
                UIManager.ShowMessage(string.Format(MsgResources.CredentialEntryHasBeenCreatedSuccesfullyAndXsessionsHaveBeenLinkedToIt, count + 1));

            return true;
        }
    }
}
