using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Frames;
namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmConnectionCredentials
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Panel pnlGeneral;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ComboBox cbGroup;
        private System.Windows.Forms.Label lblGroupFolder;
        private System.Windows.Forms.ComboBox cbSecurityGroup;
        private System.Windows.Forms.Label lblSecurityGroup;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel tabControl;
        private System.Windows.Forms.Panel tpGeneral;
        private System.Windows.Forms.Button butSelectGroup;
        private System.Windows.Forms.Panel tpMore;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel pnlTypes;
        private System.Windows.Forms.Panel pnlTypeContainer;
        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.CheckBox chkAllowCopyCredentialsToClipboard;
        private System.Windows.Forms.Panel tpAdvanced;
        private System.Windows.Forms.Panel pnlMiscellaneous;
        private Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel lblEnterpriseOnly2;
        private System.Windows.Forms.NumericUpDown nuSortPriority;
        private System.Windows.Forms.Label lblSortPriority;
        private System.Windows.Forms.Panel pnlKeywordsTags;
        private System.Windows.Forms.TextBox txtKeywords;
        private System.Windows.Forms.Panel pnlOther;
        private System.Windows.Forms.CheckBox chkIncludeInSharedFavorite;
        private System.Windows.Forms.Label lblMs;
        private System.Windows.Forms.Label lblSec;
        private System.Windows.Forms.NumericUpDown numAfterConnectionTypingMacroDelayValue;
        private System.Windows.Forms.Label lblDelays;
        private System.Windows.Forms.NumericUpDown numAfterConnectionTypingMacroInitialDelay;
        private System.Windows.Forms.Label lblInitialWait;
        private System.Windows.Forms.Button butHelpTypingMacro;
        private System.Windows.Forms.CheckBox chkExpire;
        private System.Windows.Forms.DateTimePicker dtExpiration;
        private System.Windows.Forms.TextBox txtAfterConnectionTypingMacro;
        private System.Windows.Forms.Label lblTypingMacro;
        private Daldevel.RemoteDesktopManager.Controls.ButtonTextFocused butViewVariableList;
        private System.Windows.Forms.CheckBox chkShowInTrayicon;
        private System.Windows.Forms.CheckBox chkAllowPasswordVariable;
        private System.Windows.Forms.Panel tpInformation;
        private System.Windows.Forms.Label lblDefaultAction;
        private System.Windows.Forms.ComboBox cbDefaultAction;
        private System.Windows.Forms.Button butViewSecurity;
        private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblMiscellaneous;
        private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblIDs;
        private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblDescription;
        private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblKeywordsTags;
        private Daldevel.RemoteDesktopManager.Controls.OfficeLabel lblOther;
        private System.Windows.Forms.Panel pnlOverride;
        private System.Windows.Forms.CheckBox chkOverrideCredential;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel pnlCategory;
        private Daldevel.RemoteDesktopManager.Controls.TreeViewXP tvCategory;
        private System.Windows.Forms.Label lblMs2;
        private System.Windows.Forms.NumericUpDown numAfterConnectionTypingMacroCommandDelayValue;
        private System.Windows.Forms.Label lblCommand;
        private System.Windows.Forms.Label lblDelayCommand;
        private System.Collections.Generic.List<FreBaseCredentialResolverSettings> editorFrameList;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionDescription freConnectionDescription;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel freConnectionImagePanel;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionShortcutPanel freConnectionShortcutPanel;
        private Daldevel.RemoteDesktopManager.Frames.FreInformation freInformation;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
        private Daldevel.RemoteDesktopManager.Frames.FreInfoText lblSortPriorityText;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            this.freConnectionImagePanel.OnGetDefaultLargeImage -= this.GetDefaultLargeImage;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.pnlCategory = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.tvCategory = new Daldevel.RemoteDesktopManager.Controls.TreeViewXP();
            this.butViewSecurity = new System.Windows.Forms.Button();
            this.butViewVariableList = new Daldevel.RemoteDesktopManager.Controls.ButtonTextFocused();
            this.pnlTypes = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.pnlTypeContainer = new System.Windows.Forms.Panel();
            this.tabControl = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.tpGeneral = new System.Windows.Forms.Panel();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.chkAllowCopyCredentialsToClipboard = new System.Windows.Forms.CheckBox();
            this.freConnectionImagePanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionImagePanel();
            this.butSelectGroup = new System.Windows.Forms.Button();
            this.cbSecurityGroup = new System.Windows.Forms.ComboBox();
            this.lblSecurityGroup = new System.Windows.Forms.Label();
            this.cbGroup = new System.Windows.Forms.ComboBox();
            this.lblGroupFolder = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.pnlOverride = new System.Windows.Forms.Panel();
            this.chkOverrideCredential = new System.Windows.Forms.CheckBox();
            this.tpMore = new System.Windows.Forms.Panel();
            this.pnlKeywordsTags = new System.Windows.Forms.Panel();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.lblKeywordsTags = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.pnlOther = new System.Windows.Forms.Panel();
            this.lblDelayCommand = new System.Windows.Forms.Label();
            this.lblMs2 = new System.Windows.Forms.Label();
            this.numAfterConnectionTypingMacroCommandDelayValue = new System.Windows.Forms.NumericUpDown();
            this.lblCommand = new System.Windows.Forms.Label();
            this.chkIncludeInSharedFavorite = new System.Windows.Forms.CheckBox();
            this.lblMs = new System.Windows.Forms.Label();
            this.lblSec = new System.Windows.Forms.Label();
            this.numAfterConnectionTypingMacroDelayValue = new System.Windows.Forms.NumericUpDown();
            this.lblDelays = new System.Windows.Forms.Label();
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
            this.tpAdvanced = new System.Windows.Forms.Panel();
            this.freConnectionShortcutPanel = new Daldevel.RemoteDesktopManager.Frames.FreConnectionShortcutPanel();
            this.lblIDs = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.pnlMiscellaneous = new System.Windows.Forms.Panel();
            this.lblDefaultAction = new System.Windows.Forms.Label();
            this.cbDefaultAction = new System.Windows.Forms.ComboBox();
            this.chkShowInTrayicon = new System.Windows.Forms.CheckBox();
            this.chkAllowPasswordVariable = new System.Windows.Forms.CheckBox();
            this.lblEnterpriseOnly2 = new Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel();
            this.nuSortPriority = new System.Windows.Forms.NumericUpDown();
            this.lblSortPriority = new System.Windows.Forms.Label();
            this.lblSortPriorityText = new Daldevel.RemoteDesktopManager.Frames.FreInfoText();
            this.lblMiscellaneous = new Daldevel.RemoteDesktopManager.Controls.OfficeLabel();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.butOk = new System.Windows.Forms.Button();
            this.pnlCategory.SuspendLayout();
            this.pnlTypes.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlOverride.SuspendLayout();
            this.tpMore.SuspendLayout();
            this.pnlKeywordsTags.SuspendLayout();
            this.pnlOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAfterConnectionTypingMacroCommandDelayValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAfterConnectionTypingMacroDelayValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAfterConnectionTypingMacroInitialDelay)).BeginInit();
            this.tpInformation.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.pnlMiscellaneous.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).BeginInit();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(751, 534);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // pnlCategory
            // 
            this.pnlCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlCategory.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCategory.Controls.Add(this.tvCategory);
            this.pnlCategory.Location = new System.Drawing.Point(4, 67);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Padding = new System.Windows.Forms.Padding(4);
            this.pnlCategory.Size = new System.Drawing.Size(196, 264);
            this.pnlCategory.TabIndex = 29;
            // 
            // tvCategory
            // 
            this.tvCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvCategory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvCategory.FullRowSelect = true;
            this.tvCategory.HideSelection = false;
            this.tvCategory.Location = new System.Drawing.Point(6, 7);
            this.tvCategory.Name = "tvCategory";
            this.tvCategory.Size = new System.Drawing.Size(183, 250);
            this.tvCategory.TabIndex = 0;
            this.tvCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCategory_AfterSelect);
            // 
            // butViewSecurity
            // 
            this.butViewSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butViewSecurity.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSecuritySmall;
            this.butViewSecurity.Location = new System.Drawing.Point(4, 534);
            this.butViewSecurity.Name = "butViewSecurity";
            this.butViewSecurity.Size = new System.Drawing.Size(75, 26);
            this.butViewSecurity.TabIndex = 22;
            this.butViewSecurity.Tag = "[Value]";
            this.butViewSecurity.UseVisualStyleBackColor = true;
            this.butViewSecurity.Click += new System.EventHandler(this.butViewSecurity_Click);
            // 
            // butViewVariableList
            // 
            this.butViewVariableList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butViewVariableList.AutoSize = true;
            this.butViewVariableList.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVariableSmall;
            this.butViewVariableList.Location = new System.Drawing.Point(203, 534);
            this.butViewVariableList.Name = "butViewVariableList";
            this.butViewVariableList.Size = new System.Drawing.Size(186, 26);
            this.butViewVariableList.TabIndex = 21;
            this.butViewVariableList.Text = "View Variables List";
            this.butViewVariableList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butViewVariableList.Click += new System.EventHandler(this.butViewVariableList_Click);
            // 
            // pnlTypes
            // 
            this.pnlTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTypes.AutoScroll = true;
            this.pnlTypes.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlTypes.Controls.Add(this.pnlTypeContainer);
            this.pnlTypes.Location = new System.Drawing.Point(4, 337);
            this.pnlTypes.Name = "pnlTypes";
            this.pnlTypes.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTypes.Size = new System.Drawing.Size(196, 193);
            this.pnlTypes.TabIndex = 20;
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
            this.pnlTypeContainer.Size = new System.Drawing.Size(192, 189);
            this.pnlTypeContainer.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpMore);
            this.tabControl.Controls.Add(this.tpInformation);
            this.tabControl.Controls.Add(this.tpAdvanced);
            this.tabControl.Location = new System.Drawing.Point(206, 66);
            this.tabControl.Name = "tabControl";
            this.tabControl.Padding = new System.Windows.Forms.Padding(2);
            this.tabControl.Size = new System.Drawing.Size(624, 464);
            this.tabControl.TabIndex = 1;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.pnlGeneral);
            this.tpGeneral.Controls.Add(this.pnlSettings);
            this.tpGeneral.Controls.Add(this.pnlOverride);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tpGeneral.Size = new System.Drawing.Size(616, 438);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGeneral.Controls.Add(this.chkAllowCopyCredentialsToClipboard);
            this.pnlGeneral.Controls.Add(this.freConnectionImagePanel);
            this.pnlGeneral.Controls.Add(this.butSelectGroup);
            this.pnlGeneral.Controls.Add(this.cbSecurityGroup);
            this.pnlGeneral.Controls.Add(this.lblSecurityGroup);
            this.pnlGeneral.Controls.Add(this.cbGroup);
            this.pnlGeneral.Controls.Add(this.lblGroupFolder);
            this.pnlGeneral.Controls.Add(this.txtName);
            this.pnlGeneral.Controls.Add(this.lblName);
            this.pnlGeneral.Location = new System.Drawing.Point(3, 0);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(610, 132);
            this.pnlGeneral.TabIndex = 0;
            this.pnlGeneral.Text = "General";
            // 
            // chkAllowCopyCredentialsToClipboard
            // 
            this.chkAllowCopyCredentialsToClipboard.Location = new System.Drawing.Point(354, 60);
            this.chkAllowCopyCredentialsToClipboard.Name = "chkAllowCopyCredentialsToClipboard";
            this.chkAllowCopyCredentialsToClipboard.Size = new System.Drawing.Size(224, 39);
            this.chkAllowCopyCredentialsToClipboard.TabIndex = 18;
            this.chkAllowCopyCredentialsToClipboard.Text = "Allow show credentials";
            this.chkAllowCopyCredentialsToClipboard.UseVisualStyleBackColor = true;
            // 
            // freConnectionImagePanel
            // 
            this.freConnectionImagePanel.Descriptors = null;
            this.freConnectionImagePanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionImagePanel.ImageBytes = null;
            this.freConnectionImagePanel.IsViewMode = false;
            this.freConnectionImagePanel.Location = new System.Drawing.Point(440, 4);
            this.freConnectionImagePanel.Name = "freConnectionImagePanel";
            this.freConnectionImagePanel.Size = new System.Drawing.Size(147, 36);
            this.freConnectionImagePanel.TabIndex = 7;
            // 
            // butSelectGroup
            // 
            this.butSelectGroup.Location = new System.Drawing.Point(402, 36);
            this.butSelectGroup.Name = "butSelectGroup";
            this.butSelectGroup.Size = new System.Drawing.Size(28, 22);
            this.butSelectGroup.TabIndex = 4;
            this.butSelectGroup.Text = "...";
            this.butSelectGroup.UseVisualStyleBackColor = true;
            this.butSelectGroup.Click += new System.EventHandler(this.butSelectGroup_Click);
            // 
            // cbSecurityGroup
            // 
            this.cbSecurityGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecurityGroup.FormattingEnabled = true;
            this.cbSecurityGroup.Location = new System.Drawing.Point(109, 65);
            this.cbSecurityGroup.Name = "cbSecurityGroup";
            this.cbSecurityGroup.Size = new System.Drawing.Size(214, 21);
            this.cbSecurityGroup.Sorted = true;
            this.cbSecurityGroup.TabIndex = 6;
            this.cbSecurityGroup.Tag = "[Value]";
            // 
            // lblSecurityGroup
            // 
            this.lblSecurityGroup.AutoSize = true;
            this.lblSecurityGroup.Location = new System.Drawing.Point(5, 70);
            this.lblSecurityGroup.Name = "lblSecurityGroup";
            this.lblSecurityGroup.Size = new System.Drawing.Size(46, 13);
            this.lblSecurityGroup.TabIndex = 5;
            this.lblSecurityGroup.Text = "Security";
            // 
            // cbGroup
            // 
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.Location = new System.Drawing.Point(109, 37);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(291, 21);
            this.cbGroup.Sorted = true;
            this.cbGroup.TabIndex = 3;
            // 
            // lblGroupFolder
            // 
            this.lblGroupFolder.AutoSize = true;
            this.lblGroupFolder.Location = new System.Drawing.Point(5, 42);
            this.lblGroupFolder.Name = "lblGroupFolder";
            this.lblGroupFolder.Size = new System.Drawing.Size(74, 13);
            this.lblGroupFolder.TabIndex = 2;
            this.lblGroupFolder.Text = "Group / folder";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(109, 10);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(321, 21);
            this.txtName.TabIndex = 1;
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
            // pnlSettings
            // 
            this.pnlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSettings.BackColor = System.Drawing.Color.Transparent;
            this.pnlSettings.Location = new System.Drawing.Point(6, 140);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(604, 293);
            this.pnlSettings.TabIndex = 1;
            // 
            // pnlOverride
            // 
            this.pnlOverride.Controls.Add(this.chkOverrideCredential);
            this.pnlOverride.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOverride.Location = new System.Drawing.Point(3, 0);
            this.pnlOverride.Name = "pnlOverride";
            this.pnlOverride.Size = new System.Drawing.Size(610, 100);
            this.pnlOverride.TabIndex = 2;
            this.pnlOverride.Visible = false;
            // 
            // chkOverrideCredential
            // 
            this.chkOverrideCredential.AutoSize = true;
            this.chkOverrideCredential.Location = new System.Drawing.Point(21, 12);
            this.chkOverrideCredential.Name = "chkOverrideCredential";
            this.chkOverrideCredential.Size = new System.Drawing.Size(123, 17);
            this.chkOverrideCredential.TabIndex = 1;
            this.chkOverrideCredential.Text = "Override credentials";
            this.chkOverrideCredential.UseVisualStyleBackColor = true;
            this.chkOverrideCredential.CheckedChanged += new System.EventHandler(this.chkOverrideCredential_CheckedChanged);
            // 
            // tpMore
            // 
            this.tpMore.Controls.Add(this.pnlKeywordsTags);
            this.tpMore.Controls.Add(this.lblKeywordsTags);
            this.tpMore.Controls.Add(this.pnlOther);
            this.tpMore.Controls.Add(this.lblOther);
            this.tpMore.Controls.Add(this.freConnectionDescription);
            this.tpMore.Controls.Add(this.lblDescription);
            this.tpMore.Location = new System.Drawing.Point(4, 22);
            this.tpMore.Name = "tpMore";
            this.tpMore.Padding = new System.Windows.Forms.Padding(3);
            this.tpMore.Size = new System.Drawing.Size(616, 438);
            this.tpMore.TabIndex = 2;
            this.tpMore.Text = "More";
            // 
            // pnlKeywordsTags
            // 
            this.pnlKeywordsTags.Controls.Add(this.txtKeywords);
            this.pnlKeywordsTags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlKeywordsTags.Location = new System.Drawing.Point(3, 342);
            this.pnlKeywordsTags.Name = "pnlKeywordsTags";
            this.pnlKeywordsTags.Size = new System.Drawing.Size(610, 93);
            this.pnlKeywordsTags.TabIndex = 4;
            this.pnlKeywordsTags.Text = "Keywords / Tags";
            // 
            // txtKeywords
            // 
            this.txtKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKeywords.Location = new System.Drawing.Point(6, 8);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtKeywords.Size = new System.Drawing.Size(598, 78);
            this.txtKeywords.TabIndex = 0;
            // 
            // lblKeywordsTags
            // 
            this.lblKeywordsTags.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblKeywordsTags.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblKeywordsTags.Location = new System.Drawing.Point(3, 319);
            this.lblKeywordsTags.Name = "lblKeywordsTags";
            this.lblKeywordsTags.Size = new System.Drawing.Size(610, 23);
            this.lblKeywordsTags.TabIndex = 24;
            this.lblKeywordsTags.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblKeywordsTags.Text = "Keywords/tags";
            // 
            // pnlOther
            // 
            this.pnlOther.Controls.Add(this.lblDelayCommand);
            this.pnlOther.Controls.Add(this.lblMs2);
            this.pnlOther.Controls.Add(this.numAfterConnectionTypingMacroCommandDelayValue);
            this.pnlOther.Controls.Add(this.lblCommand);
            this.pnlOther.Controls.Add(this.chkIncludeInSharedFavorite);
            this.pnlOther.Controls.Add(this.lblMs);
            this.pnlOther.Controls.Add(this.lblSec);
            this.pnlOther.Controls.Add(this.numAfterConnectionTypingMacroDelayValue);
            this.pnlOther.Controls.Add(this.lblDelays);
            this.pnlOther.Controls.Add(this.numAfterConnectionTypingMacroInitialDelay);
            this.pnlOther.Controls.Add(this.lblInitialWait);
            this.pnlOther.Controls.Add(this.butHelpTypingMacro);
            this.pnlOther.Controls.Add(this.chkExpire);
            this.pnlOther.Controls.Add(this.dtExpiration);
            this.pnlOther.Controls.Add(this.txtAfterConnectionTypingMacro);
            this.pnlOther.Controls.Add(this.lblTypingMacro);
            this.pnlOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOther.Location = new System.Drawing.Point(3, 214);
            this.pnlOther.Name = "pnlOther";
            this.pnlOther.Size = new System.Drawing.Size(610, 105);
            this.pnlOther.TabIndex = 3;
            this.pnlOther.Text = "Other";
            // 
            // lblDelayCommand
            // 
            this.lblDelayCommand.AutoSize = true;
            this.lblDelayCommand.Location = new System.Drawing.Point(266, 43);
            this.lblDelayCommand.Name = "lblDelayCommand";
            this.lblDelayCommand.Size = new System.Drawing.Size(44, 13);
            this.lblDelayCommand.TabIndex = 35;
            this.lblDelayCommand.Text = "{Delay}";
            // 
            // lblMs2
            // 
            this.lblMs2.AutoSize = true;
            this.lblMs2.Location = new System.Drawing.Point(574, 43);
            this.lblMs2.Name = "lblMs2";
            this.lblMs2.Size = new System.Drawing.Size(20, 13);
            this.lblMs2.TabIndex = 34;
            this.lblMs2.Text = "ms";
            // 
            // numAfterConnectionTypingMacroCommandDelayValue
            // 
            this.numAfterConnectionTypingMacroCommandDelayValue.Location = new System.Drawing.Point(507, 39);
            this.numAfterConnectionTypingMacroCommandDelayValue.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.numAfterConnectionTypingMacroCommandDelayValue.Minimum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numAfterConnectionTypingMacroCommandDelayValue.Name = "numAfterConnectionTypingMacroCommandDelayValue";
            this.numAfterConnectionTypingMacroCommandDelayValue.Size = new System.Drawing.Size(62, 21);
            this.numAfterConnectionTypingMacroCommandDelayValue.TabIndex = 33;
            this.numAfterConnectionTypingMacroCommandDelayValue.Value = new decimal(new int[] { 300, 0, 0, 0 });
            // 
            // lblCommand
            // 
            this.lblCommand.AutoSize = true;
            this.lblCommand.Location = new System.Drawing.Point(437, 43);
            this.lblCommand.Name = "lblCommand";
            this.lblCommand.Size = new System.Drawing.Size(54, 13);
            this.lblCommand.TabIndex = 32;
            this.lblCommand.Text = "Command";
            // 
            // chkIncludeInSharedFavorite
            // 
            this.chkIncludeInSharedFavorite.AutoSize = true;
            this.chkIncludeInSharedFavorite.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIncludeInSharedFavorite.Location = new System.Drawing.Point(377, 76);
            this.chkIncludeInSharedFavorite.Name = "chkIncludeInSharedFavorite";
            this.chkIncludeInSharedFavorite.Size = new System.Drawing.Size(154, 17);
            this.chkIncludeInSharedFavorite.TabIndex = 31;
            this.chkIncludeInSharedFavorite.Text = "Include in shared favorites";
            this.chkIncludeInSharedFavorite.UseVisualStyleBackColor = true;
            // 
            // lblMs
            // 
            this.lblMs.AutoSize = true;
            this.lblMs.Location = new System.Drawing.Point(396, 43);
            this.lblMs.Name = "lblMs";
            this.lblMs.Size = new System.Drawing.Size(20, 13);
            this.lblMs.TabIndex = 30;
            this.lblMs.Text = "ms";
            // 
            // lblSec
            // 
            this.lblSec.AutoSize = true;
            this.lblSec.Location = new System.Drawing.Point(228, 43);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(23, 13);
            this.lblSec.TabIndex = 29;
            this.lblSec.Text = "sec";
            // 
            // numAfterConnectionTypingMacroDelayValue
            // 
            this.numAfterConnectionTypingMacroDelayValue.Location = new System.Drawing.Point(329, 39);
            this.numAfterConnectionTypingMacroDelayValue.Maximum = new decimal(new int[] { 60000, 0, 0, 0 });
            this.numAfterConnectionTypingMacroDelayValue.Minimum = new decimal(new int[] { 300, 0, 0, 0 });
            this.numAfterConnectionTypingMacroDelayValue.Name = "numAfterConnectionTypingMacroDelayValue";
            this.numAfterConnectionTypingMacroDelayValue.Size = new System.Drawing.Size(62, 21);
            this.numAfterConnectionTypingMacroDelayValue.TabIndex = 28;
            this.numAfterConnectionTypingMacroDelayValue.Value = new decimal(new int[] { 300, 0, 0, 0 });
            // 
            // lblDelays
            // 
            this.lblDelays.AutoSize = true;
            this.lblDelays.Location = new System.Drawing.Point(8, 43);
            this.lblDelays.Name = "lblDelays";
            this.lblDelays.Size = new System.Drawing.Size(39, 13);
            this.lblDelays.TabIndex = 27;
            this.lblDelays.Text = "Delays";
            // 
            // numAfterConnectionTypingMacroInitialDelay
            // 
            this.numAfterConnectionTypingMacroInitialDelay.Location = new System.Drawing.Point(171, 39);
            this.numAfterConnectionTypingMacroInitialDelay.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numAfterConnectionTypingMacroInitialDelay.Name = "numAfterConnectionTypingMacroInitialDelay";
            this.numAfterConnectionTypingMacroInitialDelay.Size = new System.Drawing.Size(51, 21);
            this.numAfterConnectionTypingMacroInitialDelay.TabIndex = 26;
            // 
            // lblInitialWait
            // 
            this.lblInitialWait.AutoSize = true;
            this.lblInitialWait.Location = new System.Drawing.Point(96, 43);
            this.lblInitialWait.Name = "lblInitialWait";
            this.lblInitialWait.Size = new System.Drawing.Size(56, 13);
            this.lblInitialWait.TabIndex = 25;
            this.lblInitialWait.Text = "Initial wait";
            // 
            // butHelpTypingMacro
            // 
            this.butHelpTypingMacro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butHelpTypingMacro.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.HelpSmall;
            this.butHelpTypingMacro.Location = new System.Drawing.Point(574, 10);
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
            this.chkExpire.Location = new System.Drawing.Point(12, 76);
            this.chkExpire.Name = "chkExpire";
            this.chkExpire.Size = new System.Drawing.Size(56, 17);
            this.chkExpire.TabIndex = 19;
            this.chkExpire.Text = "Expire";
            this.chkExpire.UseVisualStyleBackColor = true;
            this.chkExpire.CheckedChanged += new System.EventHandler(this.chkExpire_CheckedChanged);
            // 
            // dtExpiration
            // 
            this.dtExpiration.Location = new System.Drawing.Point(99, 74);
            this.dtExpiration.Name = "dtExpiration";
            this.dtExpiration.Size = new System.Drawing.Size(200, 21);
            this.dtExpiration.TabIndex = 18;
            // 
            // txtAfterConnectionTypingMacro
            // 
            this.txtAfterConnectionTypingMacro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAfterConnectionTypingMacro.Location = new System.Drawing.Point(99, 12);
            this.txtAfterConnectionTypingMacro.Name = "txtAfterConnectionTypingMacro";
            this.txtAfterConnectionTypingMacro.Size = new System.Drawing.Size(469, 21);
            this.txtAfterConnectionTypingMacro.TabIndex = 17;
            // 
            // lblTypingMacro
            // 
            this.lblTypingMacro.AutoSize = true;
            this.lblTypingMacro.Location = new System.Drawing.Point(8, 16);
            this.lblTypingMacro.Name = "lblTypingMacro";
            this.lblTypingMacro.Size = new System.Drawing.Size(71, 13);
            this.lblTypingMacro.TabIndex = 16;
            this.lblTypingMacro.Text = "Typing macro";
            // 
            // lblOther
            // 
            this.lblOther.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOther.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblOther.Location = new System.Drawing.Point(3, 191);
            this.lblOther.Name = "lblOther";
            this.lblOther.Size = new System.Drawing.Size(610, 23);
            this.lblOther.TabIndex = 25;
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
            this.freConnectionDescription.Size = new System.Drawing.Size(610, 165);
            this.freConnectionDescription.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(3, 3);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(610, 23);
            this.lblDescription.TabIndex = 23;
            this.lblDescription.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblDescription.Text = "Description";
            // 
            // tpInformation
            // 
            this.tpInformation.Controls.Add(this.freInformation);
            this.tpInformation.Location = new System.Drawing.Point(4, 22);
            this.tpInformation.Name = "tpInformation";
            this.tpInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tpInformation.Size = new System.Drawing.Size(616, 438);
            this.tpInformation.TabIndex = 4;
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
            this.freInformation.Size = new System.Drawing.Size(610, 432);
            this.freInformation.TabIndex = 2;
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
            this.tpAdvanced.Size = new System.Drawing.Size(616, 438);
            this.tpAdvanced.TabIndex = 3;
            this.tpAdvanced.Text = "Advanced";
            // 
            // freConnectionShortcutPanel
            // 
            this.freConnectionShortcutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freConnectionShortcutPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionShortcutPanel.Location = new System.Drawing.Point(3, 213);
            this.freConnectionShortcutPanel.Name = "freConnectionShortcutPanel";
            this.freConnectionShortcutPanel.Size = new System.Drawing.Size(610, 222);
            this.freConnectionShortcutPanel.TabIndex = 25;
            // 
            // lblIDs
            // 
            this.lblIDs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIDs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblIDs.Location = new System.Drawing.Point(3, 190);
            this.lblIDs.Name = "lblIDs";
            this.lblIDs.Size = new System.Drawing.Size(610, 23);
            this.lblIDs.TabIndex = 26;
            this.lblIDs.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblIDs.Text = "IDs";
            // 
            // pnlMiscellaneous
            // 
            this.pnlMiscellaneous.Controls.Add(this.lblDefaultAction);
            this.pnlMiscellaneous.Controls.Add(this.cbDefaultAction);
            this.pnlMiscellaneous.Controls.Add(this.chkShowInTrayicon);
            this.pnlMiscellaneous.Controls.Add(this.chkAllowPasswordVariable);
            this.pnlMiscellaneous.Controls.Add(this.lblEnterpriseOnly2);
            this.pnlMiscellaneous.Controls.Add(this.nuSortPriority);
            this.pnlMiscellaneous.Controls.Add(this.lblSortPriority);
            this.pnlMiscellaneous.Controls.Add(this.lblSortPriorityText);
            this.pnlMiscellaneous.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMiscellaneous.Location = new System.Drawing.Point(3, 26);
            this.pnlMiscellaneous.Name = "pnlMiscellaneous";
            this.pnlMiscellaneous.Size = new System.Drawing.Size(610, 164);
            this.pnlMiscellaneous.TabIndex = 5;
            this.pnlMiscellaneous.Text = "Miscellaneous";
            // 
            // lblDefaultAction
            // 
            this.lblDefaultAction.AutoSize = true;
            this.lblDefaultAction.Location = new System.Drawing.Point(14, 77);
            this.lblDefaultAction.Name = "lblDefaultAction";
            this.lblDefaultAction.Size = new System.Drawing.Size(74, 13);
            this.lblDefaultAction.TabIndex = 14;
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
            this.cbDefaultAction.TabIndex = 13;
            // 
            // chkShowInTrayicon
            // 
            this.chkShowInTrayicon.AutoSize = true;
            this.chkShowInTrayicon.Location = new System.Drawing.Point(119, 110);
            this.chkShowInTrayicon.Name = "chkShowInTrayicon";
            this.chkShowInTrayicon.Size = new System.Drawing.Size(105, 17);
            this.chkShowInTrayicon.TabIndex = 12;
            this.chkShowInTrayicon.Text = "Show in trayicon";
            this.chkShowInTrayicon.UseVisualStyleBackColor = true;
            // 
            // chkAllowPasswordVariable
            // 
            this.chkAllowPasswordVariable.AutoSize = true;
            this.chkAllowPasswordVariable.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAllowPasswordVariable.Location = new System.Drawing.Point(119, 133);
            this.chkAllowPasswordVariable.Name = "chkAllowPasswordVariable";
            this.chkAllowPasswordVariable.Size = new System.Drawing.Size(152, 17);
            this.chkAllowPasswordVariable.TabIndex = 19;
            this.chkAllowPasswordVariable.Text = "Allow password in variable";
            this.chkAllowPasswordVariable.UseVisualStyleBackColor = true;
            // 
            // lblEnterpriseOnly2
            // 
            this.lblEnterpriseOnly2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnterpriseOnly2.AutoSize = true;
            this.lblEnterpriseOnly2.ForeColor = System.Drawing.Color.Red;
            this.lblEnterpriseOnly2.Location = new System.Drawing.Point(369, 66);
            this.lblEnterpriseOnly2.Mode = Daldevel.RemoteDesktopManager.Controls.EnterpriseLabel.EnterpriseLabelMode.Default;
            this.lblEnterpriseOnly2.Name = "lblEnterpriseOnly2";
            this.lblEnterpriseOnly2.Size = new System.Drawing.Size(191, 13);
            this.lblEnterpriseOnly2.TabIndex = 5;
            this.lblEnterpriseOnly2.Text = "Only available in the Enterprise Edition";
            // 
            // nuSortPriority
            // 
            this.nuSortPriority.Location = new System.Drawing.Point(119, 28);
            this.nuSortPriority.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.nuSortPriority.Name = "nuSortPriority";
            this.nuSortPriority.Size = new System.Drawing.Size(64, 21);
            this.nuSortPriority.TabIndex = 1;
            // 
            // lblSortPriority
            // 
            this.lblSortPriority.AutoSize = true;
            this.lblSortPriority.Location = new System.Drawing.Point(14, 31);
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
            this.lblSortPriorityText.Location = new System.Drawing.Point(257, 16);
            this.lblSortPriorityText.Name = "lblSortPriorityText";
            this.lblSortPriorityText.Size = new System.Drawing.Size(343, 47);
            this.lblSortPriorityText.TabIndex = 2;
            this.lblSortPriorityText.TabStop = false;
            this.lblSortPriorityText.Text = "The default sorting priority is 0. Change this value to a greater value to show the session before others in the list / tree view.";
            // 
            // lblMiscellaneous
            // 
            this.lblMiscellaneous.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMiscellaneous.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMiscellaneous.Location = new System.Drawing.Point(3, 3);
            this.lblMiscellaneous.Name = "lblMiscellaneous";
            this.lblMiscellaneous.Size = new System.Drawing.Size(610, 23);
            this.lblMiscellaneous.TabIndex = 23;
            this.lblMiscellaneous.Tag = global::Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.lblMiscellaneous.Text = "Miscellaneous";
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardCredentialsLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(834, 61);
            this.freWizardHeader.SubTitle = "Manage a credentials set";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Credentials";
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(671, 534);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // FrmConnectionCredentials
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(834, 562);
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.butViewSecurity);
            this.Controls.Add(this.butViewVariableList);
            this.Controls.Add(this.pnlTypes);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.tabControl);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(850, 600);
            this.Name = "FrmConnectionCredentials";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmConnectionCredentials_FormClosed);
            this.Load += new System.EventHandler(this.FrmConnection_Load);
            this.pnlCategory.ResumeLayout(false);
            this.pnlTypes.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.pnlOverride.ResumeLayout(false);
            this.pnlOverride.PerformLayout();
            this.tpMore.ResumeLayout(false);
            this.pnlKeywordsTags.ResumeLayout(false);
            this.pnlKeywordsTags.PerformLayout();
            this.pnlOther.ResumeLayout(false);
            this.pnlOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAfterConnectionTypingMacroCommandDelayValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAfterConnectionTypingMacroDelayValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAfterConnectionTypingMacroInitialDelay)).EndInit();
            this.tpInformation.ResumeLayout(false);
            this.tpAdvanced.ResumeLayout(false);
            this.pnlMiscellaneous.ResumeLayout(false);
            this.pnlMiscellaneous.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuSortPriority)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
