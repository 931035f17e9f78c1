using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;

using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Managers;
namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmConnectionGroup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (ApplicationManager.IsVault)
            {
                this.tpVPN.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxA = new System.Windows.Forms.GroupBox();
            this.groupBoxB = new System.Windows.Forms.GroupBox();
            this.butCancel = new System.Windows.Forms.Button();
            this.pnlCategory = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.tvCategory = new Daldevel.RemoteDesktopManager.Controls.TreeViewXP();
            this.chkIsVirtualFolder = new System.Windows.Forms.CheckBox();
            this.butViewSecurity = new System.Windows.Forms.Button();
            this.pnlTypes = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.pnlTypeContainer = new System.Windows.Forms.Panel();
            this.tabControl = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.tpVPN = new System.Windows.Forms.Panel();
            this.freConnectionVPNPanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionVPNPanel();
            this.tpGeneral = new System.Windows.Forms.Panel();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.butJump = new System.Windows.Forms.Button();
            this.butJumpValue = new System.Windows.Forms.LinkLabel();
            this.butClearCredentialDynamicValue = new System.Windows.Forms.PictureBox();
            this.butCredentialDynamicValue = new System.Windows.Forms.LinkLabel();
            this.chkAllowAddEntryInGroup = new System.Windows.Forms.CheckBox();
            this.butCredentialConnectionGroup = new System.Windows.Forms.LinkLabel();
            this.cbCredentialMode = new System.Windows.Forms.ComboBox();
            this.lblCredentials = new System.Windows.Forms.Label();
            this.butEmbeddedCredentialEntry = new System.Windows.Forms.LinkLabel();
            this.lblEnterpriseOnly5 = new Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.freConnectionImagePanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel();
            this.cbSecurityGroup = new System.Windows.Forms.ComboBox();
            this.lblSecurityGroup = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.cbGroup = new System.Windows.Forms.ComboBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblGroupFolder = new System.Windows.Forms.Label();
            this.chkAllowCopyCredentialsToClipboard = new System.Windows.Forms.CheckBox();
            this.cbPersonalCredentialSession = new System.Windows.Forms.ComboBox();
            this.cbCredentialSession = new System.Windows.Forms.ComboBox();
            this.butPersonalCredentialSession = new System.Windows.Forms.Button();
            this.butCredentialSession = new System.Windows.Forms.Button();
            this.tpInformation = new System.Windows.Forms.Panel();
            this.freInformation = new Daldevel.RemoteDesktopManager.Frames.FreInformation();
            this.tpAttachments = new System.Windows.Forms.Panel();
            this.freAttachmentList = new Daldevel.RemoteDesktopManager.Frames.FreAttachmentList();
            this.tpAdvanced = new System.Windows.Forms.Panel();
            this.freConnectionShortcutPanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionShortcutPanel();
            this.lblIDs = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.pnlMiscellaneous = new System.Windows.Forms.Panel();
            this.chkOnlyAvailableForCredentials = new System.Windows.Forms.CheckBox();
            this.lblDefaultAction = new System.Windows.Forms.Label();
            this.cbDefaultAction = new System.Windows.Forms.ComboBox();
            this.chkShowFooterEmbedded = new System.Windows.Forms.CheckBox();
            this.lblEnterpriseOnly2 = new Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel();
            this.nuSortPriority = new System.Windows.Forms.NumericUpDown();
            this.lblSortPriority = new System.Windows.Forms.Label();
            this.lblSortPriorityText = new Daldevel.RemoteDesktopManager.Frames.FreInfoText();
            this.lblMiscellaneous = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.tpMore = new System.Windows.Forms.Panel();
            this.freConnectionDescription = new Daldevel.RemoteDesktopManager.Frames.FreConnectionDescription();
            this.lblDescription = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.butOk = new System.Windows.Forms.Button();
            this.pnlCategory.SuspendLayout();
            this.pnlTypes.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpVPN.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butClearCredentialDynamicValue)).BeginInit();
            this.tpInformation.SuspendLayout();
            this.tpAttachments.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.pnlMiscellaneous.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).BeginInit();
            this.tpMore.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxA
            // 
            this.groupBoxA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxA.Location = new System.Drawing.Point(8, 8);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(605, 329);
            this.groupBoxA.TabIndex = 0;
            this.groupBoxA.TabStop = false;
            // 
            // groupBoxB
            // 
            this.groupBoxB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxB.Location = new System.Drawing.Point(8, 8);
            this.groupBoxB.Name = "groupBoxB";
            this.groupBoxB.Size = new System.Drawing.Size(605, 329);
            this.groupBoxB.TabIndex = 0;
            this.groupBoxB.TabStop = false;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(727, 543);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // pnlCategory
            // 
            this.pnlCategory.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCategory.Controls.Add(this.tvCategory);
            this.pnlCategory.Location = new System.Drawing.Point(6, 67);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Size = new System.Drawing.Size(163, 167);
            this.pnlCategory.TabIndex = 30;
            // 
            // tvCategory
            // 
            this.tvCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvCategory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvCategory.FullRowSelect = true;
            this.tvCategory.HideSelection = false;
            this.tvCategory.Location = new System.Drawing.Point(2, 3);
            this.tvCategory.Name = "tvCategory";
            this.tvCategory.Size = new System.Drawing.Size(158, 161);
            this.tvCategory.TabIndex = 0;
            this.tvCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCategory_AfterSelect);
            // 
            // chkIsVirtualFolder
            // 
            this.chkIsVirtualFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkIsVirtualFolder.AutoSize = true;
            this.chkIsVirtualFolder.Checked = true;
            this.chkIsVirtualFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsVirtualFolder.Enabled = false;
            this.chkIsVirtualFolder.Location = new System.Drawing.Point(181, 548);
            this.chkIsVirtualFolder.Name = "chkIsVirtualFolder";
            this.chkIsVirtualFolder.Size = new System.Drawing.Size(99, 17);
            this.chkIsVirtualFolder.TabIndex = 27;
            this.chkIsVirtualFolder.Text = "Is virtual folder";
            this.chkIsVirtualFolder.UseVisualStyleBackColor = true;
            this.chkIsVirtualFolder.Visible = false;
            // 
            // butViewSecurity
            // 
            this.butViewSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butViewSecurity.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSecuritySmall;
            this.butViewSecurity.Location = new System.Drawing.Point(6, 543);
            this.butViewSecurity.Name = "butViewSecurity";
            this.butViewSecurity.Size = new System.Drawing.Size(75, 26);
            this.butViewSecurity.TabIndex = 26;
            this.butViewSecurity.Tag = "[Value]";
            this.butViewSecurity.UseVisualStyleBackColor = true;
            this.butViewSecurity.Click += new System.EventHandler(this.butViewSecurity_Click);
            // 
            // pnlTypes
            // 
            this.pnlTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTypes.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlTypes.Controls.Add(this.pnlTypeContainer);
            this.pnlTypes.Location = new System.Drawing.Point(6, 240);
            this.pnlTypes.Name = "pnlTypes";
            this.pnlTypes.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTypes.Size = new System.Drawing.Size(163, 300);
            this.pnlTypes.TabIndex = 23;
            // 
            // pnlTypeContainer
            // 
            this.pnlTypeContainer.AutoScroll = true;
            this.pnlTypeContainer.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTypeContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTypeContainer.ForeColor = System.Drawing.Color.Navy;
            this.pnlTypeContainer.Location = new System.Drawing.Point(2, 2);
            this.pnlTypeContainer.Name = "pnlTypeContainer";
            this.pnlTypeContainer.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTypeContainer.Size = new System.Drawing.Size(159, 296);
            this.pnlTypeContainer.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabControl.Controls.Add(this.tpVPN);
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpInformation);
            this.tabControl.Controls.Add(this.tpAttachments);
            this.tabControl.Controls.Add(this.tpAdvanced);
            this.tabControl.Controls.Add(this.tpMore);
            this.tabControl.Location = new System.Drawing.Point(175, 67);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Windows.Forms.Padding(2);
            this.tabControl.Size = new System.Drawing.Size(628, 473);
            this.tabControl.TabIndex = 0;
            // 
            // tpVPN
            // 
            this.tpVPN.Controls.Add(this.freConnectionVPNPanel);
            this.tpVPN.Location = new System.Drawing.Point(4, 22);
            this.tpVPN.Name = "tpVPN";
            this.tpVPN.Padding = new System.Windows.Forms.Padding(3);
            this.tpVPN.Size = new System.Drawing.Size(620, 447);
            this.tpVPN.TabIndex = 5;
            this.tpVPN.Text = "VPN";
            // 
            // freConnectionVPNPanel
            // 
            this.freConnectionVPNPanel.ConnectionEditMode = Daldevel.RemoteDesktopManager.ConnectionEditMode.Default;
            this.freConnectionVPNPanel.ConnectionSubType = null;
            this.freConnectionVPNPanel.ConnectionType = Daldevel.RemoteDesktopManager.ConnectionType.Undefined;
            this.freConnectionVPNPanel.CurrentConnectionID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.freConnectionVPNPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freConnectionVPNPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionVPNPanel.Location = new System.Drawing.Point(3, 3);
            this.freConnectionVPNPanel.Name = "freConnectionVPNPanel";
            this.freConnectionVPNPanel.Size = new System.Drawing.Size(614, 441);
            this.freConnectionVPNPanel.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.pnlContainer);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(620, 447);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.butJump);
            this.pnlContainer.Controls.Add(this.butJumpValue);
            this.pnlContainer.Controls.Add(this.butClearCredentialDynamicValue);
            this.pnlContainer.Controls.Add(this.butCredentialDynamicValue);
            this.pnlContainer.Controls.Add(this.chkAllowAddEntryInGroup);
            this.pnlContainer.Controls.Add(this.butCredentialConnectionGroup);
            this.pnlContainer.Controls.Add(this.cbCredentialMode);
            this.pnlContainer.Controls.Add(this.lblCredentials);
            this.pnlContainer.Controls.Add(this.butEmbeddedCredentialEntry);
            this.pnlContainer.Controls.Add(this.lblEnterpriseOnly5);
            this.pnlContainer.Controls.Add(this.pnlSettings);
            this.pnlContainer.Controls.Add(this.freConnectionImagePanel);
            this.pnlContainer.Controls.Add(this.cbSecurityGroup);
            this.pnlContainer.Controls.Add(this.lblSecurityGroup);
            this.pnlContainer.Controls.Add(this.txtName);
            this.pnlContainer.Controls.Add(this.cbGroup);
            this.pnlContainer.Controls.Add(this.lblName);
            this.pnlContainer.Controls.Add(this.lblGroupFolder);
            this.pnlContainer.Controls.Add(this.chkAllowCopyCredentialsToClipboard);
            this.pnlContainer.Controls.Add(this.cbPersonalCredentialSession);
            this.pnlContainer.Controls.Add(this.cbCredentialSession);
            this.pnlContainer.Controls.Add(this.butPersonalCredentialSession);
            this.pnlContainer.Controls.Add(this.butCredentialSession);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(620, 447);
            this.pnlContainer.TabIndex = 0;
            // 
            // butJump
            // 
            this.butJump.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.JumpSmall;
            this.butJump.Location = new System.Drawing.Point(340, 33);
            this.butJump.Name = "butJump";
            this.butJump.Size = new System.Drawing.Size(23, 23);
            this.butJump.TabIndex = 11;
            this.butJump.Tag = "[Value]";
            this.butJump.UseVisualStyleBackColor = true;
            this.butJump.Click += new System.EventHandler(this.butJump_Click);
            // 
            // butJumpValue
            // 
            this.butJumpValue.AutoSize = true;
            this.butJumpValue.Location = new System.Drawing.Point(369, 38);
            this.butJumpValue.Name = "butJumpValue";
            this.butJumpValue.Size = new System.Drawing.Size(23, 13);
            this.butJumpValue.TabIndex = 12;
            this.butJumpValue.TabStop = true;
            this.butJumpValue.Tag = "[Value]";
            this.butJumpValue.Text = "Off";
            this.butJumpValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butJumpValue_LinkClicked);
            // 
            // butClearCredentialDynamicValue
            // 
            this.butClearCredentialDynamicValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butClearCredentialDynamicValue.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDeleteSmall;
            this.butClearCredentialDynamicValue.Location = new System.Drawing.Point(283, 123);
            this.butClearCredentialDynamicValue.Name = "butClearCredentialDynamicValue";
            this.butClearCredentialDynamicValue.Size = new System.Drawing.Size(12, 12);
            this.butClearCredentialDynamicValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.butClearCredentialDynamicValue.TabIndex = 33;
            this.butClearCredentialDynamicValue.TabStop = false;
            this.butClearCredentialDynamicValue.Click += new System.EventHandler(this.butClearCredentialDynamicValue_Click);
            // 
            // butCredentialDynamicValue
            // 
            this.butCredentialDynamicValue.AutoSize = true;
            this.butCredentialDynamicValue.Location = new System.Drawing.Point(294, 122);
            this.butCredentialDynamicValue.Name = "butCredentialDynamicValue";
            this.butCredentialDynamicValue.Size = new System.Drawing.Size(39, 13);
            this.butCredentialDynamicValue.TabIndex = 32;
            this.butCredentialDynamicValue.TabStop = true;
            this.butCredentialDynamicValue.Tag = "[Value]";
            this.butCredentialDynamicValue.Text = "Details";
            this.butCredentialDynamicValue.Visible = false;
            this.butCredentialDynamicValue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.butCredentialDynamicValue_LinkClicked);
            // 
            // chkAllowAddEntryInGroup
            // 
            this.chkAllowAddEntryInGroup.AutoSize = true;
            this.chkAllowAddEntryInGroup.Location = new System.Drawing.Point(16, 142);
            this.chkAllowAddEntryInGroup.Name = "chkAllowAddEntryInGroup";
            this.chkAllowAddEntryInGroup.Size = new System.Drawing.Size(143, 17);
            this.chkAllowAddEntryInGroup.TabIndex = 30;
            this.chkAllowAddEntryInGroup.Text = "Allow add entry in group";
            this.chkAllowAddEntryInGroup.UseVisualStyleBackColor = true;
            // 
            // butCredentialConnectionGroup
            // 
            this.butCredentialConnectionGroup.AutoSize = true;
            this.butCredentialConnectionGroup.Location = new System.Drawing.Point(283, 122);
            this.butCredentialConnectionGroup.Name = "butCredentialConnectionGroup";
            this.butCredentialConnectionGroup.Size = new System.Drawing.Size(75, 13);
            this.butCredentialConnectionGroup.TabIndex = 29;
            this.butCredentialConnectionGroup.TabStop = true;
            this.butCredentialConnectionGroup.Tag = "[Value]";
            this.butCredentialConnectionGroup.Text = "All Credentials";
            this.butCredentialConnectionGroup.Click += new System.EventHandler(this.butCredentialConnectionGroup_Click);
            // 
            // cbCredentialMode
            // 
            this.cbCredentialMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCredentialMode.FormattingEnabled = true;
            this.cbCredentialMode.Items.AddRange(new object[] {
            "Session specified credentials",
            "Credential repository",
            "Embedded credential entry"});
            this.cbCredentialMode.Location = new System.Drawing.Point(109, 92);
            this.cbCredentialMode.Name = "cbCredentialMode";
            this.cbCredentialMode.Size = new System.Drawing.Size(166, 21);
            this.cbCredentialMode.TabIndex = 24;
            this.cbCredentialMode.Tag = "[Value]";
            this.cbCredentialMode.SelectedIndexChanged += new System.EventHandler(this.cbCredentialMode_SelectedIndexChanged);
            // 
            // lblCredentials
            // 
            this.lblCredentials.AutoSize = true;
            this.lblCredentials.Location = new System.Drawing.Point(5, 96);
            this.lblCredentials.Name = "lblCredentials";
            this.lblCredentials.Size = new System.Drawing.Size(61, 13);
            this.lblCredentials.TabIndex = 23;
            this.lblCredentials.Text = "Credentials";
            // 
            // butEmbeddedCredentialEntry
            // 
            this.butEmbeddedCredentialEntry.AutoSize = true;
            this.butEmbeddedCredentialEntry.Location = new System.Drawing.Point(290, 95);
            this.butEmbeddedCredentialEntry.Name = "butEmbeddedCredentialEntry";
            this.butEmbeddedCredentialEntry.Size = new System.Drawing.Size(47, 13);
            this.butEmbeddedCredentialEntry.TabIndex = 27;
            this.butEmbeddedCredentialEntry.TabStop = true;
            this.butEmbeddedCredentialEntry.Text = "<none>";
            this.butEmbeddedCredentialEntry.Click += new System.EventHandler(this.butEmbeddedCredentialEntry_Click);
            // 
            // lblEnterpriseOnly5
            // 
            this.lblEnterpriseOnly5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnterpriseOnly5.AutoSize = true;
            this.lblEnterpriseOnly5.ForeColor = System.Drawing.Color.Red;
            this.lblEnterpriseOnly5.Location = new System.Drawing.Point(304, 96);
            this.lblEnterpriseOnly5.Mode = Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel.EnterpriseLabelMode.Default;
            this.lblEnterpriseOnly5.Name = "lblEnterpriseOnly5";
            this.lblEnterpriseOnly5.Size = new System.Drawing.Size(191, 13);
            this.lblEnterpriseOnly5.TabIndex = 26;
            this.lblEnterpriseOnly5.Text = "Only available in the Enterprise Edition";
            // 
            // pnlSettings
            // 
            this.pnlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSettings.BackColor = System.Drawing.Color.Transparent;
            this.pnlSettings.Location = new System.Drawing.Point(1, 172);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(617, 272);
            this.pnlSettings.TabIndex = 22;
            // 
            // freConnectionImagePanel
            // 
            this.freConnectionImagePanel.Descriptors = null;
            this.freConnectionImagePanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionImagePanel.ImageBytes = null;
            this.freConnectionImagePanel.IsViewMode = false;
            this.freConnectionImagePanel.Location = new System.Drawing.Point(442, 11);
            this.freConnectionImagePanel.Name = "freConnectionImagePanel";
            this.freConnectionImagePanel.Size = new System.Drawing.Size(147, 36);
            this.freConnectionImagePanel.TabIndex = 10;
            // 
            // cbSecurityGroup
            // 
            this.cbSecurityGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecurityGroup.FormattingEnabled = true;
            this.cbSecurityGroup.Location = new System.Drawing.Point(109, 63);
            this.cbSecurityGroup.Name = "cbSecurityGroup";
            this.cbSecurityGroup.Size = new System.Drawing.Size(166, 21);
            this.cbSecurityGroup.Sorted = true;
            this.cbSecurityGroup.TabIndex = 5;
            this.cbSecurityGroup.Tag = "[Value]";
            // 
            // lblSecurityGroup
            // 
            this.lblSecurityGroup.AutoSize = true;
            this.lblSecurityGroup.Location = new System.Drawing.Point(5, 67);
            this.lblSecurityGroup.Name = "lblSecurityGroup";
            this.lblSecurityGroup.Size = new System.Drawing.Size(77, 13);
            this.lblSecurityGroup.TabIndex = 4;
            this.lblSecurityGroup.Text = "Security group";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(109, 8);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(214, 21);
            this.txtName.TabIndex = 1;
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            // 
            // cbGroup
            // 
            this.cbGroup.Enabled = false;
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.Location = new System.Drawing.Point(109, 35);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(214, 21);
            this.cbGroup.Sorted = true;
            this.cbGroup.TabIndex = 3;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(5, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(34, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // lblGroupFolder
            // 
            this.lblGroupFolder.AutoSize = true;
            this.lblGroupFolder.Location = new System.Drawing.Point(5, 39);
            this.lblGroupFolder.Name = "lblGroupFolder";
            this.lblGroupFolder.Size = new System.Drawing.Size(74, 13);
            this.lblGroupFolder.TabIndex = 2;
            this.lblGroupFolder.Text = "Group / folder";
            // 
            // chkAllowCopyCredentialsToClipboard
            // 
            this.chkAllowCopyCredentialsToClipboard.Location = new System.Drawing.Point(16, 113);
            this.chkAllowCopyCredentialsToClipboard.Name = "chkAllowCopyCredentialsToClipboard";
            this.chkAllowCopyCredentialsToClipboard.Size = new System.Drawing.Size(264, 32);
            this.chkAllowCopyCredentialsToClipboard.TabIndex = 24;
            this.chkAllowCopyCredentialsToClipboard.Text = "Allow copy credentials to clipboard";
            this.chkAllowCopyCredentialsToClipboard.UseVisualStyleBackColor = true;
            // 
            // cbPersonalCredentialSession
            // 
            this.cbPersonalCredentialSession.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPersonalCredentialSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPersonalCredentialSession.FormattingEnabled = true;
            this.cbPersonalCredentialSession.Location = new System.Drawing.Point(282, 92);
            this.cbPersonalCredentialSession.Name = "cbPersonalCredentialSession";
            this.cbPersonalCredentialSession.Size = new System.Drawing.Size(294, 21);
            this.cbPersonalCredentialSession.TabIndex = 31;
            this.cbPersonalCredentialSession.Tag = "[Value]";
            // 
            // cbCredentialSession
            // 
            this.cbCredentialSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCredentialSession.FormattingEnabled = true;
            this.cbCredentialSession.Location = new System.Drawing.Point(282, 92);
            this.cbCredentialSession.Name = "cbCredentialSession";
            this.cbCredentialSession.Size = new System.Drawing.Size(294, 21);
            this.cbCredentialSession.Sorted = true;
            this.cbCredentialSession.TabIndex = 25;
            this.cbCredentialSession.Tag = "[Value]";
            this.cbCredentialSession.SelectedIndexChanged += new System.EventHandler(this.SetControlStates);
            // 
            // butPersonalCredentialSession
            // 
            this.butPersonalCredentialSession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butPersonalCredentialSession.Location = new System.Drawing.Point(579, 91);
            this.butPersonalCredentialSession.Name = "butPersonalCredentialSession";
            this.butPersonalCredentialSession.Size = new System.Drawing.Size(35, 23);
            this.butPersonalCredentialSession.TabIndex = 34;
            this.butPersonalCredentialSession.Text = "...";
            this.butPersonalCredentialSession.UseVisualStyleBackColor = true;
            this.butPersonalCredentialSession.Click += new System.EventHandler(this.butPersonalCredentialSession_Click);
            // 
            // butCredentialSession
            // 
            this.butCredentialSession.Location = new System.Drawing.Point(579, 91);
            this.butCredentialSession.Name = "butCredentialSession";
            this.butCredentialSession.Size = new System.Drawing.Size(35, 23);
            this.butCredentialSession.TabIndex = 28;
            this.butCredentialSession.Text = "...";
            this.butCredentialSession.UseVisualStyleBackColor = true;
            this.butCredentialSession.Click += new System.EventHandler(this.butCredentialSession_Click);
            // 
            // tpInformation
            // 
            this.tpInformation.Controls.Add(this.freInformation);
            this.tpInformation.Location = new System.Drawing.Point(4, 22);
            this.tpInformation.Name = "tpInformation";
            this.tpInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tpInformation.Size = new System.Drawing.Size(620, 447);
            this.tpInformation.TabIndex = 3;
            this.tpInformation.Text = "Information";
            // 
            // freInformation
            // 
            this.freInformation.ContactLinkID = "";
            this.freInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freInformation.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freInformation.HideContact = false;
            this.freInformation.IsEditComputer = true;
            this.freInformation.IsEditContactAddress = true;
            this.freInformation.IsEditContactBase = true;
            this.freInformation.IsEditContactCommunication = true;
            this.freInformation.IsEditCustomFields = true;
            this.freInformation.IsEditHardware = true;
            this.freInformation.IsEditNote = false;
            this.freInformation.IsEditPurchase = true;
            this.freInformation.IsEditWarranty = true;
            this.freInformation.IsViewMode = false;
            this.freInformation.Location = new System.Drawing.Point(3, 3);
            this.freInformation.MinimumSize = new System.Drawing.Size(606, 312);
            this.freInformation.Name = "freInformation";
            this.freInformation.Size = new System.Drawing.Size(614, 441);
            this.freInformation.TabIndex = 2;
            // 
            // tpAttachments
            // 
            this.tpAttachments.Controls.Add(this.freAttachmentList);
            this.tpAttachments.Location = new System.Drawing.Point(4, 22);
            this.tpAttachments.Name = "tpAttachments";
            this.tpAttachments.Padding = new System.Windows.Forms.Padding(3);
            this.tpAttachments.Size = new System.Drawing.Size(620, 447);
            this.tpAttachments.TabIndex = 2;
            this.tpAttachments.Text = "Attachments";
            // 
            // freAttachmentList
            // 
            this.freAttachmentList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freAttachmentList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freAttachmentList.Location = new System.Drawing.Point(3, 3);
            this.freAttachmentList.MinimumSize = new System.Drawing.Size(550, 300);
            this.freAttachmentList.Name = "freAttachmentList";
            this.freAttachmentList.ReadOnly = false;
            this.freAttachmentList.Size = new System.Drawing.Size(614, 441);
            this.freAttachmentList.TabIndex = 2;
            this.freAttachmentList.ViewMode = AllConnectionView.Tile;
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.freConnectionShortcutPanel);
            this.tpAdvanced.Controls.Add(this.lblIDs);
            this.tpAdvanced.Controls.Add(this.pnlMiscellaneous);
            this.tpAdvanced.Controls.Add(this.lblMiscellaneous);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(620, 447);
            this.tpAdvanced.TabIndex = 4;
            this.tpAdvanced.Text = "Advanced";
            // 
            // freConnectionShortcutPanel
            // 
            this.freConnectionShortcutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freConnectionShortcutPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionShortcutPanel.Location = new System.Drawing.Point(3, 207);
            this.freConnectionShortcutPanel.Name = "freConnectionShortcutPanel";
            this.freConnectionShortcutPanel.Size = new System.Drawing.Size(614, 237);
            this.freConnectionShortcutPanel.TabIndex = 25;
            // 
            // lblIDs
            // 
            this.lblIDs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIDs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblIDs.Location = new System.Drawing.Point(3, 184);
            this.lblIDs.Name = "lblIDs";
            this.lblIDs.Size = new System.Drawing.Size(614, 23);
            this.lblIDs.TabIndex = 26;
            this.lblIDs.Tag = "";
            this.lblIDs.Text = "IDs";
            // 
            // pnlMiscellaneous
            // 
            this.pnlMiscellaneous.Controls.Add(this.chkOnlyAvailableForCredentials);
            this.pnlMiscellaneous.Controls.Add(this.lblDefaultAction);
            this.pnlMiscellaneous.Controls.Add(this.cbDefaultAction);
            this.pnlMiscellaneous.Controls.Add(this.chkShowFooterEmbedded);
            this.pnlMiscellaneous.Controls.Add(this.lblEnterpriseOnly2);
            this.pnlMiscellaneous.Controls.Add(this.nuSortPriority);
            this.pnlMiscellaneous.Controls.Add(this.lblSortPriority);
            this.pnlMiscellaneous.Controls.Add(this.lblSortPriorityText);
            this.pnlMiscellaneous.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMiscellaneous.Location = new System.Drawing.Point(3, 26);
            this.pnlMiscellaneous.Name = "pnlMiscellaneous";
            this.pnlMiscellaneous.Size = new System.Drawing.Size(614, 158);
            this.pnlMiscellaneous.TabIndex = 4;
            this.pnlMiscellaneous.Text = "Miscellaneous";
            // 
            // chkOnlyAvailableForCredentials
            // 
            this.chkOnlyAvailableForCredentials.AutoSize = true;
            this.chkOnlyAvailableForCredentials.Location = new System.Drawing.Point(119, 136);
            this.chkOnlyAvailableForCredentials.Name = "chkOnlyAvailableForCredentials";
            this.chkOnlyAvailableForCredentials.Size = new System.Drawing.Size(165, 17);
            this.chkOnlyAvailableForCredentials.TabIndex = 31;
            this.chkOnlyAvailableForCredentials.Text = "Only available for credentials";
            this.chkOnlyAvailableForCredentials.UseVisualStyleBackColor = true;
            // 
            // lblDefaultAction
            // 
            this.lblDefaultAction.AutoSize = true;
            this.lblDefaultAction.Location = new System.Drawing.Point(14, 77);
            this.lblDefaultAction.Name = "lblDefaultAction";
            this.lblDefaultAction.Size = new System.Drawing.Size(74, 13);
            this.lblDefaultAction.TabIndex = 12;
            this.lblDefaultAction.Text = "Default action";
            // 
            // cbDefaultAction
            // 
            this.cbDefaultAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefaultAction.FormattingEnabled = true;
            this.cbDefaultAction.Items.AddRange(new object[] {
            "Last saved",
            "Minimized",
            "Maximized"});
            this.cbDefaultAction.Location = new System.Drawing.Point(119, 73);
            this.cbDefaultAction.Name = "cbDefaultAction";
            this.cbDefaultAction.Size = new System.Drawing.Size(153, 21);
            this.cbDefaultAction.TabIndex = 11;
            // 
            // chkShowFooterEmbedded
            // 
            this.chkShowFooterEmbedded.AutoSize = true;
            this.chkShowFooterEmbedded.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowFooterEmbedded.Location = new System.Drawing.Point(119, 113);
            this.chkShowFooterEmbedded.Name = "chkShowFooterEmbedded";
            this.chkShowFooterEmbedded.Size = new System.Drawing.Size(141, 17);
            this.chkShowFooterEmbedded.TabIndex = 6;
            this.chkShowFooterEmbedded.Text = "Embedded footer visible";
            this.chkShowFooterEmbedded.UseVisualStyleBackColor = true;
            // 
            // lblEnterpriseOnly2
            // 
            this.lblEnterpriseOnly2.AutoSize = true;
            this.lblEnterpriseOnly2.ForeColor = System.Drawing.Color.Red;
            this.lblEnterpriseOnly2.Location = new System.Drawing.Point(366, 73);
            this.lblEnterpriseOnly2.Mode = Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel.EnterpriseLabelMode.Default;
            this.lblEnterpriseOnly2.Name = "lblEnterpriseOnly2";
            this.lblEnterpriseOnly2.Size = new System.Drawing.Size(191, 13);
            this.lblEnterpriseOnly2.TabIndex = 5;
            this.lblEnterpriseOnly2.Text = "Only available in the Enterprise Edition";
            // 
            // nuSortPriority
            // 
            this.nuSortPriority.Location = new System.Drawing.Point(119, 24);
            this.nuSortPriority.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.nuSortPriority.Name = "nuSortPriority";
            this.nuSortPriority.Size = new System.Drawing.Size(64, 21);
            this.nuSortPriority.TabIndex = 1;
            // 
            // lblSortPriority
            // 
            this.lblSortPriority.AutoSize = true;
            this.lblSortPriority.Location = new System.Drawing.Point(14, 27);
            this.lblSortPriority.Name = "lblSortPriority";
            this.lblSortPriority.Size = new System.Drawing.Size(64, 13);
            this.lblSortPriority.TabIndex = 0;
            this.lblSortPriority.Text = "Sort priority";
            // 
            // lblSortPriorityText
            // 
            this.lblSortPriorityText.BackColor = System.Drawing.Color.Transparent;
            this.lblSortPriorityText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblSortPriorityText.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblSortPriorityText.ForeColor = System.Drawing.Color.Navy;
            this.lblSortPriorityText.Location = new System.Drawing.Point(199, 11);
            this.lblSortPriorityText.Name = "lblSortPriorityText";
            this.lblSortPriorityText.Size = new System.Drawing.Size(343, 47);
            this.lblSortPriorityText.TabIndex = 2;
            this.lblSortPriorityText.TabStop = false;
            this.lblSortPriorityText.Text = "Sort priority default is 0. Use a higher value to place this item after other ent" +
                "ries";
            // 
            // lblMiscellaneous
            // 
            this.lblMiscellaneous.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMiscellaneous.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMiscellaneous.Location = new System.Drawing.Point(3, 3);
            this.lblMiscellaneous.Name = "lblMiscellaneous";
            this.lblMiscellaneous.Size = new System.Drawing.Size(614, 23);
            this.lblMiscellaneous.TabIndex = 23;
            this.lblMiscellaneous.Tag = "";
            this.lblMiscellaneous.Text = "Miscellaneous";
            // 
            // tpMore
            // 
            this.tpMore.Controls.Add(this.freConnectionDescription);
            this.tpMore.Controls.Add(this.lblDescription);
            this.tpMore.Location = new System.Drawing.Point(4, 22);
            this.tpMore.Name = "tpMore";
            this.tpMore.Padding = new System.Windows.Forms.Padding(3);
            this.tpMore.Size = new System.Drawing.Size(620, 447);
            this.tpMore.TabIndex = 1;
            this.tpMore.Text = "More";
            // 
            // freConnectionDescription
            // 
            this.freConnectionDescription.BackColor = System.Drawing.Color.Transparent;
            this.freConnectionDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freConnectionDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionDescription.IsViewMode = false;
            this.freConnectionDescription.Location = new System.Drawing.Point(3, 26);
            this.freConnectionDescription.Margin = new System.Windows.Forms.Padding(0);
            this.freConnectionDescription.Name = "freConnectionDescription";
            this.freConnectionDescription.Size = new System.Drawing.Size(614, 418);
            this.freConnectionDescription.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(3, 3);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(614, 23);
            this.lblDescription.TabIndex = 21;
            this.lblDescription.Tag = "";
            this.lblDescription.Text = "Description";
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardGroupLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(809, 61);
            this.freWizardHeader.SubTitle = "Manage the group / folder properties";
            this.freWizardHeader.TabIndex = 3;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Group / Folder";
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(647, 543);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // FrmConnectionGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(809, 572);
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.chkIsVirtualFolder);
            this.Controls.Add(this.butViewSecurity);
            this.Controls.Add(this.pnlTypes);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butCancel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(825, 600);
            this.Name = "FrmConnectionGroup";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmConnectionGroup_FormClosed);
            this.Load += new System.EventHandler(this.FrmConnection_Load);
            this.SizeChanged += new System.EventHandler(this.FrmConnectionGroup_SizeChanged);
            this.pnlCategory.ResumeLayout(false);
            this.pnlTypes.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tpVPN.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butClearCredentialDynamicValue)).EndInit();
            this.tpInformation.ResumeLayout(false);
            this.tpAttachments.ResumeLayout(false);
            this.tpAdvanced.ResumeLayout(false);
            this.pnlMiscellaneous.ResumeLayout(false);
            this.pnlMiscellaneous.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).EndInit();
            this.tpMore.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.GroupBox groupBoxA;
        private System.Windows.Forms.GroupBox groupBoxB;
        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.ComboBox cbGroup;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblGroupFolder;
        private OfficePanel tabControl;
        private System.Windows.Forms.Panel tpGeneral;
        private System.Windows.Forms.Panel tpMore;
        private System.Windows.Forms.ComboBox cbSecurityGroup;
        private System.Windows.Forms.Label lblSecurityGroup;
        private System.Windows.Forms.Panel tpAttachments;
        private System.Windows.Forms.Panel tpInformation;
        private OfficePanel pnlTypes;
        private System.Windows.Forms.Panel pnlTypeContainer;
        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.Panel tpAdvanced;
        private System.Windows.Forms.Panel pnlMiscellaneous;
        private System.Windows.Forms.CheckBox chkShowFooterEmbedded;
        private EnterpriseLabel lblEnterpriseOnly2;
        private System.Windows.Forms.NumericUpDown nuSortPriority;
        private System.Windows.Forms.Label lblSortPriority;
        private System.Windows.Forms.LinkLabel butCredentialConnectionGroup;
        private System.Windows.Forms.Button butCredentialSession;
        private System.Windows.Forms.ComboBox cbCredentialMode;
        private System.Windows.Forms.Label lblCredentials;
        private System.Windows.Forms.LinkLabel butEmbeddedCredentialEntry;
        private EnterpriseLabel lblEnterpriseOnly5;
        private System.Windows.Forms.ComboBox cbCredentialSession;
        private System.Windows.Forms.CheckBox chkAllowCopyCredentialsToClipboard;
        private System.Windows.Forms.Label lblDefaultAction;
        private System.Windows.Forms.ComboBox cbDefaultAction;
        private System.Windows.Forms.Button butViewSecurity;
        private OfficeLabel lblMiscellaneous;
        private OfficeLabel lblIDs;
        private OfficeLabel lblDescription;
        private System.Windows.Forms.CheckBox chkIsVirtualFolder;
        private System.Windows.Forms.CheckBox chkAllowAddEntryInGroup;
        private System.Windows.Forms.ComboBox cbPersonalCredentialSession;
        private System.Windows.Forms.PictureBox butClearCredentialDynamicValue;
        private System.Windows.Forms.LinkLabel butCredentialDynamicValue;
        private System.Windows.Forms.Panel tpVPN;
        private System.Windows.Forms.Button butPersonalCredentialSession;
        private System.Windows.Forms.CheckBox chkOnlyAvailableForCredentials;
        private System.Windows.Forms.Button butJump;
        private System.Windows.Forms.LinkLabel butJumpValue;
        private OfficePanel pnlCategory;
        private TreeViewXP tvCategory;
        private System.Collections.Generic.List<FreBaseGroupSettings> editorFrameList;
        private Daldevel.RemoteDesktopManager.Frames.FreAttachmentList freAttachmentList;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionDescription freConnectionDescription;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel freConnectionImagePanel;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionShortcutPanel freConnectionShortcutPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionVPNPanel freConnectionVPNPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreInformation freInformation;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
        private Daldevel.RemoteDesktopManager.Frames.FreInfoText lblSortPriorityText;
    }
}
