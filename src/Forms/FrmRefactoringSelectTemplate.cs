/*
 * Runs a dialog where the user picks one template and chooses which parts of an existing entry to
 * keep and how sub connections are handled. DoInitializeComponent builds the controls and then
 * seeds every checkbox from the stored OptionExtension values. Clicking OK with a template
 * selected writes those values back. The caller sets Templates before showing the form and reads
 * the Keep*, sub connection and template properties afterwards.
 */
#region

using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Properties;
using static Daldevel.RemoteDesktopManager.Managers.OptionManager;

#endregion

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmRefactoringSelectTemplate : FrmBorder
    {
        private System.ComponentModel.IContainer components;
        private HorizontalPanel horizontalPanel1;
        private Button butOk;
        private Button butCancel;
        private CheckBox chkHost;
        private CheckBox chkCredentials;
        private CheckBox chkDescription;
        private CheckBox chkVPN;
        private CheckBox chkInformation;
        private GroupBox gbEntryPartsToKeep;
        private CheckBox chkGroupFolder;
        private GroupBox gbSubConnections;
        private CheckBox chkClearCurrentSubConnections;
        private CheckBox chkAddTemplateSubConnections;
        private Daldevel.RemoteDesktopManager.Frames.FreTemplates freTemplates;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

        public bool AddTemplateSubConnections
        {
            get { return chkAddTemplateSubConnections.Checked; }
        }

        public bool ClearCurrentSubConnections
        {
            get { return chkClearCurrentSubConnections.Checked; }
        }

        public Connection CurrentTemplate
        {
            get { return this.freTemplates.CurrentTemplate; }
        }

        public bool KeepCredentials
        {
            get { return chkCredentials.Checked; }
        }

        public bool KeepDescription
        {
            get { return chkDescription.Checked; }
        }

        public bool KeepGroup
        {
            get { return chkGroupFolder.Checked; }
        }

        public bool KeepHost
        {
            get { return this.chkHost.Checked; }
        }

        public bool KeepInformation
        {
            get { return chkInformation.Checked; }
        }

        public bool KeepVPN
        {
            get { return this.chkVPN.Checked; }
        }

        /// <summary>
        /// Reads ID through CurrentTemplate without a null check, so read it only when a template
        /// is selected.
        /// </summary>
        public string TemplateID
        {
            get { return this.freTemplates.CurrentTemplate.ID.ToString(); }
        }

        public Connection[] Templates
        {
            get { return this.freTemplates.Templates; }
            set { this.freTemplates.Templates = value; }
        }

        /// <summary>
        /// The order matters: InitializeComponent must run before the option values are assigned,
        /// or the designer defaults it sets would replace the saved choices.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            this.freTemplates.MultiSelect = false;

            this.chkAddTemplateSubConnections.Checked = OptionExtension.RefactoringApplyTemplateAddTemplateSubConnections;
            this.chkClearCurrentSubConnections.Checked = OptionExtension.RefactoringApplyTemplateClearSubConnections;
            this.chkCredentials.Checked = OptionExtension.RefactoringApplyTemplateCredentials;
            this.chkDescription.Checked = OptionExtension.RefactoringApplyTemplateDescription;
            this.chkGroupFolder.Checked = OptionExtension.RefactoringApplyTemplateGroupFolder;
            this.chkHost.Checked = OptionExtension.RefactoringApplyTemplateHost;
            this.chkInformation.Checked = OptionExtension.RefactoringApplyTemplateInformation;
            this.chkVPN.Checked = OptionExtension.RefactoringApplyTemplateVPN;
        }

        /// <summary>
        /// When no template is selected, it calls CancelClose and returns without saving any
        /// options. Otherwise it stores each checkbox state so the next dialog opens with the same
        /// choices.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (this.CurrentTemplate == null)
            {
                this.CancelClose();
                return;
            }

            OptionExtension.RefactoringApplyTemplateAddTemplateSubConnections = chkAddTemplateSubConnections.Checked;
            OptionExtension.RefactoringApplyTemplateClearSubConnections = chkClearCurrentSubConnections.Checked;
            OptionExtension.RefactoringApplyTemplateCredentials = chkCredentials.Checked;
            OptionExtension.RefactoringApplyTemplateDescription = chkDescription.Checked;
            OptionExtension.RefactoringApplyTemplateGroupFolder = chkGroupFolder.Checked;
            OptionExtension.RefactoringApplyTemplateHost = chkHost.Checked;
            OptionExtension.RefactoringApplyTemplateInformation = chkInformation.Checked;
            OptionExtension.RefactoringApplyTemplateVPN = chkVPN.Checked;
        }

        /// <summary>
        /// PerformClick goes through butOk_Click, so a double-click gets the same null-template
        /// check and option saving as pressing OK.
        /// </summary>
        private void freTemplates_GridDoubleClick(object sender, EventArgs e)
        {
            this.butOk.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Checked defaults set here are replaced by the stored options in
        /// DoInitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.freTemplates = new Daldevel.RemoteDesktopManager.Frames.FreTemplates();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.chkHost = new System.Windows.Forms.CheckBox();
            this.chkCredentials = new System.Windows.Forms.CheckBox();
            this.chkDescription = new System.Windows.Forms.CheckBox();
            this.chkVPN = new System.Windows.Forms.CheckBox();
            this.chkInformation = new System.Windows.Forms.CheckBox();
            this.gbEntryPartsToKeep = new System.Windows.Forms.GroupBox();
            this.chkGroupFolder = new System.Windows.Forms.CheckBox();
            this.gbSubConnections = new System.Windows.Forms.GroupBox();
            this.chkClearCurrentSubConnections = new System.Windows.Forms.CheckBox();
            this.chkAddTemplateSubConnections = new System.Windows.Forms.CheckBox();
            this.horizontalPanel1.SuspendLayout();
            this.gbEntryPartsToKeep.SuspendLayout();
            this.gbSubConnections.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(421, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 6;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(499, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 7;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // freTemplates
            // 
            this.freTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.freTemplates.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freTemplates.Location = new System.Drawing.Point(6, 178);
            this.freTemplates.MultiSelect = false;
            this.freTemplates.Name = "freTemplates";
            this.freTemplates.ShowToolbar = false;
            this.freTemplates.Size = new System.Drawing.Size(571, 220);
            this.freTemplates.TabIndex = 9;
            this.freTemplates.Templates = null;
            this.freTemplates.GridDoubleClick += new System.EventHandler(this.freTemplates_GridDoubleClick);
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardTemplateLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(584, 61);
            this.freWizardHeader1.SubTitle = "Select a template to apply.";
            this.freWizardHeader1.TabIndex = 11;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Entry conversion with Template";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 404);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(584, 38);
            this.horizontalPanel1.TabIndex = 19;
            // 
            // chkHost
            // 
            this.chkHost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkHost.AutoSize = true;
            this.chkHost.Checked = true;
            this.chkHost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHost.Location = new System.Drawing.Point(31, 26);
            this.chkHost.Name = "chkHost";
            this.chkHost.Size = new System.Drawing.Size(48, 17);
            this.chkHost.TabIndex = 21;
            this.chkHost.Text = "Host";
            this.chkHost.UseVisualStyleBackColor = true;
            // 
            // chkCredentials
            // 
            this.chkCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkCredentials.AutoSize = true;
            this.chkCredentials.Checked = true;
            this.chkCredentials.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCredentials.Location = new System.Drawing.Point(31, 49);
            this.chkCredentials.Name = "chkCredentials";
            this.chkCredentials.Size = new System.Drawing.Size(80, 17);
            this.chkCredentials.TabIndex = 22;
            this.chkCredentials.Text = "Credentials";
            this.chkCredentials.UseVisualStyleBackColor = true;
            // 
            // chkDescription
            // 
            this.chkDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDescription.AutoSize = true;
            this.chkDescription.Checked = true;
            this.chkDescription.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDescription.Location = new System.Drawing.Point(31, 72);
            this.chkDescription.Name = "chkDescription";
            this.chkDescription.Size = new System.Drawing.Size(79, 17);
            this.chkDescription.TabIndex = 23;
            this.chkDescription.Text = "Description";
            this.chkDescription.UseVisualStyleBackColor = true;
            // 
            // chkVPN
            // 
            this.chkVPN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkVPN.AutoSize = true;
            this.chkVPN.Location = new System.Drawing.Point(158, 26);
            this.chkVPN.Name = "chkVPN";
            this.chkVPN.Size = new System.Drawing.Size(45, 17);
            this.chkVPN.TabIndex = 24;
            this.chkVPN.Text = "VPN";
            this.chkVPN.UseVisualStyleBackColor = true;
            // 
            // chkInformation
            // 
            this.chkInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkInformation.Checked = true;
            this.chkInformation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInformation.Location = new System.Drawing.Point(158, 49);
            this.chkInformation.Name = "chkInformation";
            this.chkInformation.Size = new System.Drawing.Size(97, 17);
            this.chkInformation.TabIndex = 25;
            this.chkInformation.Text = "Information";
            this.chkInformation.UseVisualStyleBackColor = true;
            // 
            // gbEntryPartsToKeep
            // 
            this.gbEntryPartsToKeep.Controls.Add(this.chkGroupFolder);
            this.gbEntryPartsToKeep.Controls.Add(this.chkDescription);
            this.gbEntryPartsToKeep.Controls.Add(this.chkInformation);
            this.gbEntryPartsToKeep.Controls.Add(this.chkHost);
            this.gbEntryPartsToKeep.Controls.Add(this.chkVPN);
            this.gbEntryPartsToKeep.Controls.Add(this.chkCredentials);
            this.gbEntryPartsToKeep.Location = new System.Drawing.Point(7, 67);
            this.gbEntryPartsToKeep.Name = "gbEntryPartsToKeep";
            this.gbEntryPartsToKeep.Size = new System.Drawing.Size(280, 105);
            this.gbEntryPartsToKeep.TabIndex = 26;
            this.gbEntryPartsToKeep.TabStop = false;
            this.gbEntryPartsToKeep.Text = "Entry parts to keep";
            // 
            // chkGroupFolder
            // 
            this.chkGroupFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkGroupFolder.AutoSize = true;
            this.chkGroupFolder.Checked = true;
            this.chkGroupFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGroupFolder.Location = new System.Drawing.Point(158, 72);
            this.chkGroupFolder.Name = "chkGroupFolder";
            this.chkGroupFolder.Size = new System.Drawing.Size(89, 17);
            this.chkGroupFolder.TabIndex = 26;
            this.chkGroupFolder.Text = "Group/Folder";
            this.chkGroupFolder.UseVisualStyleBackColor = true;
            // 
            // gbSubConnections
            // 
            this.gbSubConnections.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSubConnections.Controls.Add(this.chkClearCurrentSubConnections);
            this.gbSubConnections.Controls.Add(this.chkAddTemplateSubConnections);
            this.gbSubConnections.Location = new System.Drawing.Point(296, 67);
            this.gbSubConnections.Name = "gbSubConnections";
            this.gbSubConnections.Size = new System.Drawing.Size(280, 105);
            this.gbSubConnections.TabIndex = 27;
            this.gbSubConnections.TabStop = false;
            this.gbSubConnections.Text = "Sub connections";
            // 
            // chkClearCurrentSubConnections
            // 
            this.chkClearCurrentSubConnections.AutoSize = true;
            this.chkClearCurrentSubConnections.Location = new System.Drawing.Point(36, 49);
            this.chkClearCurrentSubConnections.Name = "chkClearCurrentSubConnections";
            this.chkClearCurrentSubConnections.Size = new System.Drawing.Size(169, 17);
            this.chkClearCurrentSubConnections.TabIndex = 3;
            this.chkClearCurrentSubConnections.Text = "Clear current sub connections";
            this.chkClearCurrentSubConnections.UseVisualStyleBackColor = true;
            // 
            // chkAddTemplateSubConnections
            // 
            this.chkAddTemplateSubConnections.AutoSize = true;
            this.chkAddTemplateSubConnections.Location = new System.Drawing.Point(36, 26);
            this.chkAddTemplateSubConnections.Name = "chkAddTemplateSubConnections";
            this.chkAddTemplateSubConnections.Size = new System.Drawing.Size(170, 17);
            this.chkAddTemplateSubConnections.TabIndex = 2;
            this.chkAddTemplateSubConnections.Text = "Add template sub connections";
            this.chkAddTemplateSubConnections.UseVisualStyleBackColor = true;
            // 
            // FrmRefactoringSelectTemplate
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(584, 442);
            this.Controls.Add(this.gbSubConnections);
            this.Controls.Add(this.gbEntryPartsToKeep);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.freTemplates);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(600, 425);
            this.Name = "FrmRefactoringSelectTemplate";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel1.ResumeLayout(false);
            this.gbEntryPartsToKeep.ResumeLayout(false);
            this.gbEntryPartsToKeep.PerformLayout();
            this.gbSubConnections.ResumeLayout(false);
            this.gbSubConnections.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
