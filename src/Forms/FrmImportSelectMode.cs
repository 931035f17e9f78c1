/*
 * Runs the dialog where the user builds a list of files to import and chooses whether entries go
 * into the main window's current group or into the root. The fileNames array holds the state. The
 * file picker, drag-and-drop and the Delete key each rebuild it, then call SetControlStates to
 * refill the list box and refresh the options and the OK button. When the form is shown, a timer
 * opens the file picker once automatically. FileNames and CurrentGroup expose the result.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmImportSelectMode : FrmBorder
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button butCancel;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.ListBox lbImportFiles;
        private System.Windows.Forms.Button butSelectFiles;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel gbFilesToImport;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel gbOptions;
        private System.Windows.Forms.RadioButton rbInsertInCurrentGroup;
        private System.Windows.Forms.RadioButton rbInsertAtRoot;
        private System.Windows.Forms.Label lblCurrentGroup;
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// Null means import at the root. The main window's current group is returned only while
        /// the current-group option is checked, and SetControlStates unchecks that option when the
        /// group is empty.
        /// </summary>
        public string CurrentGroup
        {
            get
            {
                if (rbInsertInCurrentGroup.Checked)
                {
                    return UIManager.FrmMain.CurrentGroup;
                }
                return null;
            }
        }

        /// <summary>
        /// Files picked so far, in the order they were added. It starts as an empty array rather
        /// than null, so the List copies made in the handlers can take it directly. Duplicates are
        /// kept.
        /// </summary>
        string[] fileNames = new string[0];
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public string[] FileNames
        {
            get { return this.fileNames; }
        }

        /// <summary>
        /// When non-empty, this replaces the application descriptor's filter in the file picker
        /// only; drag-and-drop checks the descriptor's filter.
        /// </summary>
        public string ImportFilter
        {
            get;
            set;
        }

        protected override string PlacementID
        {
            get
            {
                return DefaultPlacementID;
            }
        }

        public FrmImportSelectMode()
        {
            
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

        }

        /// <summary>
        /// Fills the controls from the current state, then starts the 500 ms timer whose first tick
        /// opens the file picker.
        /// </summary>
        private void FrmImportSelectMode_Shown(object sender, EventArgs e)
        {
            SetControlStates();
            this.timer.Enabled = true;
        }

        private void SetControlStates()
        {
            // The list is cleared and refilled from fileNames every time, so the array and the
            // list box stay in step.
            lbImportFiles.Items.Clear();

            if (!ArrayUtils.IsNullOrEmpty((object[])fileNames))
            {
                lbImportFiles.Items.AddRange(fileNames);
            }

            lblCurrentGroup.Text = UIManager.FrmMain.CurrentGroup;
            // With no current group, the current-group option is disabled and root is forced, so
            // CurrentGroup then returns null.
            rbInsertInCurrentGroup.Enabled = !String.IsNullOrEmpty(UIManager.FrmMain.CurrentGroup);
            if (!rbInsertInCurrentGroup.Enabled)
            {
                rbInsertAtRoot.Checked = true;
            }

            // OK stays disabled until at least one file is listed.
            butOk.Enabled = !ArrayUtils.IsNullOrEmpty((object[])fileNames);
        }

        private void butSelectFiles_Click(object sender, EventArgs e)
        {
            // Stopping the timer first makes the automatic open happen only once; a manual click
            // before the first tick also cancels it.
            this.timer.Enabled = false;

            var filter = ApplicationManager.Descriptor.ImportFilter;
            if (!String.IsNullOrEmpty(ImportFilter))
            {
                filter = ImportFilter;
            }

            string[] filesToAdd = GuiHelper.OpenFiles(filter, true);
            // A cancelled or empty selection leaves the existing list untouched.
            if (ArrayUtils.IsNullOrEmpty((object[])filesToAdd))
            {
                return;
            }

            // New files are appended to the existing ones, so the same path picked twice appears
            // twice.
            List<string> fileList = new List<string>(fileNames);

            fileList.AddRange(filesToAdd);

            fileNames = fileList.ToArray();

            SetControlStates();
        }

        #region Misc
        private void lbImportFiles_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Check if the Dataformat of the data can be accepted 
            // (we only accept file drops from Explorer, etc.)
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                var fileList = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (fileList == null)
                {
                    return;
                }

                List<string> fileToAdd = new List<string>(fileNames);
                foreach (var fileName in fileList)
                {
                    var ext = System.IO.Path.GetExtension(fileName);

                    // Extensions are compared case-insensitively by looking for "*" plus the
                    // extension inside the filter text. For example, "hosts.CSV" gives "*.CSV",
                    // which is accepted if the upper-cased filter contains it. Files without an
                    // extension are skipped.
                    if (!string.IsNullOrEmpty(ext) && ApplicationManager.Descriptor.ImportFilter.ToUpper().Contains("*" + ext.ToUpper()))
                    {
                        fileToAdd.Add(fileName);
                    }
                }
                fileNames = fileToAdd.ToArray();
            }

            // This also runs when the drop held no file list, which only redraws the same state.
            SetControlStates();
        }

        private void lbImportFiles_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Every drag is shown as accepted here; data of the wrong format and unsupported
            // extensions are filtered out on drop.
            e.Effect = DragDropEffects.Move;
        }

        private void lbImportFiles_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Delete removes every entry of fileNames that equals a selected item, so all copies
            // of a duplicated path go together. The list is then rebuilt.
            if (e.KeyCode == Keys.Delete && lbImportFiles.SelectedItems.Count > 0)
            {
                List<string> fileToKeep = new List<string>();
                foreach (var file in fileNames)
                {
                    bool found = false;
                    foreach (var item in lbImportFiles.SelectedItems)
                    {
                        if (file.Equals(item))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        fileToKeep.Add(file);
                    }
                }
                fileNames = fileToKeep.ToArray();
                SetControlStates();
            }
        }
        #endregion

        private void timer_Tick(object sender, EventArgs e)
        {
            // PerformClick runs butSelectFiles_Click, which disables this timer, so the timer
            // fires only once per showing.
            this.butSelectFiles.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.gbFilesToImport = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.lbImportFiles = new System.Windows.Forms.ListBox();
            this.butSelectFiles = new System.Windows.Forms.Button();
            this.gbOptions = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.rbInsertInCurrentGroup = new System.Windows.Forms.RadioButton();
            this.rbInsertAtRoot = new System.Windows.Forms.RadioButton();
            this.lblCurrentGroup = new System.Windows.Forms.Label();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butOk = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer();
            this.gbFilesToImport.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(536, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // gbFilesToImport
            // 
            this.gbFilesToImport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFilesToImport.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gbFilesToImport.Controls.Add(this.lbImportFiles);
            this.gbFilesToImport.Controls.Add(this.butSelectFiles);
            this.gbFilesToImport.Location = new System.Drawing.Point(4, 148);
            this.gbFilesToImport.Name = "gbFilesToImport";
            this.gbFilesToImport.Size = new System.Drawing.Size(616, 251);
            this.gbFilesToImport.TabIndex = 9;
            this.gbFilesToImport.Text = "Files to import";
            // 
            // lbImportFiles
            // 
            this.lbImportFiles.AllowDrop = true;
            this.lbImportFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbImportFiles.FormattingEnabled = true;
            this.lbImportFiles.Location = new System.Drawing.Point(6, 6);
            this.lbImportFiles.Name = "lbImportFiles";
            this.lbImportFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbImportFiles.Size = new System.Drawing.Size(573, 238);
            this.lbImportFiles.TabIndex = 4;
            this.lbImportFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.lbImportFiles_DragDrop);
            this.lbImportFiles.DragOver += new System.Windows.Forms.DragEventHandler(this.lbImportFiles_DragOver);
            this.lbImportFiles.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lbImportFiles_KeyUp);
            // 
            // butSelectFiles
            // 
            this.butSelectFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butSelectFiles.Location = new System.Drawing.Point(582, 6);
            this.butSelectFiles.Name = "butSelectFiles";
            this.butSelectFiles.Size = new System.Drawing.Size(30, 24);
            this.butSelectFiles.TabIndex = 5;
            this.butSelectFiles.Text = "...";
            this.butSelectFiles.UseVisualStyleBackColor = true;
            this.butSelectFiles.Click += new System.EventHandler(this.butSelectFiles_Click);
            // 
            // gbOptions
            // 
            this.gbOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOptions.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gbOptions.Controls.Add(this.rbInsertInCurrentGroup);
            this.gbOptions.Controls.Add(this.rbInsertAtRoot);
            this.gbOptions.Controls.Add(this.lblCurrentGroup);
            this.gbOptions.Location = new System.Drawing.Point(4, 64);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(616, 81);
            this.gbOptions.TabIndex = 8;
            this.gbOptions.Text = "Options";
            // 
            // rbInsertInCurrentGroup
            // 
            this.rbInsertInCurrentGroup.AutoSize = true;
            this.rbInsertInCurrentGroup.Checked = true;
            this.rbInsertInCurrentGroup.Location = new System.Drawing.Point(11, 39);
            this.rbInsertInCurrentGroup.Name = "rbInsertInCurrentGroup";
            this.rbInsertInCurrentGroup.Size = new System.Drawing.Size(140, 17);
            this.rbInsertInCurrentGroup.TabIndex = 9;
            this.rbInsertInCurrentGroup.TabStop = true;
            this.rbInsertInCurrentGroup.Text = "Import  in current folder";
            this.rbInsertInCurrentGroup.UseVisualStyleBackColor = true;
            // 
            // rbInsertAtRoot
            // 
            this.rbInsertAtRoot.AutoSize = true;
            this.rbInsertAtRoot.Location = new System.Drawing.Point(11, 14);
            this.rbInsertAtRoot.Name = "rbInsertAtRoot";
            this.rbInsertAtRoot.Size = new System.Drawing.Size(91, 17);
            this.rbInsertAtRoot.TabIndex = 8;
            this.rbInsertAtRoot.Text = "Import in root";
            this.rbInsertAtRoot.UseVisualStyleBackColor = true;
            // 
            // lblCurrentGroup
            // 
            this.lblCurrentGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrentGroup.AutoEllipsis = true;
            this.lblCurrentGroup.ForeColor = System.Drawing.Color.Navy;
            this.lblCurrentGroup.Location = new System.Drawing.Point(179, 39);
            this.lblCurrentGroup.Name = "lblCurrentGroup";
            this.lblCurrentGroup.Size = new System.Drawing.Size(432, 17);
            this.lblCurrentGroup.TabIndex = 7;
            this.lblCurrentGroup.Tag = "[Value]";
            this.lblCurrentGroup.Text = "Group";
            this.lblCurrentGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardImportLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(624, 61);
            this.freWizardHeader.SubTitle = "Please specify the files to import and the way to proceed.";
            this.freWizardHeader.TabIndex = 0;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Import Entries";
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
            this.horizontalPanel1.Size = new System.Drawing.Size(624, 38);
            this.horizontalPanel1.TabIndex = 2;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(451, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(83, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // FrmImportSelectMode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.gbFilesToImport);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = "FrmImportSelectMode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Shown += new System.EventHandler(this.FrmImportSelectMode_Shown);
            this.gbFilesToImport.ResumeLayout(false);
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
