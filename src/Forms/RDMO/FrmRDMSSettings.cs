/*
 * Shows the settings pages of an existing server instance in one panel, switched by the buttons on
 * the left, and writes them back on Save. LoadDataFromControl fills every page from the instance.
 * butSave_Click first copies every page back into that same instance, then validates the pages in
 * array order. When all pass, it has RDMSManager write the app settings, connection string, email
 * configuration and session state. Both methods share the instance field, so LoadDataFromControl
 * has to run before Save is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
    public class FrmRDMSSettings : FrmBase
    {
        /// <summary>
        /// Set only by LoadDataFromControl; every page reads from it and writes into it, and it is
        /// the object RDMSManager saves.
        /// </summary>
        private RDMSServerInstance instance;

        protected override string PlacementID => DefaultPlacementID;

        public void LoadDataFromControl(RDMSServerInstance serverInstance)
        {
            instance = serverInstance;

            foreach (var wizard in listWizard)
            {
                wizard.LoadDataInControls(instance);
                wizard.SetControlStates();
            }
        }

        /// <summary>
        /// Every page is put in edit mode and the general settings page is shown first; listWizard
        /// is filled only here, so LoadDataFromControl and butSave_Click rely on this having run.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            listWizard = new FreRDMSDeployWizard[]
                             {
                                 freRDMSDatabaseWizard,
                                 freRDMSGeneralSettingsWizard,
                                 freRDMSSMTPSettingsWizard,
                                 freRDMSSessionStateSettingsWizard,
                                 freRDMSIISWizard
                             };

            listWizard.ForEach(f => f.EditMode = true);

            SetPanel(freRDMSGeneralSettingsWizard);
        }

        /// <summary>
        /// Nothing here hides a page: the chosen one is docked to fill the panel and brought to the
        /// top of the z-order, covering the others.
        /// </summary>
        private void SetPanel(FreRDMSDeployWizard item)
        {
            item.Visible = true;
            item.Dock = DockStyle.Fill;
            item.BringToFront();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private FolderBrowserDialog folderBrowserDialog;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private Controls.HorizontalPanel horizontalPanel1;
        private Button butCancel;
        private Button butSave;
        private Controls.PanelBorder pnlTypes;
        private Button butSessionState;
        private Button butEmail;
        private Button butDatabase;
        private Button butSettings;
        private TabControl tcTypes;
        private Panel panel;
        private Button butIIS;
        private FreRDMSDatabaseWizard freRDMSDatabaseWizard;
        private FreRDMSGeneralSettingsWizard freRDMSGeneralSettingsWizard;
        private FreRDMSIISWizard freRDMSIISWizard;
        private FreRDMSSessionStateSettingsWizard freRDMSSessionStateSettingsWizard;
        private FreRDMSSMTPSettingsWizard freRDMSSMTPSettingsWizard;
        private FreWizardHeader freWizardHeader;
        /// <summary>
        /// The order sets which invalid page butSave_Click shows first: database, general, email,
        /// session state, then IIS.
        /// </summary>
        private FreRDMSDeployWizard[] listWizard;

        private void butDatabase_Click(object sender, EventArgs e)
        {
            SetPanel(freRDMSDatabaseWizard);
        }

        private void butEmail_Click(object sender, EventArgs e)
        {
            SetPanel(freRDMSSMTPSettingsWizard);
        }

        private void butIIS_Click(object sender, EventArgs e)
        {
            SetPanel(freRDMSIISWizard);
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            // All pages are saved into the instance before any is validated, so the instance
            // already holds the edited values even when validation then fails.
            foreach (var freRDMSDeployWizard in listWizard)
            {
                freRDMSDeployWizard.SaveDataFromControls(instance);
            }

            foreach (var freRDMSDeployWizard in listWizard)
            {
                if (!freRDMSDeployWizard.ValidateData())
                {
                    // The first page that fails is brought forward and the later pages are not
                    // checked; butSave has DialogResult OK, so CancelClose is called before
                    // returning.
                    SetPanel(freRDMSDeployWizard);
                    CancelClose();

                    return;
                }
            }

            RDMSManager.SaveAppSettings(instance);
            RDMSManager.SaveConnectionString(instance);
            RDMSManager.SaveEmailConfiguration(instance);
            RDMSManager.SaveSessionState(instance);
        }

        private void butSessionState_Click(object sender, EventArgs e)
        {
            SetPanel(freRDMSSessionStateSettingsWizard);
        }

        private void butSettings_Click(object sender, EventArgs e)
        {
            SetPanel(freRDMSGeneralSettingsWizard);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            folderBrowserDialog = new FolderBrowserDialog();
            openFileDialog = new OpenFileDialog();
            saveFileDialog = new SaveFileDialog();
            freWizardHeader = new FreWizardHeader();
            horizontalPanel1 = new Controls.HorizontalPanel();
            butCancel = new Button();
            butSave = new Button();
            pnlTypes = new Controls.PanelBorder();
            butSessionState = new Button();
            butEmail = new Button();
            butDatabase = new Button();
            butSettings = new Button();
            tcTypes = new TabControl();
            freRDMSDatabaseWizard = new FreRDMSDatabaseWizard();
            freRDMSSMTPSettingsWizard = new FreRDMSSMTPSettingsWizard();
            freRDMSSessionStateSettingsWizard = new FreRDMSSessionStateSettingsWizard();
            freRDMSGeneralSettingsWizard = new FreRDMSGeneralSettingsWizard();
            panel = new Panel();
            freRDMSIISWizard = new FreRDMSIISWizard();
            butIIS = new Button();
            horizontalPanel1.SuspendLayout();
            pnlTypes.SuspendLayout();
            panel.SuspendLayout();
            SuspendLayout();
            // 
            // openFileDialog
            // 
            openFileDialog.FileName = "RdmoInstall.zip";
            openFileDialog.Filter = "RDMO Installation File|*.zip";
            // 
            // saveFileDialog
            // 
            saveFileDialog.FileName = "RdmoInstall.zip";
            saveFileDialog.Filter = "RDMO Installation File|*.zip";
            // 
            // freWizardHeader
            // 
            freWizardHeader.BackColor = SystemColors.ControlLightLight;
            freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            freWizardHeader.Dock = DockStyle.Top;
            freWizardHeader.Image = Properties.Resources.DashboardRDMSLarge;
            freWizardHeader.Location = new System.Drawing.Point(0, 0);
            freWizardHeader.Name = "freWizardHeader";
            freWizardHeader.Size = new System.Drawing.Size(684, 61);
            freWizardHeader.SubTitle = "Manage and configure your server";
            freWizardHeader.TabIndex = 16;
            freWizardHeader.TabStop = false;
            freWizardHeader.Title = "Remote Desktop Manager Settings";
            // 
            // horizontalPanel1
            // 
            horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            horizontalPanel1.Controls.Add(butCancel);
            horizontalPanel1.Controls.Add(butSave);
            horizontalPanel1.Dock = DockStyle.Bottom;
            horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            horizontalPanel1.Location = new System.Drawing.Point(0, 424);
            horizontalPanel1.Name = "horizontalPanel1";
            horizontalPanel1.Size = new System.Drawing.Size(684, 38);
            horizontalPanel1.TabIndex = 17;
            // 
            // butCancel
            // 
            butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new System.Drawing.Point(593, 7);
            butCancel.Name = "butCancel";
            butCancel.Size = new System.Drawing.Size(83, 26);
            butCancel.TabIndex = 3;
            butCancel.Text = "Cancel";
            butCancel.UseVisualStyleBackColor = true;
            // 
            // butSave
            // 
            butSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butSave.DialogResult = DialogResult.OK;
            butSave.Location = new System.Drawing.Point(504, 7);
            butSave.Name = "butSave";
            butSave.Size = new System.Drawing.Size(83, 26);
            butSave.TabIndex = 2;
            butSave.Text = "Save";
            butSave.UseVisualStyleBackColor = true;
            butSave.Click += butSave_Click;
            // 
            // pnlTypes
            // 
            pnlTypes.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left))));
            pnlTypes.Controls.Add(butIIS);
            pnlTypes.Controls.Add(butSessionState);
            pnlTypes.Controls.Add(butEmail);
            pnlTypes.Controls.Add(butDatabase);
            pnlTypes.Controls.Add(butSettings);
            pnlTypes.Location = new System.Drawing.Point(5, 67);
            pnlTypes.Name = "pnlTypes";
            pnlTypes.Padding = new Padding(2);
            pnlTypes.Size = new System.Drawing.Size(139, 351);
            pnlTypes.TabIndex = 22;
            // 
            // butSessionState
            // 
            butSessionState.Dock = DockStyle.Top;
            butSessionState.Location = new System.Drawing.Point(2, 86);
            butSessionState.Name = "butSessionState";
            butSessionState.Size = new System.Drawing.Size(135, 28);
            butSessionState.TabIndex = 4;
            butSessionState.Text = "Session State";
            butSessionState.UseVisualStyleBackColor = true;
            butSessionState.Click += butSessionState_Click;
            // 
            // butEmail
            // 
            butEmail.Dock = DockStyle.Top;
            butEmail.Location = new System.Drawing.Point(2, 58);
            butEmail.Name = "butEmail";
            butEmail.Size = new System.Drawing.Size(135, 28);
            butEmail.TabIndex = 3;
            butEmail.Text = "Email";
            butEmail.UseVisualStyleBackColor = true;
            butEmail.Click += butEmail_Click;
            // 
            // butDatabase
            // 
            butDatabase.Dock = DockStyle.Top;
            butDatabase.Location = new System.Drawing.Point(2, 30);
            butDatabase.Name = "butDatabase";
            butDatabase.Size = new System.Drawing.Size(135, 28);
            butDatabase.TabIndex = 2;
            butDatabase.Text = "Database";
            butDatabase.UseVisualStyleBackColor = true;
            butDatabase.Click += butDatabase_Click;
            // 
            // butSettings
            // 
            butSettings.Dock = DockStyle.Top;
            butSettings.Location = new System.Drawing.Point(2, 2);
            butSettings.Name = "butSettings";
            butSettings.Size = new System.Drawing.Size(135, 28);
            butSettings.TabIndex = 1;
            butSettings.Text = "Settings";
            butSettings.UseVisualStyleBackColor = true;
            butSettings.Click += butSettings_Click;
            // 
            // tcTypes
            // 
            tcTypes.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left))));
            tcTypes.Location = new System.Drawing.Point(1, 61);
            tcTypes.Name = "tcTypes";
            tcTypes.SelectedIndex = 0;
            tcTypes.Size = new System.Drawing.Size(148, 362);
            tcTypes.TabIndex = 21;
            // 
            // freRDMSDatabaseWizard
            // 
            freRDMSDatabaseWizard.Location = new System.Drawing.Point(21, 0);
            freRDMSDatabaseWizard.Name = "freRDMSDatabaseWizard";
            freRDMSDatabaseWizard.Size = new System.Drawing.Size(503, 281);
            freRDMSDatabaseWizard.TabIndex = 23;
            // 
            // freRDMSSMTPSettingsWizard
            // 
            freRDMSSMTPSettingsWizard.Location = new System.Drawing.Point(4, 19);
            freRDMSSMTPSettingsWizard.Name = "freRDMSSMTPSettingsWizard";
            freRDMSSMTPSettingsWizard.Size = new System.Drawing.Size(443, 305);
            freRDMSSMTPSettingsWizard.TabIndex = 25;
            // 
            // freRDMSSessionStateSettingsWizard
            // 
            freRDMSSessionStateSettingsWizard.Location = new System.Drawing.Point(4, 19);
            freRDMSSessionStateSettingsWizard.Name = "freRDMSSessionStateSettingsWizard";
            freRDMSSessionStateSettingsWizard.Size = new System.Drawing.Size(443, 305);
            freRDMSSessionStateSettingsWizard.TabIndex = 25;
            // 
            // freRDMSGeneralSettingsWizard
            // 
            freRDMSGeneralSettingsWizard.Location = new System.Drawing.Point(481, 74);
            freRDMSGeneralSettingsWizard.Name = "freRDMSGeneralSettingsWizard";
            freRDMSGeneralSettingsWizard.Size = new System.Drawing.Size(539, 335);
            freRDMSGeneralSettingsWizard.TabIndex = 26;
            // 
            // panel
            // 
            panel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            panel.Controls.Add(freRDMSIISWizard);
            panel.Controls.Add(freRDMSSMTPSettingsWizard);
            panel.Controls.Add(freRDMSSessionStateSettingsWizard);
            panel.Controls.Add(freRDMSDatabaseWizard);
            panel.Controls.Add(freRDMSGeneralSettingsWizard);
            panel.Location = new System.Drawing.Point(151, 66);
            panel.Name = "panel";
            panel.Size = new System.Drawing.Size(530, 353);
            panel.TabIndex = 27;
            // 
            // freRDMSIISWizard
            // 
            freRDMSIISWizard.Location = new System.Drawing.Point(88, 1);
            freRDMSIISWizard.Name = "freRDMSIISWizard";
            freRDMSIISWizard.Size = new System.Drawing.Size(483, 328);
            freRDMSIISWizard.TabIndex = 27;
            // 
            // butIIS
            // 
            butIIS.Dock = DockStyle.Top;
            butIIS.Location = new System.Drawing.Point(2, 114);
            butIIS.Name = "butIIS";
            butIIS.Size = new System.Drawing.Size(135, 28);
            butIIS.TabIndex = 5;
            butIIS.Text = "IIS";
            butIIS.UseVisualStyleBackColor = true;
            butIIS.Click += butIIS_Click;
            // 
            // FrmRDMSSettings
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(684, 462);
            Controls.Add(pnlTypes);
            Controls.Add(tcTypes);
            Controls.Add(horizontalPanel1);
            Controls.Add(freWizardHeader);
            Controls.Add(panel);
            MinimumSize = new System.Drawing.Size(700, 500);
            Name = "FrmRDMSSettings";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "RDMO Installation Manager";
            horizontalPanel1.ResumeLayout(false);
            pnlTypes.ResumeLayout(false);
            panel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
