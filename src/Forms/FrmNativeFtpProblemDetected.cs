/*
 * A modal dialog that decides how a Rebex FTP batch transfer handles a reported problem, and
 * remembers "all" choices across calls on the same instance. ShowModal first tries to answer from
 * those remembered choices without showing anything. Otherwise it fills the message, enables only
 * the actions the event allows, preselects one from the event's current Action, and blocks in
 * ShowDialog. The button handlers write the chosen action back into that same event object.
 * Initialize clears the remembered choices, so a caller starting a new batch should call it before
 * the first ShowModal.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Rebex.Net;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmNativeFtpProblemDetected : FrmBase
    {
        /// <summary>
        /// Set by ShowModal just before the dialog opens. The click handlers write their result
        /// here, so they rely on ShowModal having run first.
        /// </summary>
        private FtpBatchTransferProblemDetectedEventArgs arguments;
        /// <summary>
        /// Keys are problem types chosen with Skip All, and values are unused nulls. Hashtable.Add
        /// throws on a duplicate key, but a type already present is answered in ShowModal before
        /// the dialog opens, so it cannot be added twice.
        /// </summary>
        private readonly Hashtable skipProblemTypes = new Hashtable();
        /// <summary>
        /// Remembered overwrite choices, consulted only for FileAlreadyExists in the order all,
        /// size differs, then older.
        /// </summary>
        private bool overwriteAll;
        private bool overwriteDifferentSize;
        private bool overwriteOlder;

        public FrmNativeFtpProblemDetected()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Set only by Cancel and not reset by Initialize.
        /// </summary>
        public bool Abort { get; set; }

        /// <summary>
        /// Forgets every remembered choice but leaves Abort and the stored event as they are.
        /// </summary>
        public void Initialize()
        {
            this.skipProblemTypes.Clear();
            this.overwriteAll = false;
            this.overwriteOlder = false;
            this.overwriteDifferentSize = false;
        }

        /// <summary>
        /// Returns null when the name dialog is not confirmed, otherwise the edited text, which may
        /// be empty.
        /// </summary>
        public string PromptForNewName(string oldName)
        {
            using (FrmNewName frm = new FrmNewName())
            {
                frm.HeaderTitle = MsgResources.FtpFileFolderCreation;
                frm.TextValue = oldName;

                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    return null;
                }

                return frm.TextValue;
            }
        }

        public void ShowModal(Control form, FtpBatchTransferProblemDetectedEventArgs e)
        {
            if (e == null)
            {
                LogManager.LogSilentError("e == null");
                return;
            }

            // A problem type chosen earlier with Skip All is skipped without showing the dialog.
            if (this.skipProblemTypes.ContainsKey(e.ProblemType))
            {
                e.Action = FtpBatchTransferAction.Skip;
                return;
            }

            switch (e.ProblemType)
            {
                case FtpBatchTransferProblemType.FileAlreadyExists:

                    if (this.overwriteAll)
                    {
                        e.Action = FtpBatchTransferAction.Overwrite;
                        return;
                    }
                    if (this.overwriteDifferentSize)
                    {
                        e.Action = FtpBatchTransferAction.OverwriteIfSizeDiffers;
                        return;
                    }
                    if (this.overwriteOlder)
                    {
                        e.Action = FtpBatchTransferAction.OverwriteAllOlder;
                        return;
                    }

                    // Six values fill the joined resource text in argument order. The first three
                    // describe the file that would be overwritten, which is the local file when
                    // downloading and the remote file when uploading.
                    string result = BusinessResources.OverwriteFileX + "\n\t" +
                                    BusinessResources.YBytesZ + "\n\n" + BusinessResources.withFile3 + "\n\t" +
                                    BusinessResources.Param4Bytes5;

                    if (e.State == FtpTransferState.Downloading)
                    {
                        this.lblMessage.Text = string.Format(result, e.LocalPath, e.LocalFileLength,
                            e.LocalFileModified, e.RemotePath, e.RemoteFileLength, e.RemoteFileModified);
                    }
                    else
                    {
                        this.lblMessage.Text = string.Format(result, e.RemotePath, e.RemoteFileLength,
                            e.RemoteFileModified, RemoveTempPath(e.LocalPath), e.LocalFileLength, e.LocalFileModified);
                    }

                    // Left alignment suits the multi-line file comparison, while other problems
                    // show a centred single message.
                    this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    break;

                default:
                    // Uses e.Exception without a null check for every problem type except
                    // FileAlreadyExists.
                    this.lblMessage.Text = e.Exception.Message;
                    this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    break;
            }

            // Stored only after the early returns, so problems answered automatically never
            // replace the event the buttons act on.
            this.arguments = e;

            this.butCancel.Enabled = e.IsActionPossible(FtpBatchTransferAction.Cancel);

            // Both skip options depend on Skip being possible, and both Overwrite and Overwrite
            // All depend on Overwrite.
            this.rbSkip.Enabled = e.IsActionPossible(FtpBatchTransferAction.Skip);
            this.rbSkipAll.Enabled = e.IsActionPossible(FtpBatchTransferAction.Skip);

            this.butRetry.Enabled = e.IsActionPossible(FtpBatchTransferAction.Retry);

            this.rbRename.Enabled = e.IsActionPossible(FtpBatchTransferAction.Rename);
            this.rbOverwrite.Enabled = e.IsActionPossible(FtpBatchTransferAction.Overwrite);
            this.rbOverwriteAll.Enabled = e.IsActionPossible(FtpBatchTransferAction.Overwrite);
            this.rbOverwriteAllOlder.Enabled = e.IsActionPossible(FtpBatchTransferAction.OverwriteAllOlder);
            this.rbOverwriteIfSizeDiffers.Enabled = e.IsActionPossible(FtpBatchTransferAction.OverwriteIfSizeDiffers);
            // Checking a radio here raises CheckedChanged, which enables OK, so a preselected
            // action can be confirmed at once.
            this.SetDefaultActionButton(e.Action);

            // Blocks until the dialog closes. By then a button handler has set the event's Action,
            // or Action keeps its value from entry.
            this.ShowDialog(form);
        }

        /// <summary>
        /// Example: with TempDirectory "T", the prefix is "T\TRF\" and "T\TRF\a.txt" becomes
        /// "a.txt". A path without that prefix is returned unchanged.
        /// </summary>
        private static string RemoveTempPath(string path)
        {
            string tempDirectory = System.IO.Path.Combine(Managers.FileManager.TempDirectory, "TRF\\");

            if (path.StartsWith(tempDirectory))
            {
                return path.Replace(tempDirectory, string.Empty);
            }
            return path;
        }

        private void SetControlState()
        {
            // OK needs one of the seven radios checked, while Retry and Cancel act without a
            // choice.
            this.butOk.Enabled =
                (this.rbOverwrite.Checked || this.rbOverwriteAll.Checked || this.rbOverwriteAllOlder.Checked ||
                 this.rbOverwriteIfSizeDiffers.Checked || this.rbRename.Checked || this.rbSkip.Checked ||
                 this.rbSkipAll.Checked);
        }

        /// <summary>
        /// Skip and Overwrite preselect the "All" variants rather than the single ones. Any other
        /// suggested action selects nothing, so OK stays disabled until the user picks.
        /// </summary>
        private void SetDefaultActionButton(FtpBatchTransferAction action)
        {
            switch (action)
            {
                case FtpBatchTransferAction.Cancel:
                    this.butCancel.Select();
                    break;

                case FtpBatchTransferAction.Skip:
                    this.rbSkipAll.Checked = true;
                    this.butOk.Select();
                    break;

                case FtpBatchTransferAction.Retry:
                    this.butRetry.Select();
                    break;

                case FtpBatchTransferAction.Rename:
                    this.rbRename.Checked = true;
                    this.butOk.Select();
                    break;

                case FtpBatchTransferAction.Overwrite:
                    this.rbOverwriteAll.Checked = true;
                    this.butOk.Select();
                    break;

                case FtpBatchTransferAction.OverwriteAllOlder:
                    this.rbOverwriteAllOlder.Checked = true;
                    this.butOk.Select();
                    break;

                case FtpBatchTransferAction.OverwriteIfSizeDiffers:
                    this.rbOverwriteIfSizeDiffers.Checked = true;
                    this.butOk.Select();
                    break;
            }
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.arguments.Action = FtpBatchTransferAction.Cancel;
            // Abort lets the caller stop the whole batch after the dialog returns.
            this.Abort = true;
            this.Close();
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // The radios share one group box, so at most one of these independent checks matches.
            if (this.rbOverwrite.Checked)
            {
                this.arguments.Action = FtpBatchTransferAction.Overwrite;
            }
            if (this.rbOverwriteAll.Checked)
            {
                this.arguments.Action = FtpBatchTransferAction.Overwrite;
                this.overwriteAll = true;
            }
            if (this.rbOverwriteAllOlder.Checked)
            {
                this.arguments.Action = FtpBatchTransferAction.OverwriteAllOlder;
                this.overwriteOlder = true;
            }
            if (this.rbOverwriteIfSizeDiffers.Checked)
            {
                this.arguments.Action = FtpBatchTransferAction.OverwriteIfSizeDiffers;
                this.overwriteDifferentSize = true;
            }
            if (this.rbSkip.Checked)
            {
                this.arguments.Action = FtpBatchTransferAction.Skip;
            }
            if (this.rbSkipAll.Checked)
            {
                // Recording the type makes later ShowModal calls skip this kind of problem
                // silently until Initialize.
                this.skipProblemTypes.Add(this.arguments.ProblemType, null);
                this.arguments.Action = FtpBatchTransferAction.Skip;
            }
            if (this.rbRename.Checked)
            {
                // The proposed name comes from the local path, for uploads as well as downloads.
                string oldFileName = System.IO.Path.GetFileName(this.arguments.LocalPath);
                string newFileName = this.PromptForNewName(oldFileName);

                // A cancelled, empty or unchanged name returns without setting Action, so the
                // event keeps its action from entry.
                if (string.IsNullOrEmpty(newFileName) || newFileName == oldFileName)
                {
                    return;
                }

                this.arguments.Action = FtpBatchTransferAction.Rename;
                this.arguments.NewName = newFileName;
            }
        }

        private void butRetry_Click(object sender, EventArgs e)
        {
            this.arguments.Action = FtpBatchTransferAction.Retry;
            this.Close();
        }

        /// <summary>
        /// Shared by all seven radios to keep OK in step with the current selection.
        /// </summary>
        private void rbOverwrite_CheckedChanged(object sender, EventArgs e)
        {
            this.SetControlState();
        }
    }
}

#region Designer Control Code

namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmNativeFtpProblemDetected
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblMessage;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.Button butRetry;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.GroupBox gbAvailableActions;
        private System.Windows.Forms.RadioButton rbRename;
        private System.Windows.Forms.RadioButton rbSkipAll;
        private System.Windows.Forms.RadioButton rbSkip;
        private System.Windows.Forms.RadioButton rbOverwriteIfSizeDiffers;
        private System.Windows.Forms.RadioButton rbOverwriteAllOlder;
        private System.Windows.Forms.RadioButton rbOverwriteAll;
        private System.Windows.Forms.RadioButton rbOverwrite;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

        /// <summary>
        /// Disposes the designer components container when disposing from code, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons carry DialogResult values, so the modal form closes after each button's
        /// click handler returns. OK starts disabled until a radio is checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.lblMessage = new System.Windows.Forms.Label();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butRetry = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.gbAvailableActions = new System.Windows.Forms.GroupBox();
            this.rbRename = new System.Windows.Forms.RadioButton();
            this.rbSkipAll = new System.Windows.Forms.RadioButton();
            this.rbSkip = new System.Windows.Forms.RadioButton();
            this.rbOverwriteIfSizeDiffers = new System.Windows.Forms.RadioButton();
            this.rbOverwriteAllOlder = new System.Windows.Forms.RadioButton();
            this.rbOverwriteAll = new System.Windows.Forms.RadioButton();
            this.rbOverwrite = new System.Windows.Forms.RadioButton();
            this.horizontalPanel1.SuspendLayout();
            this.gbAvailableActions.SuspendLayout();
            this.SuspendLayout();
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardFtpLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(635, 61);
            this.freWizardHeader1.SubTitle = "Please chose an action";
            this.freWizardHeader1.TabIndex = 1;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Problem detected";
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.BackColor = System.Drawing.SystemColors.Control;
            this.lblMessage.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblMessage.ForeColor = System.Drawing.Color.Navy;
            this.lblMessage.Location = new System.Drawing.Point(6, 64);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(425, 204);
            this.lblMessage.TabIndex = 12;
            this.lblMessage.Tag = "[Translate]";
            this.lblMessage.Text = "Message";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butRetry);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 275);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(635, 38);
            this.horizontalPanel1.TabIndex = 13;
            // 
            // butRetry
            // 
            this.butRetry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.butRetry.Location = new System.Drawing.Point(456, 6);
            this.butRetry.Name = "butRetry";
            this.butRetry.Size = new System.Drawing.Size(83, 26);
            this.butRetry.TabIndex = 4;
            this.butRetry.Text = "Retry";
            this.butRetry.UseVisualStyleBackColor = true;
            this.butRetry.Click += new System.EventHandler(this.butRetry_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(544, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(83, 26);
            this.butCancel.TabIndex = 6;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Enabled = false;
            this.butOk.Location = new System.Drawing.Point(368, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(83, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // gbAvailableActions
            // 
            this.gbAvailableActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAvailableActions.Controls.Add(this.rbRename);
            this.gbAvailableActions.Controls.Add(this.rbSkipAll);
            this.gbAvailableActions.Controls.Add(this.rbSkip);
            this.gbAvailableActions.Controls.Add(this.rbOverwriteIfSizeDiffers);
            this.gbAvailableActions.Controls.Add(this.rbOverwriteAllOlder);
            this.gbAvailableActions.Controls.Add(this.rbOverwriteAll);
            this.gbAvailableActions.Controls.Add(this.rbOverwrite);
            this.gbAvailableActions.Location = new System.Drawing.Point(440, 61);
            this.gbAvailableActions.Name = "gbAvailableActions";
            this.gbAvailableActions.Size = new System.Drawing.Size(187, 207);
            this.gbAvailableActions.TabIndex = 14;
            this.gbAvailableActions.TabStop = false;
            this.gbAvailableActions.Text = "Available actions";
            // 
            // rbRename
            // 
            this.rbRename.AutoSize = true;
            this.rbRename.Location = new System.Drawing.Point(28, 168);
            this.rbRename.Name = "rbRename";
            this.rbRename.Size = new System.Drawing.Size(64, 17);
            this.rbRename.TabIndex = 6;
            this.rbRename.TabStop = true;
            this.rbRename.Text = "Rename";
            this.rbRename.UseVisualStyleBackColor = true;
            this.rbRename.CheckedChanged += new System.EventHandler(this.rbOverwrite_CheckedChanged);
            // 
            // rbSkipAll
            // 
            this.rbSkipAll.AutoSize = true;
            this.rbSkipAll.Location = new System.Drawing.Point(28, 145);
            this.rbSkipAll.Name = "rbSkipAll";
            this.rbSkipAll.Size = new System.Drawing.Size(58, 17);
            this.rbSkipAll.TabIndex = 5;
            this.rbSkipAll.TabStop = true;
            this.rbSkipAll.Text = "Skip All";
            this.rbSkipAll.UseVisualStyleBackColor = true;
            this.rbSkipAll.CheckedChanged += new System.EventHandler(this.rbOverwrite_CheckedChanged);
            // 
            // rbSkip
            // 
            this.rbSkip.AutoSize = true;
            this.rbSkip.Location = new System.Drawing.Point(28, 122);
            this.rbSkip.Name = "rbSkip";
            this.rbSkip.Size = new System.Drawing.Size(44, 17);
            this.rbSkip.TabIndex = 4;
            this.rbSkip.TabStop = true;
            this.rbSkip.Text = "Skip";
            this.rbSkip.UseVisualStyleBackColor = true;
            this.rbSkip.CheckedChanged += new System.EventHandler(this.rbOverwrite_CheckedChanged);
            // 
            // rbOverwriteIfSizeDiffers
            // 
            this.rbOverwriteIfSizeDiffers.AutoSize = true;
            this.rbOverwriteIfSizeDiffers.Location = new System.Drawing.Point(28, 99);
            this.rbOverwriteIfSizeDiffers.Name = "rbOverwriteIfSizeDiffers";
            this.rbOverwriteIfSizeDiffers.Size = new System.Drawing.Size(141, 17);
            this.rbOverwriteIfSizeDiffers.TabIndex = 3;
            this.rbOverwriteIfSizeDiffers.TabStop = true;
            this.rbOverwriteIfSizeDiffers.Text = "Overwrite If Size Differs";
            this.rbOverwriteIfSizeDiffers.UseVisualStyleBackColor = true;
            this.rbOverwriteIfSizeDiffers.CheckedChanged += new System.EventHandler(this.rbOverwrite_CheckedChanged);
            // 
            // rbOverwriteAllOlder
            // 
            this.rbOverwriteAllOlder.AutoSize = true;
            this.rbOverwriteAllOlder.Location = new System.Drawing.Point(28, 76);
            this.rbOverwriteAllOlder.Name = "rbOverwriteAllOlder";
            this.rbOverwriteAllOlder.Size = new System.Drawing.Size(116, 17);
            this.rbOverwriteAllOlder.TabIndex = 2;
            this.rbOverwriteAllOlder.TabStop = true;
            this.rbOverwriteAllOlder.Text = "Overwrite All Older";
            this.rbOverwriteAllOlder.UseVisualStyleBackColor = true;
            this.rbOverwriteAllOlder.CheckedChanged += new System.EventHandler(this.rbOverwrite_CheckedChanged);
            // 
            // rbOverwriteAll
            // 
            this.rbOverwriteAll.AutoSize = true;
            this.rbOverwriteAll.Location = new System.Drawing.Point(28, 53);
            this.rbOverwriteAll.Name = "rbOverwriteAll";
            this.rbOverwriteAll.Size = new System.Drawing.Size(87, 17);
            this.rbOverwriteAll.TabIndex = 1;
            this.rbOverwriteAll.TabStop = true;
            this.rbOverwriteAll.Text = "Overwrite All";
            this.rbOverwriteAll.UseVisualStyleBackColor = true;
            this.rbOverwriteAll.CheckedChanged += new System.EventHandler(this.rbOverwrite_CheckedChanged);
            // 
            // rbOverwrite
            // 
            this.rbOverwrite.AutoSize = true;
            this.rbOverwrite.Location = new System.Drawing.Point(28, 30);
            this.rbOverwrite.Name = "rbOverwrite";
            this.rbOverwrite.Size = new System.Drawing.Size(73, 17);
            this.rbOverwrite.TabIndex = 0;
            this.rbOverwrite.TabStop = true;
            this.rbOverwrite.Text = "Overwrite";
            this.rbOverwrite.UseVisualStyleBackColor = true;
            this.rbOverwrite.CheckedChanged += new System.EventHandler(this.rbOverwrite_CheckedChanged);
            // 
            // FrmNativeFtpProblemDetected
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(635, 313);
            this.Controls.Add(this.gbAvailableActions);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.freWizardHeader1);
            this.Name = "FrmNativeFtpProblemDetected";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Remote Desktop Manager";
            this.horizontalPanel1.ResumeLayout(false);
            this.gbAvailableActions.ResumeLayout(false);
            this.gbAvailableActions.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
#endregion
