namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmConnectionDataEntry
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            foreach (Daldevel.RemoteDesktopManager.Frames.FreTypeDescriptorCheckBox descriptorCheckBox in this.FreTypeDescriptorCheckBoxInternal)
            {
                descriptorCheckBox.Frame.FrmConnectionDataEntry = null;   
            }
            
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.butCancel = new System.Windows.Forms.Button();
			this.butOk = new System.Windows.Forms.Button();
			this.pnlContainer = new System.Windows.Forms.Panel();
			this.chkOpenModal = new System.Windows.Forms.CheckBox();
			this.cbOpenMode = new System.Windows.Forms.ComboBox();
			this.cbDisplayMonitor = new System.Windows.Forms.ComboBox();
			this.lblDisplay = new System.Windows.Forms.Label();
			this.butAssignFavIcon = new System.Windows.Forms.Button();
			this.chkViewUrlEmbedded = new System.Windows.Forms.CheckBox();
			this.butNavigate = new System.Windows.Forms.Button();
			this.lblEmployee = new System.Windows.Forms.Label();
			this.txtEmployee = new System.Windows.Forms.TextBox();
			this.txtHost = new System.Windows.Forms.TextBox();
			this.butSelectGroup = new System.Windows.Forms.Button();
			this.cbGroup = new System.Windows.Forms.ComboBox();
			this.lblGroupFolder = new System.Windows.Forms.Label();
			this.lblWebsite = new System.Windows.Forms.Label();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.freConnectionImagePanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel();
			this.cbSecurityGroup = new System.Windows.Forms.ComboBox();
			this.lblSecurityGroup = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtTemplate = new System.Windows.Forms.TextBox();
			this.lblMachineName = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
			this.tcCommon = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
			this.tpMore = new System.Windows.Forms.Panel();
			this.pnlKeywordsTags = new System.Windows.Forms.Panel();
			this.txtKeywords = new System.Windows.Forms.TextBox();
			this.lblKeywordsTags = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
			this.gbOther = new System.Windows.Forms.Panel();
			this.lblMs2 = new System.Windows.Forms.Label();
			this.numAfterConnectionTypingMacroCommandDelayValue = new System.Windows.Forms.NumericUpDown();
			this.lblCommand = new System.Windows.Forms.Label();
			this.lblDelayCommand = new System.Windows.Forms.Label();
			this.lblDelays = new System.Windows.Forms.Label();
			this.frePasswordTextBox = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
			this.txtMacroPassword = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
			this.lblMacroPassword = new System.Windows.Forms.Label();
			this.chkIncludeInSharedFavorite = new System.Windows.Forms.CheckBox();
			this.lblMs = new System.Windows.Forms.Label();
			this.lblSec = new System.Windows.Forms.Label();
			this.numAfterConnectionTypingMacroDelayValue = new System.Windows.Forms.NumericUpDown();
			this.numAfterConnectionTypingMacroInitialDelay = new System.Windows.Forms.NumericUpDown();
			this.lblInitialWait = new System.Windows.Forms.Label();
			this.butHelpTypingMacro = new System.Windows.Forms.Button();
			this.chkExpire = new System.Windows.Forms.CheckBox();
			this.dtExpiration = new System.Windows.Forms.DateTimePicker();
			this.txtAfterConnectionTypingMacro = new System.Windows.Forms.TextBox();
			this.lblTypingMacro = new System.Windows.Forms.Label();
			this.lblOther = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
			this.freConnectionDescription = new Daldevel.RemoteDesktopManager.Frames.FreConnectionDescription();
			this.lblDescription = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
			this.tpInformation = new System.Windows.Forms.Panel();
			this.freInformation = new Daldevel.RemoteDesktopManager.Frames.FreInformation();
			this.tpSubConnections = new System.Windows.Forms.Panel();
			this.freSubConnectionListPanel = new Daldevel.RemoteDesktopManager.Frames.FreSubConnectionListPanel();
			this.tpAttachments = new System.Windows.Forms.Panel();
			this.freAttachmentList = new Daldevel.RemoteDesktopManager.Frames.FreAttachmentList();
			this.tpLogs = new System.Windows.Forms.Panel();
			this.freConnectionLogList = new Daldevel.RemoteDesktopManager.Frames.FreConnectionLogList();
			this.lblLogs = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
			this.pnlOptions = new System.Windows.Forms.Panel();
			this.chkOpenCommentPromptOnBrowserExtensionLink = new System.Windows.Forms.CheckBox();
			this.chkOpenCommentIsRequired = new System.Windows.Forms.CheckBox();
			this.chkOpenCommentPrompt = new System.Windows.Forms.CheckBox();
			this.lblSettings = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
			this.tpAdvanced = new System.Windows.Forms.Panel();
			this.freConnectionShortcutPanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionShortcutPanel();
			this.lblIDs = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
			this.gbMiscellaneous = new System.Windows.Forms.Panel();
			this.lblColor = new System.Windows.Forms.Label();
			this.colorEdit = new DevExpress.XtraEditors.ColorEdit();
			this.chkShowInTrayicon = new System.Windows.Forms.CheckBox();
			this.lblDefaultAction = new System.Windows.Forms.Label();
			this.cbDefaultAction = new System.Windows.Forms.ComboBox();
			this.chkShowFooterEmbedded = new System.Windows.Forms.CheckBox();
			this.lblEnterpriseOnly2 = new Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel();
			this.nuSortPriority = new System.Windows.Forms.NumericUpDown();
			this.lblSortPriority = new System.Windows.Forms.Label();
			this.lblSortPriorityText = new Daldevel.RemoteDesktopManager.Frames.FreInfoText();
			this.lblMiscellaneous = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
			this.tpGeneral = new System.Windows.Forms.Panel();
			this.pnlTypes = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
			this.pnlTypeContainer = new System.Windows.Forms.Panel();
			this.tmFirstLoad = new System.Windows.Forms.Timer(this.components);
			this.butViewSecurity = new System.Windows.Forms.Button();
			this.butViewVariableList = new Daldevel.RemoteDesktopManager.Controls.ButtonTextFocused();
			this.pnlCategory = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
			this.tvCategory = new Daldevel.RemoteDesktopManager.Controls.TreeViewXP();
			this.pnlContainer.SuspendLayout();
			this.tcCommon.SuspendLayout();
			this.tpMore.SuspendLayout();
			this.pnlKeywordsTags.SuspendLayout();
			this.gbOther.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numAfterConnectionTypingMacroCommandDelayValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAfterConnectionTypingMacroDelayValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAfterConnectionTypingMacroInitialDelay)).BeginInit();
			this.tpInformation.SuspendLayout();
			this.tpSubConnections.SuspendLayout();
			this.tpAttachments.SuspendLayout();
			this.tpLogs.SuspendLayout();
			this.pnlOptions.SuspendLayout();
			this.tpAdvanced.SuspendLayout();
			this.gbMiscellaneous.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).BeginInit();
			this.tpGeneral.SuspendLayout();
			this.pnlTypes.SuspendLayout();
			this.pnlCategory.SuspendLayout();
			this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(722, 634);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(642, 634);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.chkOpenModal);
            this.pnlContainer.Controls.Add(this.cbOpenMode);
            this.pnlContainer.Controls.Add(this.cbDisplayMonitor);
            this.pnlContainer.Controls.Add(this.lblDisplay);
            this.pnlContainer.Controls.Add(this.butAssignFavIcon);
            this.pnlContainer.Controls.Add(this.chkViewUrlEmbedded);
            this.pnlContainer.Controls.Add(this.butNavigate);
            this.pnlContainer.Controls.Add(this.lblEmployee);
            this.pnlContainer.Controls.Add(this.txtEmployee);
            this.pnlContainer.Controls.Add(this.txtHost);
            this.pnlContainer.Controls.Add(this.butSelectGroup);
            this.pnlContainer.Controls.Add(this.cbGroup);
            this.pnlContainer.Controls.Add(this.lblGroupFolder);
            this.pnlContainer.Controls.Add(this.lblWebsite);
            this.pnlContainer.Controls.Add(this.txtUrl);
            this.pnlContainer.Controls.Add(this.freConnectionImagePanel);
            this.pnlContainer.Controls.Add(this.cbSecurityGroup);
            this.pnlContainer.Controls.Add(this.lblSecurityGroup);
            this.pnlContainer.Controls.Add(this.txtName);
            this.pnlContainer.Controls.Add(this.lblName);
            this.pnlContainer.Controls.Add(this.txtTemplate);
            this.pnlContainer.Controls.Add(this.lblMachineName);
            this.pnlContainer.Controls.Add(this.tabControl);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(3, 0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(619, 537);
            this.pnlContainer.TabIndex = 0;
            // 
            // chkOpenModal
            // 
            this.chkOpenModal.AutoSize = true;
            this.chkOpenModal.Location = new System.Drawing.Point(481, 93);
            this.chkOpenModal.Name = "chkOpenModal";
            this.chkOpenModal.Size = new System.Drawing.Size(133, 17);
            this.chkOpenModal.TabIndex = 29;
            this.chkOpenModal.Text = "Open in modal window";
            this.chkOpenModal.UseVisualStyleBackColor = true;
            // 
            // cbOpenMode
            // 
            this.cbOpenMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOpenMode.FormattingEnabled = true;
            this.cbOpenMode.Items.AddRange(new object[] {
            "External",
            "Embedded (tabbed)"});
            this.cbOpenMode.Location = new System.Drawing.Point(150, 91);
            this.cbOpenMode.Name = "cbOpenMode";
            this.cbOpenMode.Size = new System.Drawing.Size(167, 21);
            this.cbOpenMode.TabIndex = 27;
            this.cbOpenMode.Tag = "[Value]";
            this.cbOpenMode.SelectedIndexChanged += new System.EventHandler(this.SetControlStates);
            // 
            // cbDisplayMonitor
            // 
            this.cbDisplayMonitor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDisplayMonitor.FormattingEnabled = true;
            this.cbDisplayMonitor.Location = new System.Drawing.Point(323, 91);
            this.cbDisplayMonitor.Name = "cbDisplayMonitor";
            this.cbDisplayMonitor.Size = new System.Drawing.Size(154, 21);
            this.cbDisplayMonitor.TabIndex = 28;
            this.cbDisplayMonitor.Tag = "[Value]";
            // 
            // lblDisplay
            // 
            this.lblDisplay.AutoSize = true;
            this.lblDisplay.Location = new System.Drawing.Point(5, 95);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.Size = new System.Drawing.Size(41, 13);
            this.lblDisplay.TabIndex = 26;
            this.lblDisplay.Text = "Display";
            // 
            // butAssignFavIcon
            // 
            this.butAssignFavIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butAssignFavIcon.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonWebSmall;
            this.butAssignFavIcon.Location = new System.Drawing.Point(579, 6);
            this.butAssignFavIcon.Name = "butAssignFavIcon";
            this.butAssignFavIcon.Size = new System.Drawing.Size(28, 26);
            this.butAssignFavIcon.TabIndex = 18;
            this.butAssignFavIcon.UseVisualStyleBackColor = true;
            this.butAssignFavIcon.Click += new System.EventHandler(this.butAssignFavIcon_Click);
            // 
            // chkViewUrlEmbedded
            // 
            this.chkViewUrlEmbedded.AutoSize = true;
            this.chkViewUrlEmbedded.Location = new System.Drawing.Point(481, 67);
            this.chkViewUrlEmbedded.Name = "chkViewUrlEmbedded";
            this.chkViewUrlEmbedded.Size = new System.Drawing.Size(116, 17);
            this.chkViewUrlEmbedded.TabIndex = 17;
            this.chkViewUrlEmbedded.Text = "View url embedded";
            this.chkViewUrlEmbedded.UseVisualStyleBackColor = true;
            // 
            // butNavigate
            // 
            this.butNavigate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butNavigate.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonWebSmall;
            this.butNavigate.Location = new System.Drawing.Point(576, 117);
            this.butNavigate.Name = "butNavigate";
            this.butNavigate.Size = new System.Drawing.Size(30, 24);
            this.butNavigate.TabIndex = 16;
            this.butNavigate.UseVisualStyleBackColor = true;
            this.butNavigate.Click += new System.EventHandler(this.butNavigate_Click);
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.Location = new System.Drawing.Point(329, 151);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(53, 13);
            this.lblEmployee.TabIndex = 12;
            this.lblEmployee.Text = "Employee";
            // 
            // txtEmployee
            // 
            this.txtEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmployee.Location = new System.Drawing.Point(423, 147);
            this.txtEmployee.Name = "txtEmployee";
            this.txtEmployee.Size = new System.Drawing.Size(182, 21);
            this.txtEmployee.TabIndex = 13;
            // 
            // txtHost
            // 
            this.txtHost.Location = new System.Drawing.Point(150, 147);
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new System.Drawing.Size(166, 21);
            this.txtHost.TabIndex = 11;
            // 
            // butSelectGroup
            // 
            this.butSelectGroup.Location = new System.Drawing.Point(397, 35);
            this.butSelectGroup.Name = "butSelectGroup";
            this.butSelectGroup.Size = new System.Drawing.Size(28, 22);
            this.butSelectGroup.TabIndex = 4;
            this.butSelectGroup.Text = "...";
            this.butSelectGroup.UseVisualStyleBackColor = true;
            this.butSelectGroup.Click += new System.EventHandler(this.butSelectGroup_Click);
            // 
            // cbGroup
            // 
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.Location = new System.Drawing.Point(150, 36);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(240, 21);
            this.cbGroup.Sorted = true;
            this.cbGroup.TabIndex = 3;
            // 
            // lblGroupFolder
            // 
            this.lblGroupFolder.AutoSize = true;
            this.lblGroupFolder.Location = new System.Drawing.Point(5, 40);
            this.lblGroupFolder.Name = "lblGroupFolder";
            this.lblGroupFolder.Size = new System.Drawing.Size(74, 13);
            this.lblGroupFolder.TabIndex = 2;
            this.lblGroupFolder.Text = "Group / folder";
            // 
            // lblWebsite
            // 
            this.lblWebsite.AutoSize = true;
            this.lblWebsite.Location = new System.Drawing.Point(5, 123);
            this.lblWebsite.Name = "lblWebsite";
            this.lblWebsite.Size = new System.Drawing.Size(46, 13);
            this.lblWebsite.TabIndex = 8;
            this.lblWebsite.Text = "Website";
            // 
            // txtUrl
            // 
            this.txtUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUrl.Location = new System.Drawing.Point(150, 119);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(424, 21);
            this.txtUrl.TabIndex = 9;
            // 
            // freConnectionImagePanel
            // 
            this.freConnectionImagePanel.Descriptors = null;
            this.freConnectionImagePanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionImagePanel.ImageBytes = null;
            this.freConnectionImagePanel.IsViewMode = false;
            this.freConnectionImagePanel.Location = new System.Drawing.Point(409, 1);
            this.freConnectionImagePanel.Name = "freConnectionImagePanel";
            this.freConnectionImagePanel.Size = new System.Drawing.Size(147, 36);
            this.freConnectionImagePanel.TabIndex = 14;
            // 
            // cbSecurityGroup
            // 
            this.cbSecurityGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecurityGroup.FormattingEnabled = true;
            this.cbSecurityGroup.Location = new System.Drawing.Point(150, 63);
            this.cbSecurityGroup.Name = "cbSecurityGroup";
            this.cbSecurityGroup.Size = new System.Drawing.Size(240, 21);
            this.cbSecurityGroup.Sorted = true;
            this.cbSecurityGroup.TabIndex = 7;
            this.cbSecurityGroup.Tag = "[Value]";
            // 
            // lblSecurityGroup
            // 
            this.lblSecurityGroup.AutoSize = true;
            this.lblSecurityGroup.Location = new System.Drawing.Point(5, 67);
            this.lblSecurityGroup.Name = "lblSecurityGroup";
            this.lblSecurityGroup.Size = new System.Drawing.Size(77, 13);
            this.lblSecurityGroup.TabIndex = 6;
            this.lblSecurityGroup.Text = "Security group";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(150, 8);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(240, 21);
            this.txtName.TabIndex = 1;
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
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
            // txtTemplate
            // 
            this.txtTemplate.Location = new System.Drawing.Point(150, 8);
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.Size = new System.Drawing.Size(240, 21);
            this.txtTemplate.TabIndex = 19;
            // 
            // lblMachineName
            // 
            this.lblMachineName.AutoSize = true;
            this.lblMachineName.Location = new System.Drawing.Point(5, 151);
            this.lblMachineName.Name = "lblMachineName";
            this.lblMachineName.Size = new System.Drawing.Size(75, 13);
            this.lblMachineName.TabIndex = 10;
            this.lblMachineName.Text = "Machine name";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Location = new System.Drawing.Point(6, 173);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(608, 361);
            this.tabControl.TabIndex = 15;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardDataEntryLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(804, 61);
            this.freWizardHeader.SubTitle = "Manage any data entry properties";
            this.freWizardHeader.TabIndex = 3;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Data Entry";
            // 
            // tcCommon
            // 
            this.tcCommon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcCommon.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tcCommon.Controls.Add(this.tpMore);
            this.tcCommon.Controls.Add(this.tpInformation);
            this.tcCommon.Controls.Add(this.tpSubConnections);
            this.tcCommon.Controls.Add(this.tpAttachments);
            this.tcCommon.Controls.Add(this.tpLogs);
            this.tcCommon.Controls.Add(this.tpAdvanced);
            this.tcCommon.Controls.Add(this.tpGeneral);
            this.tcCommon.Location = new System.Drawing.Point(188, 67);
            this.tcCommon.Name = "tcCommon";
            this.tcCommon.Padding = new System.Windows.Forms.Padding(2);
            this.tcCommon.Size = new System.Drawing.Size(613, 564);
            this.tcCommon.TabIndex = 0;
            // 
            // tpMore
            // 
            this.tpMore.Controls.Add(this.pnlKeywordsTags);
            this.tpMore.Controls.Add(this.lblKeywordsTags);
            this.tpMore.Controls.Add(this.gbOther);
            this.tpMore.Controls.Add(this.lblOther);
            this.tpMore.Controls.Add(this.freConnectionDescription);
            this.tpMore.Controls.Add(this.lblDescription);
            this.tpMore.Location = new System.Drawing.Point(4, 22);
            this.tpMore.Name = "tpMore";
            this.tpMore.Padding = new System.Windows.Forms.Padding(3);
            this.tpMore.Size = new System.Drawing.Size(625, 540);
            this.tpMore.TabIndex = 1;
            this.tpMore.Text = "More";
            // 
            // pnlKeywordsTags
            // 
            this.pnlKeywordsTags.Controls.Add(this.txtKeywords);
            this.pnlKeywordsTags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlKeywordsTags.Location = new System.Drawing.Point(3, 364);
            this.pnlKeywordsTags.Name = "pnlKeywordsTags";
            this.pnlKeywordsTags.Size = new System.Drawing.Size(619, 173);
            this.pnlKeywordsTags.TabIndex = 2;
            this.pnlKeywordsTags.Text = "Keywords / Tags";
            // 
            // txtKeywords
            // 
            this.txtKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKeywords.Location = new System.Drawing.Point(6, 8);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtKeywords.Size = new System.Drawing.Size(607, 158);
            this.txtKeywords.TabIndex = 0;
            // 
            // lblKeywordsTags
            // 
            this.lblKeywordsTags.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblKeywordsTags.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblKeywordsTags.Location = new System.Drawing.Point(3, 341);
            this.lblKeywordsTags.Name = "lblKeywordsTags";
            this.lblKeywordsTags.Size = new System.Drawing.Size(619, 23);
            this.lblKeywordsTags.TabIndex = 26;
            this.lblKeywordsTags.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblKeywordsTags.Text = "Keywords/tags";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.lblMs2);
            this.gbOther.Controls.Add(this.numAfterConnectionTypingMacroCommandDelayValue);
            this.gbOther.Controls.Add(this.lblCommand);
            this.gbOther.Controls.Add(this.lblDelayCommand);
            this.gbOther.Controls.Add(this.lblDelays);
            this.gbOther.Controls.Add(this.frePasswordTextBox);
            this.gbOther.Controls.Add(this.txtMacroPassword);
            this.gbOther.Controls.Add(this.lblMacroPassword);
            this.gbOther.Controls.Add(this.chkIncludeInSharedFavorite);
            this.gbOther.Controls.Add(this.lblMs);
            this.gbOther.Controls.Add(this.lblSec);
            this.gbOther.Controls.Add(this.numAfterConnectionTypingMacroDelayValue);
            this.gbOther.Controls.Add(this.numAfterConnectionTypingMacroInitialDelay);
            this.gbOther.Controls.Add(this.lblInitialWait);
            this.gbOther.Controls.Add(this.butHelpTypingMacro);
            this.gbOther.Controls.Add(this.chkExpire);
            this.gbOther.Controls.Add(this.dtExpiration);
            this.gbOther.Controls.Add(this.txtAfterConnectionTypingMacro);
            this.gbOther.Controls.Add(this.lblTypingMacro);
            this.gbOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbOther.Location = new System.Drawing.Point(3, 215);
            this.gbOther.Name = "gbOther";
            this.gbOther.Size = new System.Drawing.Size(619, 126);
            this.gbOther.TabIndex = 1;
            this.gbOther.Text = "Other";
            // 
            // lblMs2
            // 
            this.lblMs2.AutoSize = true;
            this.lblMs2.Location = new System.Drawing.Point(574, 42);
            this.lblMs2.Name = "lblMs2";
            this.lblMs2.Size = new System.Drawing.Size(20, 13);
            this.lblMs2.TabIndex = 39;
            this.lblMs2.Text = "ms";
            // 
            // numAfterConnectionTypingMacroCommandDelayValue
            // 
            this.numAfterConnectionTypingMacroCommandDelayValue.Location = new System.Drawing.Point(507, 38);
            this.numAfterConnectionTypingMacroCommandDelayValue.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.numAfterConnectionTypingMacroCommandDelayValue.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numAfterConnectionTypingMacroCommandDelayValue.Name = "numAfterConnectionTypingMacroCommandDelayValue";
            this.numAfterConnectionTypingMacroCommandDelayValue.Size = new System.Drawing.Size(62, 21);
            this.numAfterConnectionTypingMacroCommandDelayValue.TabIndex = 38;
            this.numAfterConnectionTypingMacroCommandDelayValue.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // lblCommand
            // 
            this.lblCommand.AutoSize = true;
            this.lblCommand.Location = new System.Drawing.Point(437, 40);
            this.lblCommand.Name = "lblCommand";
            this.lblCommand.Size = new System.Drawing.Size(54, 13);
            this.lblCommand.TabIndex = 37;
            this.lblCommand.Text = "Command";
            // 
            // lblDelayCommand
            // 
            this.lblDelayCommand.AutoSize = true;
            this.lblDelayCommand.Location = new System.Drawing.Point(269, 40);
            this.lblDelayCommand.Name = "lblDelayCommand";
            this.lblDelayCommand.Size = new System.Drawing.Size(44, 13);
            this.lblDelayCommand.TabIndex = 36;
            this.lblDelayCommand.Text = "{Delay}";
            // 
            // lblDelays
            // 
            this.lblDelays.AutoSize = true;
            this.lblDelays.Location = new System.Drawing.Point(7, 40);
            this.lblDelays.Name = "lblDelays";
            this.lblDelays.Size = new System.Drawing.Size(39, 13);
            this.lblDelays.TabIndex = 35;
            this.lblDelays.Text = "Delays";
            // 
            // frePasswordTextBox
            // 
            this.frePasswordTextBox.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox.CanGeneratePassword = true;
            this.frePasswordTextBox.CanRevealPassword = true;
            this.frePasswordTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox.ForceRevealEnabled = false;
            this.frePasswordTextBox.Location = new System.Drawing.Point(386, 63);
            this.frePasswordTextBox.Name = "frePasswordTextBox";
            this.frePasswordTextBox.Size = new System.Drawing.Size(48, 24);
            this.frePasswordTextBox.TabIndex = 34;
            this.frePasswordTextBox.TabStop = false;
            this.frePasswordTextBox.TextBox = this.txtMacroPassword;
            this.frePasswordTextBox.TouchConnection = null;
            // 
            // txtMacroPassword
            // 
            this.txtMacroPassword.Location = new System.Drawing.Point(203, 65);
            this.txtMacroPassword.Name = "txtMacroPassword";
            this.txtMacroPassword.Size = new System.Drawing.Size(177, 21);
            this.txtMacroPassword.TabIndex = 33;
            this.txtMacroPassword.UseSystemPasswordChar = true;
            // 
            // lblMacroPassword
            // 
            this.lblMacroPassword.AutoSize = true;
            this.lblMacroPassword.Location = new System.Drawing.Point(101, 69);
            this.lblMacroPassword.Name = "lblMacroPassword";
            this.lblMacroPassword.Size = new System.Drawing.Size(85, 13);
            this.lblMacroPassword.TabIndex = 32;
            this.lblMacroPassword.Text = "Macro password";
            // 
            // chkIncludeInSharedFavorite
            // 
            this.chkIncludeInSharedFavorite.AutoSize = true;
            this.chkIncludeInSharedFavorite.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeInSharedFavorite.Location = new System.Drawing.Point(377, 95);
            this.chkIncludeInSharedFavorite.Name = "chkIncludeInSharedFavorite";
            this.chkIncludeInSharedFavorite.Size = new System.Drawing.Size(154, 17);
            this.chkIncludeInSharedFavorite.TabIndex = 31;
            this.chkIncludeInSharedFavorite.Text = "Include in shared favorites";
            this.chkIncludeInSharedFavorite.UseVisualStyleBackColor = true;
            // 
            // lblMs
            // 
            this.lblMs.AutoSize = true;
            this.lblMs.Location = new System.Drawing.Point(397, 40);
            this.lblMs.Name = "lblMs";
            this.lblMs.Size = new System.Drawing.Size(20, 13);
            this.lblMs.TabIndex = 30;
            this.lblMs.Text = "ms";
            // 
            // lblSec
            // 
            this.lblSec.AutoSize = true;
            this.lblSec.Location = new System.Drawing.Point(228, 40);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(23, 13);
            this.lblSec.TabIndex = 29;
            this.lblSec.Text = "sec";
            // 
            // numAfterConnectionTypingMacroDelayValue
            // 
            this.numAfterConnectionTypingMacroDelayValue.Location = new System.Drawing.Point(329, 38);
            this.numAfterConnectionTypingMacroDelayValue.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.numAfterConnectionTypingMacroDelayValue.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numAfterConnectionTypingMacroDelayValue.Name = "numAfterConnectionTypingMacroDelayValue";
            this.numAfterConnectionTypingMacroDelayValue.Size = new System.Drawing.Size(62, 21);
            this.numAfterConnectionTypingMacroDelayValue.TabIndex = 28;
            this.numAfterConnectionTypingMacroDelayValue.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // numAfterConnectionTypingMacroInitialDelay
            // 
            this.numAfterConnectionTypingMacroInitialDelay.Location = new System.Drawing.Point(171, 38);
            this.numAfterConnectionTypingMacroInitialDelay.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numAfterConnectionTypingMacroInitialDelay.Name = "numAfterConnectionTypingMacroInitialDelay";
            this.numAfterConnectionTypingMacroInitialDelay.Size = new System.Drawing.Size(51, 21);
            this.numAfterConnectionTypingMacroInitialDelay.TabIndex = 26;
            // 
            // lblInitialWait
            // 
            this.lblInitialWait.AutoSize = true;
            this.lblInitialWait.Location = new System.Drawing.Point(96, 40);
            this.lblInitialWait.Name = "lblInitialWait";
            this.lblInitialWait.Size = new System.Drawing.Size(56, 13);
            this.lblInitialWait.TabIndex = 25;
            this.lblInitialWait.Text = "Initial wait";
            // 
            // butHelpTypingMacro
            // 
            this.butHelpTypingMacro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butHelpTypingMacro.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.HelpSmall;
            this.butHelpTypingMacro.Location = new System.Drawing.Point(583, 9);
            this.butHelpTypingMacro.Name = "butHelpTypingMacro";
            this.butHelpTypingMacro.Size = new System.Drawing.Size(30, 24);
            this.butHelpTypingMacro.TabIndex = 24;
            this.butHelpTypingMacro.UseVisualStyleBackColor = true;
            this.butHelpTypingMacro.Click += new System.EventHandler(this.butHelpTypingMacro_Click);
            // 
            // chkExpire
            // 
            this.chkExpire.AutoSize = true;
            this.chkExpire.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkExpire.Location = new System.Drawing.Point(12, 95);
            this.chkExpire.Name = "chkExpire";
            this.chkExpire.Size = new System.Drawing.Size(56, 17);
            this.chkExpire.TabIndex = 19;
            this.chkExpire.Text = "Expire";
            this.chkExpire.UseVisualStyleBackColor = true;
            this.chkExpire.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // dtExpiration
            // 
            this.dtExpiration.Location = new System.Drawing.Point(99, 93);
            this.dtExpiration.Name = "dtExpiration";
            this.dtExpiration.Size = new System.Drawing.Size(200, 21);
            this.dtExpiration.TabIndex = 18;
            // 
            // txtAfterConnectionTypingMacro
            // 
            this.txtAfterConnectionTypingMacro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAfterConnectionTypingMacro.Location = new System.Drawing.Point(99, 11);
            this.txtAfterConnectionTypingMacro.Name = "txtAfterConnectionTypingMacro";
            this.txtAfterConnectionTypingMacro.Size = new System.Drawing.Size(478, 21);
            this.txtAfterConnectionTypingMacro.TabIndex = 17;
            // 
            // lblTypingMacro
            // 
            this.lblTypingMacro.AutoSize = true;
            this.lblTypingMacro.Location = new System.Drawing.Point(8, 15);
            this.lblTypingMacro.Name = "lblTypingMacro";
            this.lblTypingMacro.Size = new System.Drawing.Size(71, 13);
            this.lblTypingMacro.TabIndex = 16;
            this.lblTypingMacro.Text = "Typing macro";
            // 
            // lblOther
            // 
            this.lblOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOther.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblOther.Location = new System.Drawing.Point(3, 192);
            this.lblOther.Name = "lblOther";
            this.lblOther.Size = new System.Drawing.Size(619, 23);
            this.lblOther.TabIndex = 27;
            this.lblOther.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblOther.Text = "Other";
            // 
            // freConnectionDescription
            // 
            this.freConnectionDescription.BackColor = System.Drawing.Color.Transparent;
            this.freConnectionDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.freConnectionDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionDescription.IsViewMode = false;
            this.freConnectionDescription.Location = new System.Drawing.Point(3, 26);
            this.freConnectionDescription.Margin = new System.Windows.Forms.Padding(0);
            this.freConnectionDescription.Name = "freConnectionDescription";
            this.freConnectionDescription.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.freConnectionDescription.Size = new System.Drawing.Size(619, 166);
            this.freConnectionDescription.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(3, 3);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(619, 23);
            this.lblDescription.TabIndex = 22;
            this.lblDescription.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblDescription.Text = "Description";
            // 
            // tpInformation
            // 
            this.tpInformation.Controls.Add(this.freInformation);
            this.tpInformation.Location = new System.Drawing.Point(4, 22);
            this.tpInformation.Name = "tpInformation";
            this.tpInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tpInformation.Size = new System.Drawing.Size(625, 540);
            this.tpInformation.TabIndex = 2;
            this.tpInformation.Text = "Information";
            // 
            // freInformation
            // 
            this.freInformation.ContactLinkID = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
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
            this.freInformation.Size = new System.Drawing.Size(619, 534);
            this.freInformation.TabIndex = 1;
            // 
            // tpSubConnections
            // 
            this.tpSubConnections.Controls.Add(this.freSubConnectionListPanel);
            this.tpSubConnections.Location = new System.Drawing.Point(4, 22);
            this.tpSubConnections.Name = "tpSubConnections";
            this.tpSubConnections.Padding = new System.Windows.Forms.Padding(3);
            this.tpSubConnections.Size = new System.Drawing.Size(625, 540);
            this.tpSubConnections.TabIndex = 6;
            this.tpSubConnections.Text = "Sub Connections";
            // 
            // freSubConnectionListPanel
            // 
            this.freSubConnectionListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freSubConnectionListPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freSubConnectionListPanel.Location = new System.Drawing.Point(3, 3);
            this.freSubConnectionListPanel.Name = "freSubConnectionListPanel";
            this.freSubConnectionListPanel.Size = new System.Drawing.Size(619, 534);
            this.freSubConnectionListPanel.TabIndex = 0;
            // 
            // tpAttachments
            // 
            this.tpAttachments.Controls.Add(this.freAttachmentList);
            this.tpAttachments.Location = new System.Drawing.Point(4, 22);
            this.tpAttachments.Name = "tpAttachments";
            this.tpAttachments.Padding = new System.Windows.Forms.Padding(3);
            this.tpAttachments.Size = new System.Drawing.Size(625, 540);
            this.tpAttachments.TabIndex = 3;
            this.tpAttachments.Text = "Attachments";
            // 
            // freAttachmentList
            // 
            this.freAttachmentList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freAttachmentList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freAttachmentList.Location = new System.Drawing.Point(3, 3);
            this.freAttachmentList.Name = "freAttachmentList";
            this.freAttachmentList.ReadOnly = false;
            this.freAttachmentList.Size = new System.Drawing.Size(619, 534);
            this.freAttachmentList.TabIndex = 1;
            this.freAttachmentList.ViewMode = AllConnectionView.Tile;
            // 
            // tpLogs
            // 
            this.tpLogs.Controls.Add(this.freConnectionLogList);
            this.tpLogs.Controls.Add(this.lblLogs);
            this.tpLogs.Controls.Add(this.pnlOptions);
            this.tpLogs.Controls.Add(this.lblSettings);
            this.tpLogs.Location = new System.Drawing.Point(4, 22);
            this.tpLogs.Name = "tpLogs";
            this.tpLogs.Padding = new System.Windows.Forms.Padding(3);
            this.tpLogs.Size = new System.Drawing.Size(625, 540);
            this.tpLogs.TabIndex = 4;
            this.tpLogs.Text = "Logs";
            // 
            // freConnectionLogList
            // 
            this.freConnectionLogList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freConnectionLogList.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionLogList.Location = new System.Drawing.Point(3, 132);
            this.freConnectionLogList.MinimumSize = new System.Drawing.Size(500, 300);
            this.freConnectionLogList.Name = "freConnectionLogList";
            this.freConnectionLogList.Padding = new System.Windows.Forms.Padding(2);
            this.freConnectionLogList.Size = new System.Drawing.Size(619, 405);
            this.freConnectionLogList.TabIndex = 2;
            // 
            // lblLogs
            // 
            this.lblLogs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLogs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblLogs.Location = new System.Drawing.Point(3, 109);
            this.lblLogs.Name = "lblLogs";
            this.lblLogs.Size = new System.Drawing.Size(619, 23);
            this.lblLogs.TabIndex = 22;
            this.lblLogs.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblLogs.Text = "Logs";
            // 
            // pnlOptions
            // 
            this.pnlOptions.Controls.Add(this.chkOpenCommentPromptOnBrowserExtensionLink);
            this.pnlOptions.Controls.Add(this.chkOpenCommentIsRequired);
            this.pnlOptions.Controls.Add(this.chkOpenCommentPrompt);
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOptions.Location = new System.Drawing.Point(3, 26);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(619, 83);
            this.pnlOptions.TabIndex = 3;
            this.pnlOptions.Text = "Options";
            // 
            // chkOpenCommentPromptOnBrowserExtensionLink
            // 
            this.chkOpenCommentPromptOnBrowserExtensionLink.AutoSize = true;
            this.chkOpenCommentPromptOnBrowserExtensionLink.Location = new System.Drawing.Point(27, 58);
            this.chkOpenCommentPromptOnBrowserExtensionLink.Name = "chkOpenCommentPromptOnBrowserExtensionLink";
            this.chkOpenCommentPromptOnBrowserExtensionLink.Size = new System.Drawing.Size(248, 17);
            this.chkOpenCommentPromptOnBrowserExtensionLink.TabIndex = 2;
            this.chkOpenCommentPromptOnBrowserExtensionLink.Text = "Prompt for comment on browser extension link";
            this.chkOpenCommentPromptOnBrowserExtensionLink.UseVisualStyleBackColor = true;
            this.chkOpenCommentPromptOnBrowserExtensionLink.CheckedChanged += new System.EventHandler(this.chkOpenCommentPrompt_CheckedChanged);
            // 
            // chkOpenCommentIsRequired
            // 
            this.chkOpenCommentIsRequired.AutoSize = true;
            this.chkOpenCommentIsRequired.Location = new System.Drawing.Point(27, 33);
            this.chkOpenCommentIsRequired.Name = "chkOpenCommentIsRequired";
            this.chkOpenCommentIsRequired.Size = new System.Drawing.Size(147, 17);
            this.chkOpenCommentIsRequired.TabIndex = 1;
            this.chkOpenCommentIsRequired.Text = "View comment is required";
            this.chkOpenCommentIsRequired.UseVisualStyleBackColor = true;
            // 
            // chkOpenCommentPrompt
            // 
            this.chkOpenCommentPrompt.AutoSize = true;
            this.chkOpenCommentPrompt.Location = new System.Drawing.Point(27, 9);
            this.chkOpenCommentPrompt.Name = "chkOpenCommentPrompt";
            this.chkOpenCommentPrompt.Size = new System.Drawing.Size(163, 17);
            this.chkOpenCommentPrompt.TabIndex = 0;
            this.chkOpenCommentPrompt.Text = "Prompt for comment on view";
            this.chkOpenCommentPrompt.UseVisualStyleBackColor = true;
            this.chkOpenCommentPrompt.CheckedChanged += new System.EventHandler(this.chkOpenCommentPrompt_CheckedChanged);
            // 
            // lblSettings
            // 
            this.lblSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSettings.Location = new System.Drawing.Point(3, 3);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.Size = new System.Drawing.Size(619, 23);
            this.lblSettings.TabIndex = 23;
            this.lblSettings.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblSettings.Text = "Settings";
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.freConnectionShortcutPanel);
            this.tpAdvanced.Controls.Add(this.lblIDs);
            this.tpAdvanced.Controls.Add(this.gbMiscellaneous);
            this.tpAdvanced.Controls.Add(this.lblMiscellaneous);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(625, 540);
            this.tpAdvanced.TabIndex = 5;
            this.tpAdvanced.Text = "Advanced";
            // 
            // freConnectionShortcutPanel
            // 
            this.freConnectionShortcutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freConnectionShortcutPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionShortcutPanel.Location = new System.Drawing.Point(3, 208);
            this.freConnectionShortcutPanel.Name = "freConnectionShortcutPanel";
            this.freConnectionShortcutPanel.Size = new System.Drawing.Size(619, 329);
            this.freConnectionShortcutPanel.TabIndex = 4;
            // 
            // lblIDs
            // 
            this.lblIDs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIDs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblIDs.Location = new System.Drawing.Point(3, 185);
            this.lblIDs.Name = "lblIDs";
            this.lblIDs.Size = new System.Drawing.Size(619, 23);
            this.lblIDs.TabIndex = 24;
            this.lblIDs.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblIDs.Text = "IDs";
            // 
            // gbMiscellaneous
            // 
            this.gbMiscellaneous.Controls.Add(this.lblColor);
            this.gbMiscellaneous.Controls.Add(this.colorEdit);
            this.gbMiscellaneous.Controls.Add(this.chkShowInTrayicon);
            this.gbMiscellaneous.Controls.Add(this.lblDefaultAction);
            this.gbMiscellaneous.Controls.Add(this.cbDefaultAction);
            this.gbMiscellaneous.Controls.Add(this.chkShowFooterEmbedded);
            this.gbMiscellaneous.Controls.Add(this.lblEnterpriseOnly2);
            this.gbMiscellaneous.Controls.Add(this.nuSortPriority);
            this.gbMiscellaneous.Controls.Add(this.lblSortPriority);
            this.gbMiscellaneous.Controls.Add(this.lblSortPriorityText);
            this.gbMiscellaneous.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbMiscellaneous.Location = new System.Drawing.Point(3, 26);
            this.gbMiscellaneous.Name = "gbMiscellaneous";
            this.gbMiscellaneous.Size = new System.Drawing.Size(619, 159);
            this.gbMiscellaneous.TabIndex = 3;
            this.gbMiscellaneous.Text = "Miscellaneous";
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(14, 130);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(32, 13);
            this.lblColor.TabIndex = 13;
            this.lblColor.Text = "Color";
            // 
            // colorEdit
            // 
            this.colorEdit.EditValue = System.Drawing.Color.Empty;
            this.colorEdit.Location = new System.Drawing.Point(119, 126);
            this.colorEdit.Name = "colorEdit";
            this.colorEdit.Size = new System.Drawing.Size(153, 20);
            this.colorEdit.TabIndex = 12;
            this.colorEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.colorEdit_KeyDown);
            // 
            // chkShowInTrayicon
            // 
            this.chkShowInTrayicon.AutoSize = true;
            this.chkShowInTrayicon.Location = new System.Drawing.Point(389, 97);
            this.chkShowInTrayicon.Name = "chkShowInTrayicon";
            this.chkShowInTrayicon.Size = new System.Drawing.Size(105, 17);
            this.chkShowInTrayicon.TabIndex = 11;
            this.chkShowInTrayicon.Text = "Show in trayicon";
            this.chkShowInTrayicon.UseVisualStyleBackColor = true;
            // 
            // lblDefaultAction
            // 
            this.lblDefaultAction.AutoSize = true;
            this.lblDefaultAction.Location = new System.Drawing.Point(14, 99);
            this.lblDefaultAction.Name = "lblDefaultAction";
            this.lblDefaultAction.Size = new System.Drawing.Size(74, 13);
            this.lblDefaultAction.TabIndex = 10;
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
            this.cbDefaultAction.Location = new System.Drawing.Point(119, 95);
            this.cbDefaultAction.Name = "cbDefaultAction";
            this.cbDefaultAction.Size = new System.Drawing.Size(153, 21);
            this.cbDefaultAction.TabIndex = 9;
            // 
            // chkShowFooterEmbedded
            // 
            this.chkShowFooterEmbedded.AutoSize = true;
            this.chkShowFooterEmbedded.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkShowFooterEmbedded.Location = new System.Drawing.Point(119, 67);
            this.chkShowFooterEmbedded.Name = "chkShowFooterEmbedded";
            this.chkShowFooterEmbedded.Size = new System.Drawing.Size(141, 17);
            this.chkShowFooterEmbedded.TabIndex = 6;
            this.chkShowFooterEmbedded.Text = "Embedded footer visible";
            this.chkShowFooterEmbedded.UseVisualStyleBackColor = true;
            // 
            // lblEnterpriseOnly2
            // 
            this.lblEnterpriseOnly2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnterpriseOnly2.AutoSize = true;
            this.lblEnterpriseOnly2.ForeColor = System.Drawing.Color.Red;
            this.lblEnterpriseOnly2.Location = new System.Drawing.Point(381, 67);
            this.lblEnterpriseOnly2.Mode = Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel.EnterpriseLabelMode.Default;
            this.lblEnterpriseOnly2.Name = "lblEnterpriseOnly2";
            this.lblEnterpriseOnly2.Size = new System.Drawing.Size(191, 13);
            this.lblEnterpriseOnly2.TabIndex = 5;
            this.lblEnterpriseOnly2.Text = "Only available in the Enterprise Edition";
            // 
            // nuSortPriority
            // 
            this.nuSortPriority.Location = new System.Drawing.Point(119, 21);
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
            this.lblSortPriority.Location = new System.Drawing.Point(14, 24);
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
            this.lblSortPriorityText.Location = new System.Drawing.Point(199, 9);
            this.lblSortPriorityText.Name = "lblSortPriorityText";
            this.lblSortPriorityText.Size = new System.Drawing.Size(343, 47);
            this.lblSortPriorityText.TabIndex = 2;
            this.lblSortPriorityText.TabStop = false;
            this.lblSortPriorityText.Text = "The default sorting priority is 0. Change this value to a greater value to show " +
    "the session before others in the list / tree view.";
            // 
            // lblMiscellaneous
            // 
            this.lblMiscellaneous.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMiscellaneous.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMiscellaneous.Location = new System.Drawing.Point(3, 3);
            this.lblMiscellaneous.Name = "lblMiscellaneous";
            this.lblMiscellaneous.Size = new System.Drawing.Size(619, 23);
            this.lblMiscellaneous.TabIndex = 23;
            this.lblMiscellaneous.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblMiscellaneous.Text = "Miscellaneous";
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.pnlContainer);
            this.tpGeneral.Location = new System.Drawing.Point(0, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tpGeneral.Size = new System.Drawing.Size(625, 540);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            // 
            // pnlTypes
            // 
            this.pnlTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTypes.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlTypes.Controls.Add(this.pnlTypeContainer);
            this.pnlTypes.Location = new System.Drawing.Point(7, 264);
            this.pnlTypes.Name = "pnlTypes";
            this.pnlTypes.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTypes.Size = new System.Drawing.Size(175, 367);
            this.pnlTypes.TabIndex = 22;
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
            this.pnlTypeContainer.Size = new System.Drawing.Size(171, 363);
            this.pnlTypeContainer.TabIndex = 0;
            // 
            // tmFirstLoad
            // 
            this.tmFirstLoad.Tick += new System.EventHandler(this.tmFirstLoad_Tick);
            // 
            // butViewSecurity
            // 
            this.butViewSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butViewSecurity.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSecuritySmall;
            this.butViewSecurity.Location = new System.Drawing.Point(2, 634);
            this.butViewSecurity.Name = "butViewSecurity";
            this.butViewSecurity.Size = new System.Drawing.Size(75, 26);
            this.butViewSecurity.TabIndex = 26;
            this.butViewSecurity.Tag = "[Value]";
            this.butViewSecurity.UseVisualStyleBackColor = true;
            this.butViewSecurity.Click += new System.EventHandler(this.butViewSecurity_Click);
            // 
            // butViewVariableList
            // 
            this.butViewVariableList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butViewVariableList.AutoSize = true;
            this.butViewVariableList.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVariableSmall;
            this.butViewVariableList.Location = new System.Drawing.Point(168, 634);
            this.butViewVariableList.Name = "butViewVariableList";
            this.butViewVariableList.Size = new System.Drawing.Size(186, 26);
            this.butViewVariableList.TabIndex = 25;
            this.butViewVariableList.Text = "View Variables List";
            this.butViewVariableList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butViewVariableList.Click += new System.EventHandler(this.butViewVariableList_Click);
            // 
            // pnlCategory
            // 
            this.pnlCategory.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCategory.Controls.Add(this.tvCategory);
            this.pnlCategory.Location = new System.Drawing.Point(7, 67);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Padding = new System.Windows.Forms.Padding(4);
            this.pnlCategory.Size = new System.Drawing.Size(175, 191);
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
            this.tvCategory.Location = new System.Drawing.Point(6, 7);
            this.tvCategory.Name = "tvCategory";
            this.tvCategory.Size = new System.Drawing.Size(162, 177);
            this.tvCategory.TabIndex = 0;
            this.tvCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCategory_AfterSelect);
            // 
            // FrmConnectionDataEntry
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(804, 662);
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.butViewSecurity);
            this.Controls.Add(this.butViewVariableList);
            this.Controls.Add(this.pnlTypes);
            this.Controls.Add(this.tcCommon);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butCancel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(820, 700);
            this.Name = "FrmConnectionDataEntry";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmConnectionDataEntry_FormClosed);
            this.Load += new System.EventHandler(this.FrmConnection_Load);
            this.Shown += new System.EventHandler(this.FrmConnectionDataEntry_Shown);
            this.SizeChanged += new System.EventHandler(this.FrmConnectionDataEntry_SizeChanged);
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.tcCommon.ResumeLayout(false);
            this.tpMore.ResumeLayout(false);
            this.pnlKeywordsTags.ResumeLayout(false);
            this.pnlKeywordsTags.PerformLayout();
            this.gbOther.ResumeLayout(false);
            this.gbOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAfterConnectionTypingMacroCommandDelayValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAfterConnectionTypingMacroDelayValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAfterConnectionTypingMacroInitialDelay)).EndInit();
            this.tpInformation.ResumeLayout(false);
            this.tpSubConnections.ResumeLayout(false);
            this.tpAttachments.ResumeLayout(false);
            this.tpLogs.ResumeLayout(false);
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            this.tpAdvanced.ResumeLayout(false);
            this.gbMiscellaneous.ResumeLayout(false);
            this.gbMiscellaneous.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).EndInit();
            this.tpGeneral.ResumeLayout(false);
            this.pnlTypes.ResumeLayout(false);
            this.pnlCategory.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;

        private System.Windows.Forms.Panel pnlContainer;

        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel tcCommon;
        private System.Windows.Forms.Panel tpGeneral;



        private System.Windows.Forms.Panel tpMore;
        private System.Windows.Forms.ComboBox cbSecurityGroup;
        private System.Windows.Forms.Label lblSecurityGroup;
        private System.Windows.Forms.Label lblWebsite;
        private System.Windows.Forms.TextBox txtUrl;
        private System.Windows.Forms.Button butSelectGroup;
        private System.Windows.Forms.ComboBox cbGroup;
        private System.Windows.Forms.Label lblGroupFolder;

        private System.Windows.Forms.Panel gbOther;

        private System.Windows.Forms.TextBox txtAfterConnectionTypingMacro;
        private System.Windows.Forms.Label lblTypingMacro;
        private System.Windows.Forms.Panel tpInformation;
        private System.Windows.Forms.Panel tpAttachments;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel pnlTypes;
        private System.Windows.Forms.Panel pnlTypeContainer;
        private System.Windows.Forms.Panel tpLogs;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.Panel pnlKeywordsTags;
        private System.Windows.Forms.TextBox txtKeywords;

        private System.Windows.Forms.Label lblEmployee;
        private System.Windows.Forms.TextBox txtEmployee;
        private System.Windows.Forms.Label lblMachineName;
        private System.Windows.Forms.TextBox txtHost;
        private System.Windows.Forms.Panel pnlOptions;
        private System.Windows.Forms.CheckBox chkOpenCommentIsRequired;
        private System.Windows.Forms.CheckBox chkOpenCommentPrompt;
        private System.Windows.Forms.CheckBox chkExpire;
        private System.Windows.Forms.DateTimePicker dtExpiration;
        private System.Windows.Forms.Button butNavigate;
        private System.Windows.Forms.Label lblMs;
        private System.Windows.Forms.Label lblSec;
        private System.Windows.Forms.NumericUpDown numAfterConnectionTypingMacroDelayValue;
        private System.Windows.Forms.NumericUpDown numAfterConnectionTypingMacroInitialDelay;
        private System.Windows.Forms.Label lblInitialWait;
        private System.Windows.Forms.Button butHelpTypingMacro;
        private System.Windows.Forms.Panel tpAdvanced;
        private System.Windows.Forms.Panel gbMiscellaneous;
        private System.Windows.Forms.CheckBox chkShowFooterEmbedded;
        private Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel lblEnterpriseOnly2;
        private System.Windows.Forms.NumericUpDown nuSortPriority;
        private System.Windows.Forms.Label lblSortPriority;
        private System.Windows.Forms.CheckBox chkIncludeInSharedFavorite;
        private System.Windows.Forms.Label lblDefaultAction;
        private System.Windows.Forms.ComboBox cbDefaultAction;
        private System.Windows.Forms.CheckBox chkViewUrlEmbedded;
        private System.Windows.Forms.CheckBox chkOpenCommentPromptOnBrowserExtensionLink;
        private System.Windows.Forms.Button butAssignFavIcon;
        private Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox txtMacroPassword;
        private System.Windows.Forms.Label lblMacroPassword;
        private System.Windows.Forms.CheckBox chkShowInTrayicon;
        private System.Windows.Forms.Panel tpSubConnections;
        private System.Windows.Forms.Timer tmFirstLoad;
        private System.Windows.Forms.TextBox txtTemplate;
        private DevExpress.XtraEditors.ColorEdit colorEdit;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Button butViewSecurity;
        private Daldevel.RemoteDesktopManager.Controls.ButtonTextFocused butViewVariableList;
        private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblMiscellaneous;
        private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblIDs;
        private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblDescription;
        private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblLogs;
        private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblKeywordsTags;
        private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblOther;
        private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblSettings;
        private System.Windows.Forms.ComboBox cbOpenMode;
        private System.Windows.Forms.ComboBox cbDisplayMonitor;
        private System.Windows.Forms.Label lblDisplay;
        private System.Windows.Forms.CheckBox chkOpenModal;
		private Daldevel.RemoteDesktopManager.Controls.OfficePanel pnlCategory;
		private Daldevel.RemoteDesktopManager.Controls.TreeViewXP tvCategory;
        private System.Windows.Forms.Label lblDelays;
        private System.Windows.Forms.Label lblDelayCommand;
        private System.Windows.Forms.Label lblMs2;
        private System.Windows.Forms.NumericUpDown numAfterConnectionTypingMacroCommandDelayValue;
        private System.Windows.Forms.Label lblCommand;		
        private Daldevel.RemoteDesktopManager.Frames.FreAttachmentList freAttachmentList;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionDescription freConnectionDescription;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel freConnectionImagePanel;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionLogList freConnectionLogList;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionShortcutPanel freConnectionShortcutPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreInformation freInformation;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox;
        private Daldevel.RemoteDesktopManager.Frames.FreSubConnectionListPanel freSubConnectionListPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
        private Daldevel.RemoteDesktopManager.Frames.FreInfoText lblSortPriorityText;
    }
}
