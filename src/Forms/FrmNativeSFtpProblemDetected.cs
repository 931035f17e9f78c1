/*
 * Asks the user how to resolve a problem reported during an SFTP batch transfer and writes the
 * choice into the event arguments. ShowModal first applies remembered "all" decisions without
 * showing anything. Otherwise it fills the message, enables only the actions the event allows,
 * preselects the suggested action and opens the dialog. The OK handler maps the checked option to
 * an action and may set a remembered flag or skip entry, so later problems in the same batch are
 * answered automatically. Initialize clears that memory and has to run before a reused instance
 * serves a new batch.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Rebex.Net;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Summary description for FrmNativeSFtpProblemDetected.
    /// </summary>
    public class FrmNativeSFtpProblemDetected : FrmBase
    {
        #region Fields

        /// <summary>
        /// The event currently shown; the button handlers write the chosen action into it.
        /// </summary>
        private SftpBatchTransferProblemDetectedEventArgs arguments;
        /// <summary>
        /// Sticky answers for FileAlreadyExists set by the matching "all" options; ShowModal checks
        /// them in the order all, size differs, older.
        /// </summary>
        private bool overwriteAll;
        private bool overwriteDifferentSize;
        private bool overwriteOlder;

        /// <summary>
        /// Problem types the user chose to skip for the rest of the batch; used as a set, with null
        /// values.
        /// </summary>
        private readonly System.Collections.Hashtable skipProblemTypes = new System.Collections.Hashtable();

        #endregion Fields

        public FrmNativeSFtpProblemDetected()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Set only by Cancel; Initialize does not reset it.
        /// </summary>
        public bool Abort { get; set; }

        #endregion Properties

        #region Methods

        public void Initialize()
        {
            skipProblemTypes.Clear();

            overwriteAll = false;
            overwriteOlder = false;
            overwriteDifferentSize = false;
        }

        /// <summary>
        /// Returns null unless the rename dialog is confirmed with OK.
        /// </summary>
        public string PromptForNewName(string oldName)
        {
            using (FrmNewName frm = new FrmNewName())
            {
                frm.HeaderTitle = MsgResources.FtpFileFolderCreation;
                frm.TextValue = oldName;
                return frm.ShowDialog(this) != DialogResult.OK ? null : frm.TextValue;
            }
        }

        /// <summary>
        /// A null event logs a silent error and returns without showing anything.
        /// </summary>
        public void ShowModal(Control form, SftpBatchTransferProblemDetectedEventArgs e)
        {
            if (e == null)
            {
                LogManager.LogSilentError($"{nameof(e)} == null");
                return;
            }

            // A skipped problem type takes precedence over every other rule and never shows the
            // dialog.
            if (skipProblemTypes.ContainsKey(e.ProblemType))
            {
                e.Action = SftpBatchTransferAction.SkipQuiet;
                return;
            }

            // Example: after "Overwrite All Older" is chosen once, every later existing file gets
            // OverwriteIfSourceIsNewer without a prompt.
            if (e.ProblemType == SftpBatchTransferProblemType.FileAlreadyExists)
            {
                if (overwriteAll)
                {
                    e.Action = SftpBatchTransferAction.Overwrite;
                    return;
                }
                if (overwriteDifferentSize)
                {
                    e.Action = SftpBatchTransferAction.OverwriteIfSizeDiffers;
                    return;
                }
                if (overwriteOlder)
                {
                    e.Action = SftpBatchTransferAction.OverwriteIfSourceIsNewer;
                    return;
                }

                // The placeholders are filled as path, length and modified time for the source,
                // then for the destination. On upload the source is local; on download it is
                // remote, and the local path has its temp prefix stripped.
                string msg = BusinessResources.OverwriteFileX + "\n\t" + BusinessResources.YBytesZ + "\n\n" + BusinessResources.withFile3 + "\n\t" + BusinessResources.Param4Bytes5;
                if (e.State == SftpTransferState.Uploading)
                {
                    this.lblMessage.Text = string.Format(msg, e.LocalPath, e.LocalFileLength, e.LocalFileModified, e.RemotePath, e.RemoteFileLength, e.RemoteFileModified);
                }
                else
                {
                    this.lblMessage.Text = string.Format(msg, e.RemotePath, e.RemoteFileLength, e.RemoteFileModified, RemoveTempPath(e.LocalPath), e.LocalFileLength, e.LocalFileModified);
                } 
                this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
               
            }
            else
            {
                this.lblMessage.Text = e.Exception.Message;
                this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            }

            // Stored before the dialog opens so the button handlers can write the action into it.
            arguments = e;

            // Each option is enabled only if the event permits its action; the "all" variants
            // share the check of their single action.
            this.butCancel.Enabled = e.IsActionPossible(SftpBatchTransferAction.Cancel);

            this.rbSkip.Enabled = e.IsActionPossible(SftpBatchTransferAction.SkipQuiet);
            this.rbSkipAll.Enabled = e.IsActionPossible(SftpBatchTransferAction.SkipQuiet);

            this.butRetry.Enabled = e.IsActionPossible(SftpBatchTransferAction.Retry);

            this.rbRename.Enabled = e.IsActionPossible(SftpBatchTransferAction.Rename);

            this.rbOverwrite.Enabled = e.IsActionPossible(SftpBatchTransferAction.Overwrite);
            this.rbOverwriteAll.Enabled = e.IsActionPossible(SftpBatchTransferAction.Overwrite);
            this.rbOverwriteAllOlder.Enabled = e.IsActionPossible(SftpBatchTransferAction.OverwriteIfSourceIsNewer);
            this.rbOverwriteIfSizeDiffers.Enabled = e.IsActionPossible(SftpBatchTransferAction.OverwriteIfSizeDiffers);

            // Preselects according to the action the event suggests on entry.
            this.SetDefaultActionButton(e.Action);

            // finally we show the form
            this.ShowDialog(form);
        }

        /// <summary>
        /// Hides the TempDirectory\TRF\ prefix: "&lt;temp&gt;\TRF\a\b.txt" becomes "a\b.txt"; paths
        /// outside it are returned unchanged.
        /// </summary>
        private static string RemoveTempPath(string path)
        {
            string tempRoot = Path.Combine(FileManager.TempDirectory, "TRF\\");
            if (path.StartsWith(tempRoot))
            {
                return path.Replace(tempRoot, string.Empty);
            }
            return path;
        }

        /// <summary>
        /// OK stays disabled until an option is checked; all seven radio buttons call this through
        /// CheckedChanged.
        /// </summary>
        private void SetControlState()
        {
            this.butOk.Enabled = rbOverwrite.Checked ||
                rbOverwriteAll.Checked ||
                rbOverwriteAllOlder.Checked ||
                rbOverwriteIfSizeDiffers.Checked ||
                rbRename.Checked ||
                rbSkip.Checked ||
                rbSkipAll.Checked;
        }

        /// <summary>
        /// Cancel and Retry only focus their buttons. The other cases check the "all" variant where
        /// one exists, so accepting the default with OK makes the choice sticky. Any other action
        /// leaves the selection unchanged.
        /// </summary>
        private void SetDefaultActionButton(SftpBatchTransferAction action)
        {
            switch (action)
            {
                case SftpBatchTransferAction.Cancel:
                    this.butCancel.Select();
                    break;
                case SftpBatchTransferAction.SkipQuiet:
                    this.rbSkipAll.Checked = true;
                    this.butOk.Select();
                    break;
                case SftpBatchTransferAction.Retry:
                    this.butRetry.Select();
                    break;
                case SftpBatchTransferAction.Rename:
                    this.rbRename.Checked = true;
                    this.butOk.Select();
                    break;
                case SftpBatchTransferAction.Overwrite:
                    this.rbOverwriteAll.Checked = true;
                    this.butOk.Select();
                    break;
                case SftpBatchTransferAction.OverwriteIfSourceIsNewer:
                    this.rbOverwriteAllOlder.Checked = true;
                    this.butOk.Select();
                    break;
                case SftpBatchTransferAction.OverwriteIfSizeDiffers:
                    this.rbOverwriteIfSizeDiffers.Checked = true;
                    this.butOk.Select();
                    break;
            }
        }

        #endregion Methods

        #region Event Handlers
        
        /// <summary>
        /// Sets Abort so the caller can stop the batch.
        /// </summary>
        private void butCancel_Click(object sender, System.EventArgs e)
        {
            arguments.Action = SftpBatchTransferAction.Cancel;
            this.Abort = true;
            this.Close();
        }

        /// <summary>
        /// The options share one group box, so only one is checked and the if blocks never compete.
        /// For Rename, an empty or unchanged name returns without setting an action, and the
        /// button's OK result still closes the dialog.
        /// </summary>
        private void butOk_Click(object sender, System.EventArgs e)
        {
            if (rbOverwrite.Checked)
            {
                arguments.Action = SftpBatchTransferAction.Overwrite;
            }

            if (rbOverwriteAll.Checked)
            {
                arguments.Action = SftpBatchTransferAction.Overwrite;
                overwriteAll = true;
            }

            if (rbOverwriteAllOlder.Checked)
            {
                arguments.Action = SftpBatchTransferAction.OverwriteIfSourceIsNewer;
                overwriteOlder = true;
            }

            if (rbOverwriteIfSizeDiffers.Checked)
            {
                arguments.Action = SftpBatchTransferAction.OverwriteIfSizeDiffers;
                overwriteDifferentSize = true;
            }

            if (rbSkip.Checked)
            {
                arguments.Action = SftpBatchTransferAction.SkipQuiet;
            }

            if (rbSkipAll.Checked)
            {
                // Hashtable.Add throws on a duplicate key; a type already in the table never gets
                // here, because ShowModal answers it first.
                skipProblemTypes.Add(arguments.ProblemType, null);
                arguments.Action = SftpBatchTransferAction.SkipQuiet;
            }

            if (rbRename.Checked)
            {
                string oldName = Path.GetFileName(arguments.LocalPath);
                string newName = PromptForNewName(oldName);
                if (string.IsNullOrEmpty(newName) || newName == oldName)
                {
                    return;
                }
                arguments.Action = SftpBatchTransferAction.Rename;
                arguments.NewName = newName;
            }
        }

        private void butRetry_Click(object sender, System.EventArgs e) 
        {
            arguments.Action = SftpBatchTransferAction.Retry;
            this.Close();
        }

        private void rbOverwrite_CheckedChanged(object sender, System.EventArgs e)
        {
            this.SetControlState();
        }

        #endregion Event Handlers

        #region Disposable Members
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Releases the designer container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion Disposable Members

        #region Designer Code

        private Label lblMessage;
        private HorizontalPanel horizontalPanel1;
        private Button butRetry;
        private Button butCancel;
        private Button butOk;
        private GroupBox gbAvailableActions;
        private RadioButton rbRename;
        private RadioButton rbSkipAll;
        private RadioButton rbSkip;
        private RadioButton rbOverwriteIfSizeDiffers;
        private RadioButton rbOverwriteAllOlder;
        private RadioButton rbOverwriteAll;
        private RadioButton rbOverwrite;
        private FreWizardHeader freWizardHeader1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            freWizardHeader1 = new FreWizardHeader();
            lblMessage = new Label();
            horizontalPanel1 = new HorizontalPanel();
            butRetry = new Button();
            butCancel = new Button();
            butOk = new Button();
            gbAvailableActions = new GroupBox();
            rbRename = new RadioButton();
            rbSkipAll = new RadioButton();
            rbSkip = new RadioButton();
            rbOverwriteIfSizeDiffers = new RadioButton();
            rbOverwriteAllOlder = new RadioButton();
            rbOverwriteAll = new RadioButton();
            rbOverwrite = new RadioButton();
            horizontalPanel1.SuspendLayout();
            gbAvailableActions.SuspendLayout();
            SuspendLayout();
            // 
            // freWizardHeader1
            // 
            freWizardHeader1.BackColor = SystemColors.ControlLightLight;
            freWizardHeader1.BackgroundImageLayout = ImageLayout.Stretch;
            freWizardHeader1.Dock = DockStyle.Top;
            freWizardHeader1.Font = new Font("Tahoma", 8.25F);
            freWizardHeader1.Image = Properties.Resources.DashboardSFtpLarge;
            freWizardHeader1.Location = new Point(0, 0);
            freWizardHeader1.Name = "freWizardHeader1";
            freWizardHeader1.Size = new Size(635, 61);
            freWizardHeader1.SubTitle = @"Please chose an action";
            freWizardHeader1.TabIndex = 1;
            freWizardHeader1.TabStop = false;
            freWizardHeader1.Title = @"Problem detected";
            // 
            // lblMessage
            // 
            lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblMessage.BackColor = SystemColors.Control;
            lblMessage.Font = new Font("Tahoma", 9F);
            lblMessage.ForeColor = Color.Navy;
            lblMessage.Location = new Point(6, 64);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(425, 204);
            lblMessage.TabIndex = 12;
            lblMessage.Tag = "[Translate]";
            lblMessage.Text = @"Message";
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // horizontalPanel1
            // 
            horizontalPanel1.BackColor = Color.Transparent;
            horizontalPanel1.Controls.Add(butRetry);
            horizontalPanel1.Controls.Add(butCancel);
            horizontalPanel1.Controls.Add(butOk);
            horizontalPanel1.Dock = DockStyle.Bottom;
            horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            horizontalPanel1.Location = new Point(0, 275);
            horizontalPanel1.Name = "horizontalPanel1";
            horizontalPanel1.Size = new Size(635, 38);
            horizontalPanel1.TabIndex = 13;
            // 
            // butRetry
            // 
            butRetry.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butRetry.DialogResult = DialogResult.Retry;
            butRetry.Location = new Point(456, 6);
            butRetry.Name = "butRetry";
            butRetry.Size = new Size(83, 26);
            butRetry.TabIndex = 4;
            butRetry.Text = @"Retry";
            butRetry.UseVisualStyleBackColor = true;
            butRetry.Click += butRetry_Click;
            // 
            // butCancel
            // 
            butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(544, 6);
            butCancel.Name = "butCancel";
            butCancel.Size = new Size(83, 26);
            butCancel.TabIndex = 6;
            butCancel.Text = @"Cancel";
            butCancel.UseVisualStyleBackColor = true;
            butCancel.Click += butCancel_Click;
            // 
            // butOk
            // 
            butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            butOk.DialogResult = DialogResult.OK;
            butOk.Enabled = false;
            butOk.Location = new Point(368, 6);
            butOk.Name = "butOk";
            butOk.Size = new Size(83, 26);
            butOk.TabIndex = 2;
            butOk.Text = @"Ok";
            butOk.UseVisualStyleBackColor = true;
            butOk.Click += butOk_Click;
            // 
            // gbAvailableActions
            // 
            gbAvailableActions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            gbAvailableActions.Controls.Add(rbRename);
            gbAvailableActions.Controls.Add(rbSkipAll);
            gbAvailableActions.Controls.Add(rbSkip);
            gbAvailableActions.Controls.Add(rbOverwriteIfSizeDiffers);
            gbAvailableActions.Controls.Add(rbOverwriteAllOlder);
            gbAvailableActions.Controls.Add(rbOverwriteAll);
            gbAvailableActions.Controls.Add(rbOverwrite);
            gbAvailableActions.Location = new Point(440, 61);
            gbAvailableActions.Name = "gbAvailableActions";
            gbAvailableActions.Size = new Size(187, 207);
            gbAvailableActions.TabIndex = 14;
            gbAvailableActions.TabStop = false;
            gbAvailableActions.Text = @"Available actions";
            // 
            // rbRename
            // 
            rbRename.AutoSize = true;
            rbRename.Location = new Point(28, 168);
            rbRename.Name = "rbRename";
            rbRename.Size = new Size(64, 17);
            rbRename.TabIndex = 6;
            rbRename.TabStop = true;
            rbRename.Text = @"Rename";
            rbRename.UseVisualStyleBackColor = true;
            rbRename.CheckedChanged += rbOverwrite_CheckedChanged;
            // 
            // rbSkipAll
            // 
            rbSkipAll.AutoSize = true;
            rbSkipAll.Location = new Point(28, 145);
            rbSkipAll.Name = "rbSkipAll";
            rbSkipAll.Size = new Size(58, 17);
            rbSkipAll.TabIndex = 5;
            rbSkipAll.TabStop = true;
            rbSkipAll.Text = @"Skip All";
            rbSkipAll.UseVisualStyleBackColor = true;
            rbSkipAll.CheckedChanged += rbOverwrite_CheckedChanged;
            // 
            // rbSkip
            // 
            rbSkip.AutoSize = true;
            rbSkip.Location = new Point(28, 122);
            rbSkip.Name = "rbSkip";
            rbSkip.Size = new Size(44, 17);
            rbSkip.TabIndex = 4;
            rbSkip.TabStop = true;
            rbSkip.Text = @"Skip";
            rbSkip.UseVisualStyleBackColor = true;
            rbSkip.CheckedChanged += rbOverwrite_CheckedChanged;
            // 
            // rbOverwriteIfSizeDiffers
            // 
            rbOverwriteIfSizeDiffers.AutoSize = true;
            rbOverwriteIfSizeDiffers.Location = new Point(28, 99);
            rbOverwriteIfSizeDiffers.Name = "rbOverwriteIfSizeDiffers";
            rbOverwriteIfSizeDiffers.Size = new Size(141, 17);
            rbOverwriteIfSizeDiffers.TabIndex = 3;
            rbOverwriteIfSizeDiffers.TabStop = true;
            rbOverwriteIfSizeDiffers.Text = @"Overwrite If Size Differs";
            rbOverwriteIfSizeDiffers.UseVisualStyleBackColor = true;
            rbOverwriteIfSizeDiffers.CheckedChanged += rbOverwrite_CheckedChanged;
            // 
            // rbOverwriteAllOlder
            // 
            rbOverwriteAllOlder.AutoSize = true;
            rbOverwriteAllOlder.Location = new Point(28, 76);
            rbOverwriteAllOlder.Name = "rbOverwriteAllOlder";
            rbOverwriteAllOlder.Size = new Size(116, 17);
            rbOverwriteAllOlder.TabIndex = 2;
            rbOverwriteAllOlder.TabStop = true;
            rbOverwriteAllOlder.Text = @"Overwrite All Older";
            rbOverwriteAllOlder.UseVisualStyleBackColor = true;
            rbOverwriteAllOlder.CheckedChanged += rbOverwrite_CheckedChanged;
            // 
            // rbOverwriteAll
            // 
            rbOverwriteAll.AutoSize = true;
            rbOverwriteAll.Location = new Point(28, 53);
            rbOverwriteAll.Name = "rbOverwriteAll";
            rbOverwriteAll.Size = new Size(87, 17);
            rbOverwriteAll.TabIndex = 1;
            rbOverwriteAll.TabStop = true;
            rbOverwriteAll.Text = @"Overwrite All";
            rbOverwriteAll.UseVisualStyleBackColor = true;
            rbOverwriteAll.CheckedChanged += rbOverwrite_CheckedChanged;
            // 
            // rbOverwrite
            // 
            rbOverwrite.AutoSize = true;
            rbOverwrite.Location = new Point(28, 30);
            rbOverwrite.Name = "rbOverwrite";
            rbOverwrite.Size = new Size(73, 17);
            rbOverwrite.TabIndex = 0;
            rbOverwrite.TabStop = true;
            rbOverwrite.Text = @"Overwrite";
            rbOverwrite.UseVisualStyleBackColor = true;
            rbOverwrite.CheckedChanged += rbOverwrite_CheckedChanged;
            // 
            // FrmNativeSFtpProblemDetected
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(635, 313);
            Controls.Add(gbAvailableActions);
            Controls.Add(horizontalPanel1);
            Controls.Add(lblMessage);
            Controls.Add(freWizardHeader1);
            Name = "FrmNativeSFtpProblemDetected";
            StartPosition = FormStartPosition.CenterParent;
            Text = @"Remote Desktop Manager";
            horizontalPanel1.ResumeLayout(false);
            gbAvailableActions.ResumeLayout(false);
            gbAvailableActions.PerformLayout();
            ResumeLayout(false);
        }

        #endregion Designer Code
    }
}
