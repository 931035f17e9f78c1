/*
 * Defines five refactoring actions that share one pattern. Each constructor sets the name, group,
 * images and texts. IsVisible limits every action to administrators, IsEnabled checks the selected
 * connection state, and Execute passes the selection to a RefactoringHelper method and records the
 * result with MarkAsEdited or MarkAsAdded. Three actions convert a single connection between
 * credential, data entry and web entry forms, one applies a template to a whole selection, and one
 * creates a VPN entry from a session and links it back. Every Execute calls Reset first and
 * returns false without marking anything when the input or the helper result is rejected.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    #region ConvertToCredentialEntryRefactoring

    public class ConvertToCredentialEntryRefactoring : RefactoringAction
    {
        public ConvertToCredentialEntryRefactoring()
        {
            // Name and GroupName are plain identifiers. The three conversion actions share the
            // ConvertTo group, and IsNewGroup is set only here and on
            // ConvertWithTemplateRefactoring, not on the data entry and web conversions.
            this.Name = "CredentialEntry";
            this.GroupName = "ConvertTo";

            this.LargeImage = Properties.Resources.RibbonConvertCredentialsLarge;
            this.SmallImage = Properties.Resources.RibbonConvertCredentialsSmall;

            this.Text = UIResources.mnuConvertToCredentialEntry;
            this.TextRibbon = UIResources.pnlCredentialEntry;
            this.IsNewGroup = true;
        }

        public override bool Execute(Connection[] connections)
        {
            // Reset runs before the argument checks, so it happens on every call, including the
            // ones that return false.
            this.Reset();

            // Only a single selected connection can be converted; a null array, an empty array or
            // several items return false.
            if (connections == null || connections.Length != 1)
                return false;
            
            Connection conn = Refactoring.RefactoringHelper.ConvertToCredentialEntry(connections[0]);
            // A null from the helper means no conversion took place, so nothing is marked as
            // edited.
            if (conn == null)
                return false;

            this.MarkAsEdited(conn);
            return true;
        }

        public override bool IsEnabled(ConnectionControlStates states)
        {
            // Only data entries qualify; any other connection type, or no connection, returns
            // false.
            if (states.Connection != null && states.Connection.ConnectionType == ConnectionType.DataEntry)
            {
                bool ContainsPassATF = false;
                bool ContainsWeb = false;

                foreach (DataEntryConnectionTypeInfo info in states.Connection.DataEntry.ConnectionTypes)
                {
                    if (info.DataEntryConnectionType == DataEntryConnectionType.Credential)
                        ContainsPassATF = true;
                    // A Web type counts only while the entry has no CredentialConnectionID, so a
                    // web entry already linked to a credential does not set the flag.
                    if (info.DataEntryConnectionType == DataEntryConnectionType.Web && string.IsNullOrEmpty(states.Connection.DataEntry.CredentialConnectionID))
                        ContainsWeb = true;
                }

                // This is an exclusive or: it is true when exactly one flag is set. For example,
                // an entry listing both a Credential type and an unlinked Web type sets both flags
                // and disables the action, while an entry with only the Credential type enables
                // it.
                return (ContainsPassATF || ContainsWeb) && (!ContainsPassATF || !ContainsWeb);
            }

            return false;
        }

        public override bool IsVisible(ConnectionControlStates states)
        {
            // Visibility depends only on the administrator check; IsEnabled separately decides
            // whether the visible command can run.
            return SecurityManager.IsAdministrator;
        }
    }

    #endregion

    #region ConvertToDataEntryRefactoring

    public class ConvertToDataEntryRefactoring : RefactoringAction
    {
        public ConvertToDataEntryRefactoring()
        {
            this.Name = "DataEntry";
            this.GroupName = "ConvertTo";

            this.LargeImage = Properties.Resources.RibbonConvertDataEntryLarge;
            this.SmallImage = Properties.Resources.RibbonConvertDataEntrySmall;

            this.Text = UIResources.mnuConvertToDataEntry;
            this.TextRibbon = UIResources.pnlDataEntry;
        }

        public override bool Execute(Connection[] connections)
        {
            this.Reset();

            if (connections == null || connections.Length != 1)
                return false;

            Connection conn = Refactoring.RefactoringHelper.ConvertToDataEntry(connections[0]);
            if (conn == null)
                return false;

            this.MarkAsEdited(conn);
            return true;
        }

        public override bool IsEnabled(ConnectionControlStates states)
        {
            // A credential connection qualifies only with the Default credential type and without
            // PromptForPassword; any other credential setup falls through and ends at the final
            // false.
            if (states.Connection != null && states.Connection.ConnectionType == ConnectionType.Credential && states.Connection.Credentials.CredentialType == CredentialResolverConnectionType.Default && !states.Connection.Credentials.PromptForPassword)
            {
                return true;
            }

            if (states.Connection != null && states.Connection.ConnectionType == ConnectionType.DataEntry)
            {
                // For a data entry, any Credential type disables the action outright. The second
                // pass then enables it only if some Web type exists while CredentialConnectionID
                // is empty, and an entry with neither type returns false.
                foreach (DataEntryConnectionTypeInfo info in states.Connection.DataEntry.ConnectionTypes)
                {
                    if (info.DataEntryConnectionType == DataEntryConnectionType.Credential)
                        return false;
                }
                foreach (DataEntryConnectionTypeInfo info in states.Connection.DataEntry.ConnectionTypes)
                    if (info.DataEntryConnectionType == DataEntryConnectionType.Web && string.IsNullOrEmpty(states.Connection.DataEntry.CredentialConnectionID))
                        return true;
            }

            return false;
        }

        public override bool IsVisible(ConnectionControlStates states)
        {
            return SecurityManager.IsAdministrator;
        }
    }

    #endregion

    #region ConvertToWebRefactoring

    public class ConvertToWebRefactoring : RefactoringAction
    {
        public ConvertToWebRefactoring()
        {
            this.Name = "WebEntry";
            this.GroupName = "ConvertTo";

            this.LargeImage = Properties.Resources.RibbonConvertWebLarge;
            this.SmallImage = Properties.Resources.RibbonConvertWebSmall;

            this.Text = UIResources.mnuConvertToWebEntry;
            this.TextRibbon = UIResources.pnlWebEntry;
        }

        public override bool Execute(Connection[] connections)
        {
            this.Reset();

            if (connections == null || connections.Length != 1)
                return false;
            
            Connection conn = Refactoring.RefactoringHelper.ConvertToWebEntry(connections[0]);
            if (conn == null)
                return false;

            this.MarkAsEdited(conn);
            return true;
        }

        public override bool IsEnabled(ConnectionControlStates states)
        {
            // This uses the same credential-connection check as ConvertToDataEntryRefactoring.
            if (states.Connection != null && states.Connection.ConnectionType == ConnectionType.Credential && states.Connection.Credentials.CredentialType == CredentialResolverConnectionType.Default && !states.Connection.Credentials.PromptForPassword)
                return true;

            if (states.Connection != null && states.Connection.ConnectionType == ConnectionType.DataEntry)
            {
                // This mirrors the data entry rule: any Web type disables the action, otherwise
                // any Credential type enables it, whatever CredentialConnectionID holds.
                foreach (DataEntryConnectionTypeInfo info in states.Connection.DataEntry.ConnectionTypes)
                {
                    if (info.DataEntryConnectionType == DataEntryConnectionType.Web)
                        return false;
                }
                foreach (DataEntryConnectionTypeInfo info in states.Connection.DataEntry.ConnectionTypes)
                {
                    if (info.DataEntryConnectionType == DataEntryConnectionType.Credential)
                        return true;
                }
            }
            return false;
        }

        public override bool IsVisible(ConnectionControlStates states)
        {
            return SecurityManager.IsAdministrator;
        }
    }

    #endregion

    #region ConvertWithTemplateRefactoring

    public class ConvertWithTemplateRefactoring : RefactoringAction
    {
        public ConvertWithTemplateRefactoring()
        {
            this.Name = "ApplyTemplate";
            this.GroupName = "Template";

            this.LargeImage = Properties.Resources.RibbonRefactorTemplateLarge;
            this.SmallImage = Properties.Resources.RibbonRefactorTemplateSmall;

            this.Text = UIResources.mnuConvertWithTemplate;
            this.TextRibbon = UIResources.pnlApply;
            this.IsNewGroup = true;
        }

        public override bool Execute(Connection[] connections)
        {
            this.Reset();

            // Unlike the conversions, any number of connections is accepted and only a null array
            // is rejected; the whole array goes to the helper, and the returned set is what gets
            // marked.
            if (connections == null)
                return false;

            Connection[] conns = Refactoring.RefactoringHelper.ConvertWithTemplate(connections);
            if (conns == null)
                return false;

            this.MarkAsEdited(conns);
            return true;
        }

        public override bool IsEnabled(ConnectionControlStates states)
        {
            // The action is enabled only when every selected item is a session type and neither
            // the root nor a child item is selected.
            return states.IsAllSessionType && !states.IsRootSelected && !states.IsChildSelected;
        }

        public override bool IsVisible(ConnectionControlStates states)
        {
            return SecurityManager.IsAdministrator;
        }
    }

    #endregion

    #region ExtractVPNRefactoring

    public class ExtractVPNRefactoring: RefactoringAction
    {

        public override bool IsForPVM
        {
            get { return false; }
        }

        public ExtractVPNRefactoring()
        {
            this.Name = "VPN";
            this.GroupName = "Extractors";

            this.LargeImage = Properties.Resources.RibbonExtractVPNLarge;
            this.SmallImage = Properties.Resources.RibbonExtractVPNSmall;

            this.Text = UIResources.mnuExtractVPN;
            this.TextRibbon = UIResources.pnlVPN;
        }

        public override bool Execute(Connection[] connections)
        {
            this.Reset();

            if (connections == null || connections.Length != 1)
                return false;

            return ExtractAndApplyVPN(connections[0]);
        }

        public override bool IsEnabled(ConnectionControlStates states)
        {
            // The action needs a session selection for which HasNoExistingSessionVPN holds.
            return states.IsSessionType && states.HasNoExistingSessionVPN;
        }

        public override bool IsVisible(ConnectionControlStates states)
        {
            return SecurityManager.IsAdministrator;
        }

        private bool ExtractAndApplyVPN(Connection selectedConnection)
        {
            string vpnNewTitle;
            using (Forms.FrmRefactoringNewVPNEntry frm = new Forms.FrmRefactoringNewVPNEntry())
            {
                // The dialog is pre-filled with the connection name plus " VPN", so a session
                // named Server1 proposes "Server1 VPN", and the user may edit it.
                frm.NewVPNEntryName = selectedConnection.Name + " VPN";

                // Cancelling returns false before anything is created, so no entry is added or
                // edited.
                if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return false;

                // The chosen name is read inside the using block, before the form is disposed.
                vpnNewTitle = frm.NewVPNEntryName;

            }

            // The new VPN entry is built from the session and marked as added, then attached to
            // the session, which is marked as edited. The attach call takes the new entry as its
            // argument, so it must come after creation.
            Connection vpnNew = Refactoring.RefactoringHelper.GetNewVpnFromConnection(selectedConnection, vpnNewTitle);
            this.MarkAsAdded(vpnNew);

            Refactoring.RefactoringHelper.AttachExistingVpnToConnection(selectedConnection, vpnNew);
            this.MarkAsEdited(selectedConnection);

            UIManager.ShowMessage(MsgResources.VPNEntryHasBeenCreatedSuccesfullyAndSessionHasBeenLinkedToIt);

            return true;
        }
    }

    #endregion

}
