/*
 * Runs a batch-edit dialog that pre-fills its controls from the first connection in an array and,
 * on OK, writes chosen settings back to every connection in that array. Each section has an
 * override checkbox. SetControlStates enables or disables that section's controls from the
 * checkbox, and Save tests the same checkboxes to decide which properties to copy.
 * DoInitializeComponent builds the controls and the category tree, the Load handler fills the
 * controls, and butOk_Click runs Save. The jump choice is kept in a private field rather than in a
 * control, and Save applies it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmBatchEditGeneral : FrmConnectionBase
    {
        protected override Controls.TreeViewXP CategoryTreeView { get { return tvCategory; } }
        protected override string PlacementID { get { return DefaultPlacementID; } }
        /// <summary>
        /// Set only by the array constructor. It stays null when the parameterless constructor is
        /// used or when the array is null or empty, so anything that reads element 0 depends on
        /// that constructor having received items.
        /// </summary>
        private Connection[] Connections { get; set; }
        /// <summary>
        /// Holds the jump choice made in the jump dialog. It is never filled from a loaded
        /// connection, so it starts at this instance's defaults and changes only through Jump().
        /// </summary>
        private readonly JumpConnection jump = new JumpConnection();

        #region Contructor

        public FrmBatchEditGeneral()
        {

        }

        /// <summary>
        /// When the array is null or empty, the constructor returns before assigning, which leaves
        /// Connections null; the Load handler checks for that before loading anything.
        /// </summary>
        public FrmBatchEditGeneral(Connection[] connections)
        {
            if (ArrayUtils.IsNullOrEmpty(connections))
                return;

            Connections = connections;
        }
        #endregion

        #region Custom Methods

        /// <summary>
        /// Gives every per-section override checkbox and lblOverride the same translated caption.
        /// chkOverrideDescription, chkOverrideKeywords and chkOverrideVPN are not in this list, so
        /// they keep their longer designer captions.
        /// </summary>
        protected override void CustomTranslate()
        {
            base.CustomTranslate();
            chkOverrideAllowOpenMupltiple.Text = Properties.UIResources.chkOverride;
            chkOverrideAllowPasswordVariable.Text = Properties.UIResources.chkOverride;
            chkOverrideClipboard.Text = Properties.UIResources.chkOverride;
            chkOverrideDisplay.Text = Properties.UIResources.chkOverride;
            chkOverrideDomainHostOverride.Text = Properties.UIResources.chkOverride;
            chkOverrideEncryptContentInDatabase.Text = Properties.UIResources.chkOverride;
            chkOverrideEvents.Text = Properties.UIResources.chkOverride;
            chkOverrideGroup.Text = Properties.UIResources.chkOverride;
            chkOverrideImage.Text = Properties.UIResources.chkOverride;
            chkOverrideJump.Text = Properties.UIResources.chkOverride;
            chkOverrideLogs.Text = Properties.UIResources.chkOverride;
            chkOverrideMoreOptions.Text = Properties.UIResources.chkOverride;
            chkOverridePing.Text = Properties.UIResources.chkOverride;
            chkOverrideShowFooterEmbedded.Text = Properties.UIResources.chkOverride;
            chkOverrideSortPriority.Text = Properties.UIResources.chkOverride;
            chkOverrideTabTitle.Text = Properties.UIResources.chkOverride;
            chkOverrideTools.Text = Properties.UIResources.chkOverride;
            chkOverrideUsernameFormat.Text = Properties.UIResources.chkOverride;
            lblOverride.Text = Properties.UIResources.chkOverride;
        }

        /// <summary>
        /// Calls the base setup before the designer's InitializeComponent, fills the enum combos
        /// and subscribes the image panel to the default-image callback. It then builds the
        /// category tree. General, More and VPN are always added. Information, Events, Tools and
        /// Advanced are added only outside the free edition, and Logs only when the data source
        /// supports logs. The IsEdit flags cleared here are replaced as soon as SetControlStates
        /// runs.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            freConnectionToolsPanel.HideGroupLabels = true;

            Combo.Load(cbAllowOpenMultipleConnections, DefaultBoolean.Default);
            Combo.Load(cbPingConnectionMode, PingConnectionMode.Default);
            Combo.Load(cbPingConnectionMethod, PingConnectionMethod.Default);
            Combo.Load(cbDisplayMonitor, DisplayMonitor.Default);
            Combo.Load(cbOpenMode, ConnectionDisplayMode.External, ConnectionDisplayMode.Default, ConnectionDisplayMode.Unknown);
            Combo.Load(cbUsernameFormat, ConnectionUserNameFormat.Default);
            LoadGroupTabs(cbGroupTabName);
            LoadGroups(cbGroup);

            freConnectionImagePanel.OnGetDefaultLargeImage += GetDefaultLargeImage;

            freInformation.IsEditComputer = false;
            freInformation.IsEditContactBase = false;
            freInformation.IsEditCustomFields = false;
            freInformation.IsEditHardware = false;
            freInformation.IsEditNote = false;
            freInformation.IsEditPurchase = false;
            freInformation.IsEditWarranty = false;


            var genearlNode = AddCategory(Properties.UIResources.tpGeneral, tvCategory.Nodes, tpConnection);
            AddCategory(Properties.UIResources.tpMore, tvCategory.Nodes, tpMore);
            AddCategory(Properties.UIResources.tpVPNTunnelGateway, tvCategory.Nodes, tpVPN);
            if (!Managers.RegistrationManager.IsFreeEdition)
                AddCategory(Properties.UIResources.tpInformation, tvCategory.Nodes, tpInformation);
            if (!Managers.RegistrationManager.IsFreeEdition)
                AddCategory(Properties.UIResources.tpEvents, tvCategory.Nodes, tpEvents);
            if (Managers.ConnectionManager.DataSource.Log.IsSupported)
                AddCategory(Properties.UIResources.tpLogs, tvCategory.Nodes, tpLogs);
            
            if (!Managers.RegistrationManager.IsFreeEdition)
            {
                AddCategory(Properties.UIResources.tpTools, tvCategory.Nodes, tpTools);
                AddCategory(Properties.UIResources.tpAdvanced, tvCategory.Nodes, tpAdvanced);
            }

            tvCategory.SelectedNode = genearlNode;
            GuiHelper.SetExplorerTheme(this.tvCategory);

        }

        /// <summary>
        /// Uses the first connection's type and subtype to pick one default image for the whole
        /// batch, so the array must hold at least one item when the image panel asks for it.
        /// </summary>
        protected override Image GetDefaultLargeImage()
        {
            return Managers.ImageManager.GetDefaultLargeImage(Connections[0].ConnectionType, Connections[0].ConnectionSubType);
        }

        /// <summary>
        /// Shows one connection's values as the starting point for the batch. Only the Load handler
        /// calls it, and it passes element 0.
        /// </summary>
        protected override void LoadConnectionInControls(Connection connectionToLoad)
        {
            chkIncludeInSharedFavorites.Checked = connectionToLoad.IncludeInFavorite;
            Combo.SetValue(cbDisplayMonitor, connectionToLoad.DisplayMonitor);

            cbGroup.Text = connectionToLoad.Group;
            chkShowInTrayicon.Checked = connectionToLoad.ShowInTrayIcon;
            // Only DefaultBoolean.True checks the box. Save writes back only True or False, so a
            // connection holding Default becomes False if More options is overridden and left
            // unchecked.
            chkKeepTabPageOpenedOnDisconnect.Checked = connectionToLoad.PinEmbeddedMode == DefaultBoolean.True;
            cbGroupTabName.Text = connectionToLoad.GroupTab;
            // An empty colour string leaves colorEdit at Color.Empty from the designer. Otherwise
            // FromHtml parses the stored text, for example "#FF0000" becomes red.
            if (!string.IsNullOrEmpty(connectionToLoad.Color))
            {
                colorEdit.Color = System.Drawing.ColorTranslator.FromHtml(connectionToLoad.Color);
            }
            freConnectionDescription.LoadConnectionInControls(connectionToLoad);
            txtKeywords.Text = connectionToLoad.MetaInformation.Keywords;
            freConnectionImagePanel.LoadConnectionInControls(connectionToLoad, Managers.ConnectionTypeManager.Descriptors);
            Combo.SetValue(cbOpenMode, connectionToLoad.DisplayMode);

            freInformation.LoadConnectionInControls(connectionToLoad, chkAddress, chkCommunication);
            freConnectionEventsPanel.LoadConnectionInControls(connectionToLoad);
            // Initialize switches the VPN panel to batch mode before its values are loaded; the
            // loading call comes after it.
            freConnectionVPNPanel.Initialize(connectionToLoad, ConnectionEditMode.Batch);
            freConnectionVPNPanel.LoadConnectionInControls(connectionToLoad);
            this.freConnectionToolsPanel.LoadConnectionInControls(connectionToLoad);

            chkOpenCommentIsRequired.Checked = connectionToLoad.Events.OpenCommentIsRequired;
            chkOpenCommentPrompt.Checked = connectionToLoad.Events.OpenCommentPrompt;
            chkWarnIfAlreadyOpened.Checked = connectionToLoad.Events.WarnIfAlreadyOpened;
            chkCloseCommentIsRequired.Checked = connectionToLoad.Events.CloseCommentIsRequired;
            chkCloseCommentPrompt.Checked = connectionToLoad.Events.CloseCommentPrompt;

            Combo.SetValue(cbUsernameFormat, connectionToLoad.UserNameFormat);

            Combo.SetValue(this.cbPingConnectionMode, connectionToLoad.PingConnectionMode);
            Combo.SetValue(this.cbPingConnectionMethod, connectionToLoad.PingConnectionMethod);
            Combo.SetValue(cbAllowOpenMultipleConnections, connectionToLoad.MetaInformation.AllowMultipleConnections);
            // NumericUpDown rejects values outside its range with ArgumentOutOfRangeException. The
            // designer sets Minimum to -100 and leaves Maximum at the control's default of 100, so
            // a stored priority of 150 would throw here.
            nuSortPriority.Value = connectionToLoad.SortPriority;
            chkEncryptContentInDatabase.Checked = connectionToLoad.Encrypt;
            chkAllowPasswordVariable.Checked = connectionToLoad.AllowPasswordVariable;
            chkShowFooterEmbedded.Checked = connectionToLoad.ShowFooterEmbedded;
            chkDomainHostOverride.Checked = connectionToLoad.DomainHostOverride;

            chkAllowCopyCredentialsToClipboard.Checked = connectionToLoad.AllowClipboard;
            txtTabTitle.Text = connectionToLoad.TabTitle;

            // Runs last so that enablement matches the override checkboxes after all values are in
            // place.
            SetControlStates();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Refresh();
        }


        // setting the form controls to have functionality depending on other controls
        protected override void SetControlStates()
        {
            // Each section's group box follows its override checkbox. Save checks the same boxes,
            // so a disabled section is never written.
            gbOverrideGroup.Enabled = chkOverrideGroup.Checked;
            gbOverrideDisplay.Enabled = chkOverrideDisplay.Checked;
            gbOverrideImage.Enabled = chkOverrideImage.Checked;
            gbOverrideJump.Enabled = chkOverrideJump.Checked;
            freConnectionDescription.Enabled = chkOverrideDescription.Checked;

            gbOverrideKeywords.Enabled = chkOverrideKeywords.Checked;
            gbOverrideMoreOptions.Enabled = chkOverrideMoreOptions.Checked;

            // The Information tab has no single override box: each part follows its own checkbox.
            // Save passes every connection to freInformation without any override test, so these
            // flags are the only per-part selection.
            freInformation.IsEditComputer = chkGeneral.Checked;
            freInformation.IsEditContactBase = chkBase.Checked;
            freInformation.IsEditContactAddress = chkAddress.Checked;
            freInformation.IsEditContactCommunication = chkCommunication.Checked;
            freInformation.IsEditCustomFields = chkCustomFields.Checked;
            freInformation.IsEditHardware = chkHardware.Checked;
            freInformation.IsEditNote = chkNotes.Checked;
            freInformation.IsEditPurchase = chkPurchase.Checked;
            freInformation.IsEditWarranty = chkWarranty.Checked;

            freConnectionEventsPanel.Enabled = chkOverrideEvents.Checked;
            freConnectionVPNPanel.Enabled = chkOverrideVPN.Checked;

            freConnectionToolsPanel.Enabled = chkOverrideTools.Checked;

            // The "required" boxes are enabled only when logs are overridden and their prompt is
            // checked. For example, with override on and the open prompt off,
            // chkOpenCommentIsRequired is disabled, but Save still writes its checked state.
            chkOpenCommentIsRequired.Enabled = chkOverrideLogs.Checked && chkOpenCommentPrompt.Checked;
            chkOpenCommentPrompt.Enabled = chkOverrideLogs.Checked;
            chkWarnIfAlreadyOpened.Enabled = chkOverrideLogs.Checked;
            chkCloseCommentIsRequired.Enabled = chkOverrideLogs.Checked && chkCloseCommentPrompt.Checked;
            chkCloseCommentPrompt.Enabled = chkOverrideLogs.Checked;
            gbPing.Enabled = chkOverridePing.Checked;
            gbSortPriority.Enabled = chkOverrideSortPriority.Checked;
            gbEncryptContentInDatabase.Enabled = chkOverrideEncryptContentInDatabase.Checked;
            gbDomainHostOverride.Enabled = chkOverrideDomainHostOverride.Checked;
            gbShowFooterEmbedded.Enabled = chkOverrideShowFooterEmbedded.Checked;
            gbAllowPasswordVariable.Enabled = chkOverrideAllowPasswordVariable.Checked;
            gbOverrideClipboard.Enabled = chkOverrideClipboard.Checked;
            gbOverrideTabTitle.Enabled = chkOverrideTabTitle.Checked;
            gbAllowOpenMupltiple.Enabled = chkOverrideAllowOpenMupltiple.Checked;
            gbUsernameFormat.Enabled = chkOverrideUsernameFormat.Checked;
        }
        #endregion

        #region Event Handling


        /// <summary>
        /// Returns without loading when the array is null, empty or starts with null. Otherwise the
        /// controls start from the first connection's values.
        /// </summary>
        private void FrmConnection_Load(object sender, EventArgs e)
        {
            if (this.Connections == null || this.Connections.Length == 0 || this.Connections[0] == null)
                return;

            LoadConnectionInControls(this.Connections[0]);
        }

        /// <summary>
        /// Opens the jump dialog seeded with the current choice; a null connection is passed
        /// because the choice is not tied to any one item. Cancel leaves the field and labels
        /// untouched. Otherwise the field takes the three returned values, the button image shows
        /// whether jump is disabled, and the label reads Off, Inherited, or the target's expanded
        /// name.
        /// </summary>
        private void Jump()
        {
            using (var frmJump = new FrmConnectionJump())
            {
                frmJump.LoadConnectionInControls(null, jump.JumpType, jump.ConnectionID, jump.FilterIsJumpHost);

                if (frmJump.ShowDialog() == DialogResult.Cancel)
                    return;

                this.jump.ConnectionID = frmJump.JumpSessionID;
                this.jump.JumpType = frmJump.JumpType;
                this.jump.FilterIsJumpHost = frmJump.JumpFilterIsJumpHost;


                butJump.Image = this.jump.JumpType == JumpType.Disabled ? Properties.Resources.JumpDisabledSmall : Properties.Resources.JumpSmall;

                if (this.jump.JumpType == JumpType.Disabled)
                {
                    butJumpValue.Text = Properties.UIResources.lblOff;
                    return;
                }

                if (this.jump.JumpType == JumpType.Inherited)
                {
                    butJumpValue.Text = Properties.UIResources.lblInherited;
                    return;
                }

                // When the lookup returns null, the label falls back to the generic session text
                // instead of a name.
                var connection = Managers.ConnectionManager.FindConnection(this.jump.ConnectionID);

                if (connection != null)
                    butJumpValue.Text = connection.NameExpanded;
                else
                    butJumpValue.Text = Properties.UIResources.lblSession;

            }
        }



        /// <summary>
        /// Walks every connection and copies a section only when its override checkbox is ticked.
        /// Information is the exception and is always passed to freInformation in batch mode.
        /// Sections are applied in a fixed order, one connection at a time.
        /// </summary>
        private void Save()
        {

            foreach (var connection in this.Connections)
            {

                if (this.chkOverrideDescription.Checked)
                {
                    freConnectionDescription.SaveConnectionFromControls(connection);
                }

                if (this.chkOverrideKeywords.Checked)
                    connection.MetaInformation.Keywords = txtKeywords.Text;

                if (this.chkOverrideMoreOptions.Checked)
                {
                    connection.GroupTab = cbGroupTabName.Text;
                    connection.IncludeInFavorite = chkIncludeInSharedFavorites.Checked;
                    connection.ShowInTrayIcon = chkShowInTrayicon.Checked;
                    connection.PinEmbeddedMode = chkKeepTabPageOpenedOnDisconnect.Checked ? DefaultBoolean.True : DefaultBoolean.False;

                    // Delete or Backspace in colorEdit sets Color.Empty, which clears the stored
                    // colour to an empty string. Any other colour is stored as HTML text through
                    // ToHtml.
                    if (colorEdit.Color != System.Drawing.Color.Empty)
                    {
                        connection.Color = System.Drawing.ColorTranslator.ToHtml(colorEdit.Color);
                    }
                    else
                    {
                        connection.Color = string.Empty;
                    }
                }
                if (this.chkOverrideDisplay.Checked)
                {
                    connection.DisplayMode = Combo.GetValue<ConnectionDisplayMode>(cbOpenMode);
                    connection.DisplayMonitor = Combo.GetValue<DisplayMonitor>(cbDisplayMonitor);
                }

                if (chkOverrideGroup.Checked)
                    connection.Group = cbGroup.Text;

                if (chkOverrideImage.Checked)
                    freConnectionImagePanel.SaveConnectionFromControls(connection);

                freInformation.SaveConnectionFromControls(ConnectionEditMode.Batch, connection);

                if (chkOverrideEvents.Checked)
                    freConnectionEventsPanel.SaveConnectionFromControls(connection);

                if (chkOverrideVPN.Checked)
                    freConnectionVPNPanel.SaveConnectionFromControls(connection);

                if (chkOverrideLogs.Checked)
                {
                    connection.Events.OpenCommentIsRequired = chkOpenCommentIsRequired.Checked;
                    connection.Events.OpenCommentPrompt = chkOpenCommentPrompt.Checked;
                    connection.Events.WarnIfAlreadyOpened = chkWarnIfAlreadyOpened.Checked;
                    connection.Events.CloseCommentIsRequired = chkCloseCommentIsRequired.Checked;
                    connection.Events.CloseCommentPrompt = chkCloseCommentPrompt.Checked;
                }

                if (chkOverrideTools.Checked)
                {
                    freConnectionToolsPanel.SaveConnectionFromControls(ConnectionEditMode.Batch, connection);
                }

                if (chkOverridePing.Checked)
                {
                    connection.PingConnectionMode = Combo.GetValue<PingConnectionMode>(cbPingConnectionMode);
                    connection.PingConnectionMethod = Combo.GetValue<PingConnectionMethod>(cbPingConnectionMethod);
                }

                if (chkOverrideAllowOpenMupltiple.Checked)
                {
                    connection.MetaInformation.AllowMultipleConnections = Combo.GetValue<DefaultBoolean>(cbAllowOpenMultipleConnections);
                }

                if (this.chkOverrideSortPriority.Checked)
                {
                    // The decimal value is truncated to int; with the control's default of zero
                    // decimal places it is already whole.
                    connection.SortPriority = (int)this.nuSortPriority.Value;
                }

                if (chkOverrideUsernameFormat.Checked)
                {
                    connection.UserNameFormat = Combo.GetValue<ConnectionUserNameFormat>(cbUsernameFormat);
                }

                if (chkOverrideEncryptContentInDatabase.Checked)
                {
                    connection.Encrypt = chkEncryptContentInDatabase.Checked;
                }

                if (this.chkOverrideAllowPasswordVariable.Checked)
                    connection.AllowPasswordVariable = chkAllowPasswordVariable.Checked;


                if (this.chkOverrideShowFooterEmbedded.Checked)
                    connection.ShowFooterEmbedded = chkShowFooterEmbedded.Checked;

                if (this.chkOverrideDomainHostOverride.Checked)
                    connection.DomainHostOverride = chkDomainHostOverride.Checked;

                if (this.chkOverrideClipboard.Checked)
                    connection.AllowClipboard = chkAllowCopyCredentialsToClipboard.Checked;

                if (this.chkOverrideTabTitle.Checked)
                    connection.TabTitle = this.txtTabTitle.Text;

                if (chkOverrideJump.Checked)
                {
                    // The jump override reaches only RDPConfigured and Group connections;
                    // connections of other types keep their jump settings even with the override
                    // ticked.
                    if (connection.ConnectionType == ConnectionType.RDPConfigured || connection.ConnectionType == ConnectionType.Group)
                    {
                        // A connection cannot jump through itself. With a batch of A and B and A
                        // chosen as the target, B gets A's ID while A is reset to an empty ID and
                        // Default type, keeping only the filter flag.
                        if (connection.ID == this.jump.ConnectionID)
                        {
                            connection.Jump.ConnectionID = Guid.Empty;
                            connection.Jump.JumpType = JumpType.Default;
                            connection.Jump.FilterIsJumpHost = jump.FilterIsJumpHost;
                        }
                        else
                        {
                            connection.Jump.ConnectionID = this.jump.ConnectionID;
                            connection.Jump.JumpType = this.jump.JumpType;
                            connection.Jump.FilterIsJumpHost = jump.FilterIsJumpHost;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// The designer wires this to CheckedChanged on the override boxes and several option
        /// boxes, so each toggle re-runs the enablement rules.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// The link label and the jump button open the same dialog.
        /// </summary>
        private void butJumpValue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Jump();
        }

        private void butJump_Click(object sender, EventArgs e)
        {
            Jump();
        }

        /// <summary>
        /// The designer gives butOk DialogResult.OK, so the modal dialog closes after Save has
        /// updated the connections.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void butSelectGroup_Click(object sender, EventArgs e)
        {
            SelectGroup(cbGroup, true, false, true);
        }

        /// <summary>
        /// Closes the colour popup first so that the cleared value is not replaced by a popup
        /// choice.
        /// </summary>
        private void colorEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                this.colorEdit.ClosePopup();
                this.colorEdit.Color = System.Drawing.Color.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Shows the panel stored in the selected node's Tag. A Tag that is not a Panel makes the
        /// as-cast pass null.
        /// </summary>
        private void tvCategory_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectFrame(e.Node.Tag as Panel);
        }




    }
}
