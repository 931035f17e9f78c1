/*
 * Turns each choice on the session context menu into an action on whatever is selected in
 * this.Source. Most handlers read the current connection, its group or the wider selection from
 * Source, sometimes check enterprise registration or a security permission first, and then pass
 * the work to a static manager such as ActionManager, SessionToolManager, ConnectionManager or
 * JumpManager. Handlers that change several connections save them between DataSource.BeginBatch
 * and EndBatch inside try/finally, so the batch is closed even if a save throws, and then refresh
 * the view. The jump drop-down rebuilds its items and resets the jumpMenuGroups and
 * jumpMenuConnections fields every time it opens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraTreeList;
using Daldevel.Utils;
using DevExpress.XtraEditors;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class SessionMenuManager
    {
        #region Menu Events

        #region Batch Edit Global

        /// <summary>
        /// Shows the general batch dialog for the prepared connections and, on OK only, saves every
        /// one of them inside one data-source batch. The loop saves the same array that was handed
        /// to the dialog, so the dialog's changes must be made on those connection objects to be
        /// stored.
        /// </summary>
        private void MnuBatchEditGeneral_Click(object sender, System.EventArgs e)
        {
            Connection[] connections = this.PrepareBatchEdit(false, false);

            // When ValidateBatchEdit rejects the array, the handler returns before any dialog
            // opens or anything is saved.
            if (!this.ValidateBatchEdit(connections)) 
                return;
            
            using (FrmBatchEditGeneral frmBatchEdit = new FrmBatchEditGeneral(connections))
            {
                if (frmBatchEdit.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    // EndBatch sits in the finally block, so the batch is closed even when a
                    // SaveConnection call throws partway through the array.
                    ConnectionManager.DataSource.BeginBatch();
                    try
                    {
                        foreach (Connection connection in connections)
                            ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
                    }
                    finally
                    {
                        ConnectionManager.DataSource.EndBatch();
                    }
                }
            }

            // This refresh runs after the using block, so it also happens when the dialog is
            // cancelled.
            UIManager.FrmMain.RefreshView(false);
        }

        /// <summary>
        /// Clears the stored credential on every prepared connection. Nothing happens unless the
        /// user answers Yes, and the change is applied and saved through BatchEdit.
        /// </summary>
        private void MnuBatchEditResetCredential_Click(object sender, System.EventArgs e)
        {
            Connection[] connections = this.PrepareBatchEdit(false, false);

            if (!this.ValidateBatchEdit(connections)) 
                return;
            
            if (UIManager.ShowYesNoQuestionMessage(MsgResources.ConfirmResetAllCredential) == System.Windows.Forms.DialogResult.Yes)
            {
                this.BatchEdit(connections, aConnection => aConnection.ClearCredential());
            }
        }

        /// <summary>
        /// Same flow as resetting credentials, but it clears only the password on each prepared
        /// connection.
        /// </summary>
        private void MnuBatchEditResetPassword_Click(object sender, System.EventArgs e)
        {
            Connection[] connections = this.PrepareBatchEdit(false, false);

            if (!this.ValidateBatchEdit(connections)) 
                return;
            
            if (UIManager.ShowYesNoQuestionMessage(MsgResources.ConfirmResetPassword) == System.Windows.Forms.DialogResult.Yes)
            {
                this.BatchEdit(connections, aConnection => aConnection.ClearPassword());
            }
        }

        /// <summary>
        /// Sets one security group on all prepared connections. PrepareBatchEdit is called with its
        /// second flag set here, unlike the other batch edits.
        /// </summary>
        private void MnuBatchEditSecurityGroup_Click(object sender, System.EventArgs e)
        {
            Connection[] connections = this.PrepareBatchEdit(false, true);

            if (!this.ValidateBatchEdit(connections)) 
                return;
            
            using (FrmBatchEditSecurityGroup securityGroup = new FrmBatchEditSecurityGroup())
            {
                // The dialog's starting value comes from Source.CurrentConnection alone, not from
                // the prepared array.
                securityGroup.SecurityGroup = this.Source.CurrentConnection.SecurityGroup;
                if (securityGroup.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    // BatchEdit runs while the dialog is still inside its using block, and it
                    // writes the chosen group to each prepared connection.
                    this.BatchEdit(connections, aConnection => aConnection.SecurityGroup = securityGroup.SecurityGroup);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as the general batch edit but uses the session dialog and sets
        /// PrepareBatchEdit's first flag. On OK every connection is saved in one batch, and the
        /// view is refreshed either way.
        /// </summary>
        private void MnuBatchEditSession_Click(object sender, System.EventArgs e)
        {
            Connection[] connections = this.PrepareBatchEdit(true, false);

            if (!this.ValidateBatchEdit(connections)) 
                return;

            using (FrmBatchEdit frm = new FrmBatchEdit(connections))
            {
                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    ConnectionManager.DataSource.BeginBatch();
                    try
                    {
                        foreach (Connection connection in connections)
                            ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
                    }
                    finally
                    {
                        ConnectionManager.DataSource.EndBatch();
                    }
                }
            }

            UIManager.FrmMain.RefreshView(false);
        }

        #endregion

        #region Clipboard

        private void MnuClipboardConnectionString_Click(object sender, System.EventArgs e)
        {
            ActionManager.CopyConnectionString(this.Source.CurrentConnection);
        }

        /// <summary>
        /// Copies the selected connections, together with their groups, to the clipboard. The
        /// enterprise check runs first, and an empty selection ends the handler without copying or
        /// refreshing.
        /// </summary>
        private void MnuClipboardCopy_Click(object sender, System.EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise()) 
                return;
            
            Connection[] selectedConnections = this.Source.CurrentConnectionsWithGroups;
            if (selectedConnections.Length == 0)
                return;

            // When revealing passwords is not allowed, each connection in the array has its
            // credential cleared before ClipboardManager.Copy receives it.
            if (!SecurityManager.AllowRevealPassword)
            {
                for (int i = 0; i < selectedConnections.Length; i++)
                    selectedConnections[i].ClearCredential();
            }

            // The current selection is passed along with the connection array.
            ClipboardManager.Copy(selectedConnections, this.Source.CurrentSelection);

            UIManager.RefreshView();
        }

        /// <summary>
        /// Runs a clipboard action specific to the connection's type. If no type descriptor is
        /// found, or the sender is not a ToolStripMenuItem, the handler ends without doing
        /// anything.
        /// </summary>
        private void MnuClipboardCustom_Click(object sender, System.EventArgs e)
        {
            ConnectionTypeDescriptor descriptor = ConnectionTypeManager.Find(this.Source.CurrentConnection);
            if (descriptor == null) return;

            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null) return;

            // Tag is unboxed straight to int, so it must hold a boxed int. Any other value throws
            // InvalidCastException, and a null Tag throws NullReferenceException.
            int menuIndex = (int)menuItem.Tag;
            descriptor.ExecuteCustomClipboard(this.Source.CurrentConnection, menuIndex);
        }

        private void MnuClipboardDomain_Click(object sender, System.EventArgs e)
        {
            ActionManager.CopyDomain(this.Source.CurrentConnectionWithGroup);
        }

        /// <summary>
        /// Unlike the domain, password, URL and user-name copies, which use
        /// CurrentConnectionWithGroup, the host copy takes the whole CurrentConnections selection.
        /// </summary>
        private void MnuClipboardHost_Click(object sender, System.EventArgs e)
        {
            ActionManager.CopyHostName(this.Source.CurrentConnections);
        }

        private void MnuClipboardPassword_Click(object sender, System.EventArgs e)
        {
            ActionManager.CopyPassword(this.Source.CurrentConnectionWithGroup);
        }

        /// <summary>
        /// Pastes the clipboard contents into the current group, after the enterprise check.
        /// </summary>
        private void MnuClipboardPaste_Click(object sender, System.EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise())
                return;
            
            Connection[] pastedConnections = ClipboardManager.Paste(this.Source.CurrentGroup);
            // A null or empty paste result ends the handler, so the refresh and selection below
            // run only when something was pasted.
            if (ArrayUtils.IsNullOrEmpty(pastedConnections))
                return;

            // The view is refreshed before the first pasted connection is selected through the
            // main form's IConnectionSource.
            UIManager.RefreshView();
            ((IConnectionSource)UIManager.FrmMain).SelectConnection(pastedConnections[0]);
        }

        private void MnuClipboardUrl_Click(object sender, System.EventArgs e)
        {
            Connection connection = this.Source.CurrentConnectionWithGroup;
            ActionManager.CopyUrl(connection);
        }

        private void MnuClipboardUserName_Click(object sender, System.EventArgs e)
        {
            ActionManager.CopyUserName(this.Source.CurrentConnectionWithGroup);
        }

        #endregion

        #region Connection

        private void MnuCloneConnection_Click(object sender, System.EventArgs e)
        {
            ActionManager.Clone(this.Source);
        }

        private void MnuClose_Click(object sender, System.EventArgs e)
        {
            ConnectionManager.CloseConnection(this.Source.CurrentConnection);
        }

        private void MnuCollapseAll_Click(object sender, System.EventArgs e)
        {
            // The tree list is taken from the sender rather than from Source.
            TreeList tlsConnection = this.GetTreeViewOwner(sender);
            ActionManager.CollapseAll(tlsConnection);
        }

        private void MnuComputerManagement_Click(object sender, System.EventArgs e)
        {
            SessionToolManager.OpenComputerManagement(this.Source);
        }

        private void MnuContinuousPingConnection_Click(object sender, System.EventArgs e)
        {
            // Differs from the plain ping handler only in passing true as the last argument.
            SessionToolManager.Ping(this.Source, PingMode.Ping, true);
        }

        /// <summary>
        /// Adds the selected connections to an extra group chosen in FrmSelectGroup. Each changed
        /// connection is saved in one batch and logged as a shortcut added.
        /// </summary>
        private void MnuCreateGroupShortcutClick(object sender, System.EventArgs e)
        {
            // A current connection or a current group must be selected; with neither, nothing
            // happens.
            if (this.Source.CurrentConnection == null && this.Source.CurrentGroupConnection == null)
                return;

			// The edit permission is checked on the current connection or group before the dialog
			// opens; any result other than Ok shows the denial and stops.
			var saveResult = SecurityManager.CanEditBySecurityGroupDetails(this.Source.CurrentConnectionWithGroup);
			if(saveResult.Result != CanSaveResult.ResultValue.Ok)
			{
				UIManager.ShowAccessDenied(saveResult);
				return;
			}

            using (var frm = new FrmSelectGroup())
            {
                // The picker starts from the current connection's group. When only a group is
                // selected, it starts from an empty group name.
                if (this.Source.CurrentConnection != null)
                {
                    frm.LoadConnectionList(this.Source.CurrentConnection.Group, ConnectionManager.Connections, true, false);
                }
                else
                {
                    frm.LoadConnectionList(String.Empty, ConnectionManager.Connections, true, false);
                }

                if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    ConnectionManager.DataSource.BeginBatch();
                    try
                    {
                        // The loop walks all of CurrentConnections and skips group entries, so
                        // only ordinary connections get the extra group.
                        foreach (Connection con in this.Source.CurrentConnections)
                        {
                            if (con.ConnectionType != ConnectionType.Group)
                            {
                                // The chosen group is merged into the connection before it is
                                // saved and the shortcut is logged.
                                GroupConnectionTypeManager.MergeMultiGroups(con, frm.CurrentGroup);
                                ConnectionManager.SaveConnection(ConnectionManager.DataSource, con);
                                LogManager.LogConnectionShortcutAdded(con);
                            }
                        }
                    }
                    finally
                    {
                        ConnectionManager.DataSource.EndBatch();
                    }

                    // The refresh runs only when the dialog returned OK.
                    this.Source.RefreshView(false);
                }
            }
        }

        /// <summary>
        /// Needs enterprise registration and at least one selected connection before CreatePlayList
        /// runs.
        /// </summary>
        private void MnuCreatePlayList_Click(object sender, System.EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise()) 
                return;
            
            if (this.Source.CurrentConnections.Length == 0)
                return;

            CreatePlayList();
        }

        /// <summary>
        /// The data-entry copy handlers use CurrentConnectionWithGroup, the same as the clipboard
        /// menu's copies.
        /// </summary>
        private void MnuDataEntryCopyPassword_Click(object sender, System.EventArgs eventArgs)
        {
            ActionManager.CopyPassword(this.Source.CurrentConnectionWithGroup);
        }

        private void MnuDataEntryCopySerial_Click(object sender, System.EventArgs eventArgs)
        {
            ActionManager.CopySerial(this.Source.CurrentConnectionWithGroup);
        }

        private void MnuDataEntryCopyUserName_Click(object sender, System.EventArgs eventArgs)
        {
            ActionManager.CopyUserName(this.Source.CurrentConnectionWithGroup);
        }

        private void MnuDataEntryEmbeddedViewClick(object sender, System.EventArgs e)
        {
            ActionManager.ExecuteEntry(this.Source.CurrentConnection, OpenConnectionMode.Embedded);
        }

        private void MnuDataEntryExternalViewClick(object sender, System.EventArgs e)
        {
            ActionManager.ExecuteEntry(this.Source.CurrentConnection, OpenConnectionMode.External);
        }

        /// <summary>
        /// Opens the data entry's URL either embedded or externally. GetDataEntryDisplayMode maps
        /// the entry's ViewUrlDisplayMode to a ConnectionDisplayMode; only Embedded opens embedded,
        /// and every other result opens externally.
        /// </summary>
        private void MnuDataEntryOpenUrl_Click(object sender, System.EventArgs eventArgs)
        {
            if (this.Source.CurrentConnection == null)
                return;

            if (DataEntryConnectionTypeManager.GetDataEntryDisplayMode(this.Source.CurrentConnection.DataEntry.ViewUrlDisplayMode) == ConnectionDisplayMode.Embedded)
			{
				ActionManager.ExecuteEntry(this.Source.CurrentConnection, OpenConnectionMode.Embedded);
			}
			else
			{
				ActionManager.ExecuteEntry(this.Source.CurrentConnection, OpenConnectionMode.External);
			}
        }

        /// <summary>
        /// Uses CurrentFocusedConnection, whereas the embedded and external entry views use
        /// CurrentConnection.
        /// </summary>
        private void MnuDataEntryViewClick(object sender, System.EventArgs e)
        {
            ActionManager.ExecuteEntry(this.Source.CurrentFocusedConnection, OpenConnectionMode.View);
        }

        private void MnuContactMapClick(object sender, EventArgs e)
        {
            // Passes the focused connection's address, zip code and city to OpenMap, in that
            // order.
            BusinessHelper.OpenMap(Source.CurrentFocusedConnection.MetaInformation.Address, Source.CurrentFocusedConnection.MetaInformation.ZipCode, Source.CurrentFocusedConnection.MetaInformation.City);
        }

        /// <summary>
        /// Starts an email to the focused connection's contact address. It returns when that
        /// address is null or empty.
        /// </summary>
        private void MnuContactMailClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Source.CurrentFocusedConnection.MetaInformation.Email))
                return;
            // The default subject and body templates from the options have their variables
            // replaced against the focused connection before MailTo is called.
            BusinessHelper.MailTo(Source.CurrentFocusedConnection.MetaInformation.Email, VariableManager.ReplaceVariables(OptionManager.Options.DefaultMailToSubject, false, false, this.Source.CurrentFocusedConnection), VariableManager.ReplaceVariables(OptionManager.Options.DefaultMailToBody, false, false, this.Source.CurrentFocusedConnection));
            // The log entry names the email address that the mail was created for.
            LogManager.LogConnectionInformation(this.Source.CurrentFocusedConnection, "Email created for " + Source.CurrentFocusedConnection.MetaInformation.Email);
        }

        private void MnuDeleteConnection_Click(object sender, EventArgs e)
        {
            // Needs a current connection or a current group before DeleteConnections runs.
            if (this.Source.CurrentConnection == null && this.Source.CurrentGroupConnection == null)
                return;

            DeleteConnections();
        }

	    /// <summary>
	    /// The two override handlers differ only in the OverrideMode they pass: Local here, User in
	    /// the next one.
	    /// </summary>
	    private void MnuEditConnectionLocalOverride_Click(object sender, EventArgs e)
	    {
		    EditConnectionOverride(OverrideMode.Local);
	    }

        private void MnuEditConnectionOverride_Click(object sender, System.EventArgs e)
        {
            EditConnectionOverride(OverrideMode.User);
        }

        private void MnuEditConnection_Click(object sender, System.EventArgs e)
        {
            ActionManager.EditConnection(this.Source);
        }

        private void MnuEventViewer_Click(object sender, System.EventArgs e)
        {
            SessionToolManager.OpenEventViewer(this.Source);
        }

        /// <summary>
        /// Each of the three script and test handlers checks enterprise registration, then builds a
        /// ConnectionControlStates from Source and passes its CurrentConnections on.
        /// </summary>
        private void MnuExecuteChannelTest_Click(object sender, System.EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise()) 
                return;
            
            ConnectionControlStates state = new ConnectionControlStates(this.Source);
            ConnectionManager.ExecuteChannelTest(state.CurrentConnections);
        }

        private void MnuExecuteQuickScript_Click(object sender, System.EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise()) 
                return;
            
            ConnectionControlStates state = new ConnectionControlStates(this.Source);
            ConnectionManager.ExecuteScript(state.CurrentConnections);
        }

        private void MnuExecuteTerminalScript_Click(object sender, System.EventArgs e)
        {
            if (!RegistrationManager.ValidateEnterprise()) 
                return;
            
            ConnectionControlStates state = new ConnectionControlStates(this.Source);
            ConnectionManager.ExecuteTerminalScript(state.CurrentConnections);
        }

        private void MnuExpandAll_Click(object sender, System.EventArgs e)
        {
            // The tree list is taken from the sender, the same way as for collapse-all.
            TreeList tlsConnection = this.GetTreeViewOwner(sender);
            ActionManager.ExpandAll(tlsConnection);
        }

        private void MnuExportDocument_Click(object sender, System.EventArgs e)
        {
            ActionManager.ExportDocumentAs(this.Source.CurrentConnection);

        }

        /// <summary>
        /// Does nothing when there is no current connection.
        /// </summary>
        private void MnuFocus_Click(object sender, System.EventArgs e)
        {
            if (this.Source.CurrentConnection == null)
                return;

            ConnectionManager.FocusConnection(this.Source.CurrentConnection);
        }

        private void MnuGroupEntryViewClick(object sender, System.EventArgs e)
        {
            ActionManager.ExecuteEntry(this.Source.CurrentGroupConnection,OpenConnectionMode.View);
        }

        private void MnuInstallMissingAddOns_Click(object sender, EventArgs e)
        {
            // Checks every connection in ConnectionManager.Connections for missing add-ons, not
            // only the selected ones.
            AddOnManager.VerifyMissingAddons(ConnectionManager.Connections, true);
        }
        #region Intel AMT

        /// <summary>
        /// Opens a KVM session. Each step can end the handler without a message: the support check
        /// failing, no current connection, PrepareIntelAMTConnection returning null, or an empty
        /// host-with-port.
        /// </summary>
        private void MnuIntelAMTOpenKVM_Click(object sender, System.EventArgs e)
        {
            if (!this.CheckIntelAMTSupport()) 
                return;
            if (this.Source.CurrentConnection == null) 
                return;

            Connection connection = SessionToolManager.PrepareIntelAMTConnection(this.Source.CurrentConnection, true);
            if (connection == null) 
                return;

            string hostname = ConnectionTypeManager.GetHostWithPort(connection);
            if (String.IsNullOrEmpty(hostname)) 
                return;

            // Uses the management password when the KVM credential source is SameAsManagement, and
            // the separate KVM password otherwise.
            string password = connection.Tools.IntelAMTKVMCredentialSource == ToolCredentialSource.SameAsManagement ? connection.Tools.IntelAMTPassword : connection.Tools.IntelAMTKVMPassword;
            IntelAMTManager.OpenKVM(hostname, connection.NameExpanded, password);

        }

        /// <summary>
        /// The hard cast of sender means these handlers may only be wired to ToolStripMenuItem
        /// events; any other sender type throws InvalidCastException.
        /// </summary>
        private void MnuIntelAMTPowerDown_Click(object sender, System.EventArgs e)
        {
            this.IntelAMTPerformAction(this.Source.CurrentConnection, (ToolStripMenuItem)sender, IntelAMTPowerCommand.PowerDown);
        }

        private void MnuIntelAMTPowerUp_Click(object sender, System.EventArgs e)
        {
            this.IntelAMTPerformAction(this.Source.CurrentConnection, (ToolStripMenuItem)sender, IntelAMTPowerCommand.PowerUp);
        }

        private void MnuIntelAMTReboot_Click(object sender, System.EventArgs e)
        {
            this.IntelAMTPerformAction(this.Source.CurrentConnection, (ToolStripMenuItem)sender, IntelAMTPowerCommand.PowerCycle);
        }

        /// <summary>
        /// The remote-reboot handlers differ only in the three numeric arguments, which are passed
        /// to IntelAMTPerformRemoteAction unchanged.
        /// </summary>
        private void MnuIntelAMTRemoteRebootToBIOS_Click(object sender, System.EventArgs e)
        {
            this.IntelAMTPerformRemoteAction(this.Source.CurrentConnection, (ToolStripMenuItem)sender, 193, 8, 1);
        }

        private void MnuIntelAMTRemoteRebootToDiagnostics_Click(object sender, System.EventArgs e)
        {
            this.IntelAMTPerformRemoteAction(this.Source.CurrentConnection, (ToolStripMenuItem)sender, 4, 0, 0);
        }

        private void MnuIntelAMTRemoteRebootToPXE_Click(object sender, System.EventArgs e)
        {
            this.IntelAMTPerformRemoteAction(this.Source.CurrentConnection, (ToolStripMenuItem)sender, 1, 0, 0);
        }

        private void MnuIntelAMTRemoteRebootToRedirectCD_Click(object sender, System.EventArgs e)
        {
            this.IntelAMTPerformRemoteAction(this.Source.CurrentConnection, (ToolStripMenuItem)sender, 193, 257, 1);
        }

        private void MnuIntelAMTRemoteRebootToRedirectFloppy_Click(object sender, System.EventArgs e)
        {
            this.IntelAMTPerformRemoteAction(this.Source.CurrentConnection, (ToolStripMenuItem)sender, 193, 1, 1);
        }

        private void MnuIntelAMTRemoteReboot_Click(object sender, System.EventArgs e)
        {
            this.IntelAMTPerformRemoteAction(this.Source.CurrentConnection, (ToolStripMenuItem)sender, 193, 0, 1);
        }

        /// <summary>
        /// Opens the device's web page. It first checks support and that a current connection
        /// exists, then ends silently if the prepared connection has no host-with-port.
        /// </summary>
        private void MnuIntelAMTWebInterface_Click(object sender, System.EventArgs e)
        {
            if (!this.CheckIntelAMTSupport()) 
                return;
            if (this.Source.CurrentConnection == null) 
                return;

            Connection connection = SessionToolManager.PrepareConnection(this.Source.CurrentConnection, true);
            string hostname = ConnectionTypeManager.GetHostWithPort(connection);
            if (String.IsNullOrEmpty(hostname)) 
                return;

            string url = String.Format("http://{0}:16992/index.htm", hostname);
            // The AMT user name and password are inserted into the URL as basic authentication,
            // with an empty string for the third argument, before the browser opens.
            url = WebBrowserConnector.InsertBasicAuthentication(url, connection.Tools.IntelAMTUserName, String.Empty, connection.Tools.IntelAMTPassword, true);

            WebBrowserConnector.OpenBrowser(url);
        }

        #endregion

        private void MnuInventoryReport_Click(object sender, System.EventArgs e)
        {
            SessionToolManager.OpenInventoryReport(this.Source);
        }

        private void MnuLogOffOn_Click(object sender, System.EventArgs eventArgs)
        {
            LogOff();
        }

        private void MnuMoveToAnotherGroupClick(object sender, System.EventArgs e)
        {
            // Needs a current connection or group. After the permission check, MoveToAnotherGroup
            // does the move.
            if (this.Source.CurrentConnection == null && this.Source.CurrentGroupConnection == null)
                return;

			// Same permission check as the group shortcut: anything other than Ok shows the
			// denial and nothing is moved.
			var saveResult = SecurityManager.CanEditBySecurityGroupDetails(this.Source.CurrentConnectionWithGroup);
			if (saveResult.Result != CanSaveResult.ResultValue.Ok)
			{
				UIManager.ShowAccessDenied(saveResult);
				return;
			}

            MoveToAnotherGroup();
        }

        private void MnuNetStatConnection_Click(object sender, System.EventArgs e)
        {
            // Runs without reading the selection.
            SessionToolManager.NetStat();
        }

        /// <summary>
        /// Opens a chosen template using the selected connection's settings. It needs a Source with
        /// a current connection and enterprise registration, and it stops if no template is picked.
        /// </summary>
        private void MnuOpenAsTemplate_Click(object sender, System.EventArgs e)
        {
            if (this.Source == null || this.Source.CurrentConnection == null)
                return;

            if (!RegistrationManager.ValidateEnterprise()) 
                return;
            
            Connection templateConnection = TemplateManager.SelectTemplate();
            if (templateConnection == null)
                return;

            Connection connection = this.Source.CurrentConnection;

            // Settings are copied from the selected connection onto the template connection, so it
            // is the template, not the stored selection, that gets opened.
            TemplateManager.ApplySpecificSettingsToTemplate(templateConnection, connection, true, true,
                                                            true, true, false, true);

            ActionManager.OpenConnection(templateConnection, OpenConnectionMode.Default);
        }

        /// <summary>
        /// Both jump handlers pass null as the second argument and differ only in JumpType:
        /// Inherited here, Default in the next one.
        /// </summary>
        private void MnuOpenConnectionViaJumpInheritedOnClick(object sender, EventArgs eventArgs)
        {
            JumpManager.OpenConnections(Source, null, JumpType.Inherited);
        }

        private void MnuOpenConnectionViaJumpNoJumpOnClick(object sender, EventArgs eventArgs)
        {
            JumpManager.OpenConnections(Source, null, JumpType.Default);
        }

        private void MnuOpenConnectionViaJumpForm_Click(object sender, EventArgs e)
        {
            ActionManager.OpenConnections(OpenConnectionMode.ViaJump, Source);
        }

        /// <summary>
        /// Rebuilds the jump submenu every time it opens. Tags are cleared, the items are reset to
        /// the three fixed entries plus the separator, and the group table is recreated before any
        /// group is added.
        /// </summary>
        private void MnuOpenConnectionViaJump_DropDownOpening(object sender, EventArgs e)
        {
           TrayiconManager.ClearToolStripItemTag(MnuOpenConnectionViaJump);
            MnuOpenConnectionViaJump.DropDownItems.Clear();
            MnuOpenConnectionViaJump.DropDownItems.AddRange(new ToolStripItem[]{MnuOpenConnectionViaJumpInherited, MnuOpenConnectionViaJumpNoJump, MnuOpenConnectionViaJumpForm, MnuOpenConnectionViaJumpSep });
            jumpMenuGroups = new Hashtable();
            // The jump-host list is recomputed from all connections whose meta information marks
            // them as jump hosts, and ToList fixes it at the moment the menu opens.
            jumpMenuConnections = ConnectionManager.Connections.Where(c => c.MetaInformation.IsJumpHost).ToList();

            using (var groupsStopwatch = new DebugStopwatch("MnuOpenConnectionViaJump:Groups"))
            {
                using (var loadAllGroups = new DebugStopwatch("LoadJumpGroupMenu", false, false, 1, groupsStopwatch, false))
                {

                    foreach (var con in jumpMenuConnections)
                    {
                        string tmpGroup = con.GroupMain;
                        // Jump hosts without a main group get no group submenu in this loop.
                        if (string.IsNullOrEmpty(tmpGroup))
                            continue;

                        // Trailing backslashes are trimmed, so "Servers\Web\" is passed as
                        // "Servers\Web".
                        tmpGroup = tmpGroup.TrimEnd('\\');

                        // Run and Pause bracket only the LoadJumpGroupMenu call, so the nested
                        // stopwatch times the group building alone.
                        loadAllGroups.Run();
                        LoadJumpGroupMenu(tmpGroup, MnuOpenConnectionViaJump.DropDownItems);
                        loadAllGroups.Pause();
                    }
                }

            }

            // Runs after every group submenu has been built, with a null argument.
            AddConnections(null);
        }

        /// <summary>
        /// Each of the open handlers below passes a different OpenConnectionMode, together with the
        /// whole Source rather than a connection list, to ActionManager.OpenConnections.
        /// </summary>
        private void MnuOpenConnection_Click(object sender, System.EventArgs e)
        {
            ActionManager.OpenConnections(OpenConnectionMode.Default, this.Source);
        }

        private void MnuOpenConsoleConnection_Click(object sender, System.EventArgs e)
        {
            ActionManager.OpenConnections(OpenConnectionMode.Console, this.Source);
        }

        private void MnuOpenConsoleNoCredentialLogon_Click(object sender, System.EventArgs e)
        {
            ActionManager.OpenConnections(OpenConnectionMode.ConsolePromptCredentialLogon, this.Source);
        }

        private void MnuOpenCustomConnection_Click(object sender, System.EventArgs e)
        {
            ActionManager.OpenConnections(OpenConnectionMode.Custom, this.Source);
        }

        private void MnuOpenEmbeddedConnection_Click(object sender, System.EventArgs e)
        {
            ActionManager.OpenConnections(OpenConnectionMode.Embedded, this.Source);
        }

        private void MnuOpenExternalConnection_Click(object sender, System.EventArgs e)
        {
            ActionManager.OpenConnections(OpenConnectionMode.External, this.Source);
        }

        /// <summary>
        /// Opens the selected connections using a credential picked from a credential entry. It
        /// needs a Source with a connection list and enterprise registration, and it stops if no
        /// credential is picked.
        /// </summary>
        private void MnuOpenFromCredentialEntry_Click(object sender, System.EventArgs e)
        {
            if (this.Source == null || this.Source.CurrentConnections == null)
                return;

            if (!RegistrationManager.ValidateEnterprise()) 
                return;
            
            Connection credentialEntryConnection = CredentialTypeManager.SelectCredential();
            if (credentialEntryConnection == null)
                return;

            List<Connection> connections = new List<Connection>();
            foreach (Connection con in this.Source.CurrentConnections)
            {
                if (con != null)
                {
                    // The credential is applied to a copy with user-specific settings disabled.
                    // Only these copies are collected, and null items in the selection are
                    // skipped.
                    Connection credential = con.Copy(null);
                    credential.DisableUserSpecificSettings = true;
                    CredentialTypeManager.ApplyCredentialEntry(credentialEntryConnection, credential);
                    connections.Add(credential);
                }
            }

	        // The copies are opened instead of the stored connections.
	        ActionManager.OpenConnections(connections.ToArray(), OpenConnectionMode.Default, this.Source);
        }

        private void MnuOpenFullScreenConnection_Click(object sender, System.EventArgs e)
        {
            ActionManager.OpenConnections(OpenConnectionMode.Fullscreen, this.Source);
        }

        private void MnuOpenNoConsoleConnection_Click(object sender, System.EventArgs e)
        {
            ActionManager.OpenConnections(OpenConnectionMode.NoConsole, this.Source);
        }

        private void MnuOpenNoConsoleNoCredentialLogon_Click(object sender, System.EventArgs e)
        {
            ActionManager.OpenConnections(OpenConnectionMode.NoConsolePromptCredentialLogon, this.Source);
        }

        private void MnuOpenNoCredentialLogon_Click(object sender, System.EventArgs e)
        {
            ActionManager.OpenConnections(OpenConnectionMode.PromptCredentialLogon, this.Source);
        }

        private void MnuOpenNoVPN_Click(object sender, System.EventArgs e)
        {
            ActionManager.OpenConnections(OpenConnectionMode.NoVPN, this.Source);
        }

        private void MnuOpenPlayListEmbeddedClick(object sender, System.EventArgs args)
        {
            // Runs the current connection's play list, with true and false as the two flags.
            PlayListManager.ExecutePlayList(this.Source.CurrentConnection.PlayList.ConnectionPlayList, true, false);
        }

        private void MnuOpenPromptAlternateHost_Click(object sender, System.EventArgs e)
        {
            ActionManager.OpenConnections(OpenConnectionMode.PromptForHost, this.Source);
        }

        /// <summary>
        /// Does nothing without a current connection or when its host is null or empty.
        /// </summary>
        private void MnuOpenShareFolders_Click(object sender, System.EventArgs e)
        {
            if (this.Source.CurrentConnection == null || String.IsNullOrEmpty(this.Source.CurrentConnection.Host))
                return;

            try
            {
                // Builds a UNC path from the host; for example, host "srv01" gives \\srv01, which
                // Process.Start opens.
                string fileName = "\\\\" + this.Source.CurrentConnection.Host;
                Process.Start(fileName);
            }
            catch
            {
                // Any exception from Process.Start is caught and shown as an error message instead
                // of propagating.
                UIManager.ShowErrorMessage(MsgResources.UnableToOpenTheShareFolders, false);
            }
        }

        /// <summary>
        /// Data entries show their password through ExecuteEntry in ViewPassword mode; every other
        /// type goes through ViewCredentialPassword.
        /// </summary>
        private void MnuPasswordViewClick(object sender, System.EventArgs e)
        {
            if (this.Source.CurrentConnection.ConnectionType == ConnectionType.DataEntry)
            {
                ActionManager.ExecuteEntry(this.Source.CurrentConnection, OpenConnectionMode.ViewPassword);
            }
            else
            {
                ActionManager.ViewCredentialPassword(this.Source.CurrentConnection);
            }
        }

        private void MnuPingConnection_Click(object sender, System.EventArgs e)
        {
            SessionToolManager.Ping(this.Source, PingMode.Ping, false);
        }

        private void MnuPortScanConnection_Click(object sender, System.EventArgs e)
        {
            SessionToolManager.Ping(this.Source, PingMode.PortScan, false);
        }

        private void MnuReconnect_Click(object sender, System.EventArgs e)
        {
            ActionManager.Reconnect(this.Source.CurrentConnection);
        }

        /// <summary>
        /// Checks only that CurrentConnection is not null, but then removes every connection in
        /// CurrentConnections from the local favorites.
        /// </summary>
        private void MnuRemoveFromLocalFavorites_Click(object sender, System.EventArgs e)
        {
            if (this.Source.CurrentConnection == null)
                return;

            foreach (Connection con in this.Source.CurrentConnections)
            {
                FavoriteManager.RemoveFromLocalFavorite(con);
            }

            // After the changes, control states are updated, the connection cache is reset and the
            // view is refreshed, in that order.
            this.SetControlStates();
            ConnectionManager.ResetCache();
            this.Source.RefreshView(false);
        }

        /// <summary>
        /// Clears IncludeInFavorite on each selected connection and saves it, with all saves inside
        /// one batch.
        /// </summary>
        private void MnuRemoveFromSharedFavorites_Click(object sender, System.EventArgs e)
        {
            if (this.Source.CurrentConnection == null)
                return;

            ConnectionManager.DataSource.BeginBatch();
            try
            {
                foreach (Connection con in this.Source.CurrentConnections)
                {
                    con.IncludeInFavorite = false;
                    ConnectionManager.SaveConnection(ConnectionManager.DataSource, con);
                }
            }
            finally
            {
                ConnectionManager.DataSource.EndBatch();
            }
            // Uses the same follow-up order as removing local favorites: control states, then
            // cache reset, then view refresh.
            this.SetControlStates();
            ConnectionManager.ResetCache();
            this.Source.RefreshView(false);
        }

        private void MnuRenameConnection_Click(object sender, System.EventArgs e)
        {
            ActionManager.BeginRename(this.Source);
        }

        private void MnuRunTypingMacroFromList_Click(object sender, System.EventArgs eventArgs)
        {
            // The false argument is passed through unchanged to SelectMacroScript.
            ActionManager.SelectMacroScript(this.Source.CurrentConnection, false);
        }

        private void MnuRunTypingMacroInPrevious_Click(object sender, System.EventArgs eventArgs)
        {
            // Sends the macro to the previous window instead of asking the user to choose from a
            // list.
            ActionManager.ExecuteTypingMacro(this.Source.CurrentConnection, ExecuteMacroScriptMode.InPreviousWindow);
        }

        #endregion

        #endregion
    }
}
