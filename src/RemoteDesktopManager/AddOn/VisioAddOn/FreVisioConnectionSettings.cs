/*
 * Editor panel for a Visio add-on session whose only setting is a file path, moved between a text
 * box and the XML form of VisioConfiguration. The host calls LoadInControls first, which records
 * the edit mode and whether the loaded configuration had no file name. CanSaveFromControls uses
 * both to validate the path, and SaveFromControls writes the box back to XML. A browse button
 * fills the box from a file dialog.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

namespace RemoteDesktopManager.AddOn.VisioAddOn
{
    public class FreVisioConnectionSettings : UserControl, ISessionEditorUserControl
    {
        /// <summary>
        /// Set by LoadInControls when the loaded path is null or empty; only then must the file
        /// exist before saving.
        /// </summary>
        private bool isNew;
        private SessionAddOnEditMode mode;
        private IContainer components;
        private TabControl tabControl;
        private TabPage tpGeneral;
        private GroupBox groupBoxA;
        private Label lblFileName;
        private PictureBox pictureBoxA;
        private TextBox txtVisioFilename;
        private OpenFileDialog openFileDialog;
        private Button butOpen;

        public FreVisioConnectionSettings()
        {
            InitializeComponent();
            pictureBoxA.Image = Daldevel.RemoteDesktopManager.Properties.Resources.DocumentVisioLarge;
            // Runs after InitializeComponent, so this resource filter replaces the filter set in
            // the designer code.
            openFileDialog.Filter = Daldevel.RemoteDesktopManager.Properties.BusinessResources.ExtensionFilterVisio;
        }

        public string DefaultName
        {
            get
            {
                // Returns the file name with its extension, e.g. "C:\Docs\plan.vsd" gives
                // "plan.vsd"; an empty box gives an empty string.
                return Path.GetFileName(txtVisioFilename.Text);
            }
        }

        #region ISessionEditorUserControl Members

        public bool CanSaveFromControls()
        {
            if (mode == SessionAddOnEditMode.EditingSessionAddOn)
            {
                // A new entry needs an existing file, while an existing entry needs only a
                // non-empty path, so a stored path to a deleted file still passes; in any other
                // mode validation always passes.
                if (string.IsNullOrEmpty(txtVisioFilename.Text) || (isNew && !File.Exists(txtVisioFilename.Text)))
                {
                    AddOnServices.ShowValidationMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.TheFilenameIsRequired);
                    return false;
                }
            }

            return true;
        }

        public void LoadInControls(string xml, SessionAddOnEditMode sessionAddOnEditMode)
        {
            mode = sessionAddOnEditMode;

            VisioConfiguration visioConfiguration = VisioConfiguration.FromXml(xml);

            isNew = string.IsNullOrEmpty(visioConfiguration.VisioFilename);
            txtVisioFilename.Text = visioConfiguration.VisioFilename;
        }

        public void NotifyEmbeddedModeChanged(bool embeddedMode)
        {
        }

        public void NotifyNameChanged(string name)
        {
            // The session name is copied in only while the box is empty, so a path the user typed
            // is never overwritten.
            if (string.IsNullOrEmpty(txtVisioFilename.Text))
            {
                txtVisioFilename.Text = name;
            }
        }

        public string SaveFromControls()
        {
            VisioConfiguration visioConfiguration = new VisioConfiguration();
            visioConfiguration.VisioFilename = txtVisioFilename.Text;

            return visioConfiguration.ToXml();
        }

        public void SetControlStates()
        {
        }

        #endregion

        private void butFileName_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtVisioFilename.Text))
            {
                // Starts browsing in the current path's folder; for a bare file name
                // GetDirectoryName returns an empty string and the dialog uses its default folder.
                openFileDialog.InitialDirectory = Path.GetDirectoryName(txtVisioFilename.Text);
            }
            else
            {
                // Personal is the user's documents folder.
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            DialogResult res = openFileDialog.ShowDialog();

            if (res == DialogResult.OK)
            {
                txtVisioFilename.Text = openFileDialog.FileName;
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
        /// Builds a docked tab control with one General page holding a group box with the icon,
        /// label, path box and browse button, and wires the button's Click to butFileName_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.groupBoxA = new System.Windows.Forms.GroupBox();
            this.butOpen = new System.Windows.Forms.Button();
            this.lblFileName = new System.Windows.Forms.Label();
            this.pictureBoxA = new System.Windows.Forms.PictureBox();
            this.txtVisioFilename = new System.Windows.Forms.TextBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.groupBoxA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(493, 335);
            this.tabControl.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.groupBoxA);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(485, 309);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBoxA
            // 
            this.groupBoxA.Controls.Add(this.butOpen);
            this.groupBoxA.Controls.Add(this.lblFileName);
            this.groupBoxA.Controls.Add(this.pictureBoxA);
            this.groupBoxA.Controls.Add(this.txtVisioFilename);
            this.groupBoxA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxA.Location = new System.Drawing.Point(3, 3);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new System.Drawing.Size(479, 303);
            this.groupBoxA.TabIndex = 0;
            this.groupBoxA.TabStop = false;
            // 
            // butOpen
            // 
            this.butOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butOpen.Location = new System.Drawing.Point(435, 47);
            this.butOpen.Name = "butOpen";
            this.butOpen.Size = new System.Drawing.Size(33, 23);
            this.butOpen.TabIndex = 16;
            this.butOpen.Text = "...";
            this.butOpen.UseVisualStyleBackColor = true;
            this.butOpen.Click += new System.EventHandler(this.butFileName_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(61, 52);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(52, 13);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "File name";
            // 
            // pictureBoxA
            // 
            this.pictureBoxA.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxA.Location = new System.Drawing.Point(17, 20);
            this.pictureBoxA.Name = "pictureBoxA";
            this.pictureBoxA.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxA.TabIndex = 14;
            this.pictureBoxA.TabStop = false;
            // 
            // txtVisioFilename
            // 
            this.txtVisioFilename.AcceptsReturn = true;
            this.txtVisioFilename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVisioFilename.Location = new System.Drawing.Point(147, 49);
            this.txtVisioFilename.Name = "txtVisioFilename";
            this.txtVisioFilename.Size = new System.Drawing.Size(282, 20);
            this.txtVisioFilename.TabIndex = 1;
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "Visio";
            this.openFileDialog.Filter = "Visio File|*.vsd; .vsd, .vss, .vst, .vdx, .vsx, or .vtx ";
            // 
            // FreVisioConnectionSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl);
            this.Name = "FreVisioConnectionSettings";
            this.Size = new System.Drawing.Size(493, 335);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.groupBoxA.ResumeLayout(false);
            this.groupBoxA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxA)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
