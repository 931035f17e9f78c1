/*
 * Shows a dialog where the user either picks a configuration file from disk or edits configuration
 * XML text. The caller reads the Configuration, ConfigurationFile and ConfigureByFile properties
 * after the dialog closes with OK or Cancel. The two radio buttons share one CheckedChanged
 * handler, which enables only the inputs of the selected option.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmAzureConfigureDeployment : FrmBorder
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel pnlContainer;       
        private System.Windows.Forms.TextBox txtConfigurationFile;
        private System.Windows.Forms.TextBox txtConfigurationXml;
        private System.Windows.Forms.RadioButton rbEditCurrentConfiguration;
        private System.Windows.Forms.RadioButton rbUploadANewConfigurationFile;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private Button butBrowse;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public string Configuration
        {
            get { return this.txtConfigurationXml.Text; }
            set { this.txtConfigurationXml.Text = value; }
        }

        public string ConfigurationFile
        {
            get { return this.txtConfigurationFile.Text; }
            set { this.txtConfigurationFile.Text = value; }
        }

        /// <summary>
        /// True when the file option is selected, so the caller should read ConfigurationFile;
        /// false means the XML text in Configuration applies.
        /// </summary>
        public bool ConfigureByFile
        {
            get { return this.rbUploadANewConfigurationFile.Checked; }
        }
        
        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        /// <summary>
        /// InitializeComponent must run first because SetControlStates reads controls it creates.
        /// The explicit call is needed because the upload option is checked before its
        /// CheckedChanged handler is attached, so that handler never fires for the initial state.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
            this.SetControlStates();
        }

        private void SetControlStates()
        {
            this.txtConfigurationFile.Enabled = this.rbUploadANewConfigurationFile.Checked;
            this.butBrowse.Enabled = this.rbUploadANewConfigurationFile.Checked;
            this.txtConfigurationXml.Enabled = this.rbEditCurrentConfiguration.Checked;
        }

        /// <summary>
        /// Event-signature overload, so both radio buttons' CheckedChanged events can route to the
        /// same state update.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        /// <summary>
        /// If the dialog is cancelled or throws, the path text stays unchanged, because any
        /// exception is swallowed.
        /// </summary>
        private void butBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fd = new OpenFileDialog();

                fd.Filter = "Windows Azure Configuration Files (*.cscfg)|*.cscfg";

                if (fd.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                this.txtConfigurationFile.Text = fd.FileName;
            }
            catch
            {                
            }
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
        /// AcceptButton and CancelButton map Enter and Escape to the OK and Cancel buttons, whose
        /// DialogResult values close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.pnlContainer = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.butBrowse = new System.Windows.Forms.Button();
            this.rbEditCurrentConfiguration = new System.Windows.Forms.RadioButton();
            this.rbUploadANewConfigurationFile = new System.Windows.Forms.RadioButton();
            this.txtConfigurationXml = new System.Windows.Forms.TextBox();
            this.txtConfigurationFile = new System.Windows.Forms.TextBox();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pnlContainer.SuspendLayout();
            horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // butCancel
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(400, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // butOk
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(311, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(83, 26);
            this.butOk.TabIndex = 0;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // pnlContainer
            this.pnlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContainer.Controls.Add(this.butBrowse);
            this.pnlContainer.Controls.Add(this.rbEditCurrentConfiguration);
            this.pnlContainer.Controls.Add(this.rbUploadANewConfigurationFile);
            this.pnlContainer.Controls.Add(this.txtConfigurationXml);
            this.pnlContainer.Controls.Add(this.txtConfigurationFile);
            this.pnlContainer.Location = new System.Drawing.Point(4, 64);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(479, 210);
            this.pnlContainer.TabIndex = 1;
            // butBrowse
            this.butBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butBrowse.Location = new System.Drawing.Point(443, 37);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(28, 22);
            this.butBrowse.TabIndex = 1;
            this.butBrowse.Text = "...";
            this.butBrowse.UseVisualStyleBackColor = true;
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // rbEditCurrentConfiguration
            this.rbEditCurrentConfiguration.AutoSize = true;
            this.rbEditCurrentConfiguration.Location = new System.Drawing.Point(11, 75);
            this.rbEditCurrentConfiguration.Name = "rbEditCurrentConfiguration";
            this.rbEditCurrentConfiguration.Size = new System.Drawing.Size(147, 17);
            this.rbEditCurrentConfiguration.TabIndex = 4;
            this.rbEditCurrentConfiguration.Text = "Edit current configuration";
            this.rbEditCurrentConfiguration.UseVisualStyleBackColor = true;
            this.rbEditCurrentConfiguration.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // rbUploadANewConfigurationFile
            this.rbUploadANewConfigurationFile.AutoSize = true;
            this.rbUploadANewConfigurationFile.Checked = true;
            this.rbUploadANewConfigurationFile.Location = new System.Drawing.Point(11, 9);
            this.rbUploadANewConfigurationFile.Name = "rbUploadANewConfigurationFile";
            this.rbUploadANewConfigurationFile.Size = new System.Drawing.Size(173, 17);
            this.rbUploadANewConfigurationFile.TabIndex = 3;
            this.rbUploadANewConfigurationFile.TabStop = true;
            this.rbUploadANewConfigurationFile.Text = "Upload a new configuration file";
            this.rbUploadANewConfigurationFile.UseVisualStyleBackColor = true;
            this.rbUploadANewConfigurationFile.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // txtConfigurationXml
            this.txtConfigurationXml.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfigurationXml.Location = new System.Drawing.Point(29, 98);
            this.txtConfigurationXml.Multiline = true;
            this.txtConfigurationXml.Name = "txtConfigurationXml";
            this.txtConfigurationXml.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtConfigurationXml.Size = new System.Drawing.Size(442, 98);
            this.txtConfigurationXml.TabIndex = 2;
            this.txtConfigurationXml.WordWrap = false;
            // txtConfigurationFile
            this.txtConfigurationFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfigurationFile.Location = new System.Drawing.Point(29, 37);
            this.txtConfigurationFile.Name = "txtConfigurationFile";
            this.txtConfigurationFile.Size = new System.Drawing.Size(408, 21);
            this.txtConfigurationFile.TabIndex = 0;
            // freWizardHeader
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.AzureDeploymentConfigureLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(487, 61);
            this.freWizardHeader.SubTitle = "Please choose a configuration option";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Configure Deployment";
            // horizontalPanel1
            horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            horizontalPanel1.Controls.Add(this.butCancel);
            horizontalPanel1.Controls.Add(this.butOk);
            horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            horizontalPanel1.Location = new System.Drawing.Point(0, 281);
            horizontalPanel1.Name = "horizontalPanel1";
            horizontalPanel1.Size = new System.Drawing.Size(487, 38);
            horizontalPanel1.TabIndex = 2;
            // FrmAzureConfigureDeployment
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(487, 319);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAzureConfigureDeployment";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
