/*
 * Dialog that collects a comment for a connection's open-session log entry, showing the connection
 * name read-only above it. The OK button follows IsRequired and whether the text is blank, and
 * this is re-checked on every edit through SetControlStates. canClose, set only by the OK and
 * Cancel click handlers, gates FormClosing so other ways of closing are refused. On OK the comment
 * is added to the LastOpenPromptMru list and the options are saved, which feeds the Last Comment
 * button next time, unless ReadOnly was called first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmConnectionLogOpenConnectionComment : FrmBorder
    {
        private bool canClose;
        private bool isReadOnly;
        private IContainer components;
        private Button butCancel;
        private Button butOk;
        private OfficePanel pnlContainer;
        private Label lblComment;
        private TextBox txtMessage;
        private Button butLastComment;
        private Button butLastComments;
        private ToolTip toolTip;
        private HorizontalPanel horizontalPanel1;
        private Label lblName;
        private TextBox txtName;
        private FreWizardHeader freWizardHeader1;

        public bool IsRequired { get; set; }

        public string Message
        {
            get
            {
                return txtMessage.Text;
            }

            set
            {
                txtMessage.Text = value;
            }
        }

        public string ConnectionName
        {
            get
            {
                return txtName.Text;
            }

            set
            {
                txtName.Text = value;
            }
        }

        /// <summary>
        /// Switches the dialog to viewing an existing comment; the text box is disabled but given
        /// the Window back color so it keeps its normal look, and isReadOnly stops OK from
        /// recording the text in the MRU.
        /// </summary>
        public void ReadOnly()
        {
            freWizardHeader1.SubTitle = UIResources.lblViewEntryComment;
            txtMessage.Enabled = false;
            txtMessage.BackColor = SystemColors.Window;
            txtMessage.DeselectAll();
            butLastComment.Visible = false;
            butLastComments.Visible = false;
            isReadOnly = true;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        /// <summary>
        /// Treats null, empty and whitespace-only text as empty; for example "\r\n  " becomes "   "
        /// and trims to "".
        /// </summary>
        private static bool IsEmpty(string s)
        {
            if (s == null)
            {
                return true;
            }

            return string.IsNullOrEmpty(s.Replace("\r\n", " ").Trim());
        }

        private void FrmConnectionLogMessage_Shown(object sender, EventArgs e)
        {
            txtMessage.DeselectAll();
            this.SetControlStates();
            txtMessage.Focus();

            // The tooltip previews the most recent comment that the Last Comment button would
            // insert.
            if (butLastComment.Enabled)
            {
                toolTip.SetToolTip(butLastComment, OptionManager.OptionExtension.LastOpenPromptMru.First);
            }
        }

        private void FrmConnectionLogOpenConnectionComment_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks any close not started by the OK or Cancel buttons, including the window close
            // box.
            if (!this.canClose)
            {
                e.Cancel = true;
            }
        }

        private void SetControlStates()
        {
            // OK is enabled for non-blank text, or for any text when a comment is not required.
            this.butOk.Enabled = !IsEmpty(txtMessage.Text) || !this.IsRequired;
            butLastComment.Enabled = !string.IsNullOrEmpty(OptionManager.OptionExtension.LastOpenPromptMru.First);
            this.butCancel.Enabled = true;
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.canClose = true;
        }

        private void butLastComment_Click(object sender, EventArgs e)
        {
            string lastChange = OptionManager.OptionExtension.LastOpenPromptMru.First;

            // An empty MRU entry leaves the current text untouched.
            if (!string.IsNullOrEmpty(lastChange))
            {
                this.txtMessage.Text = lastChange;
            }
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            this.canClose = true;
            if (!isReadOnly)
            {
                OptionManager.OptionExtension.LastOpenPromptMru.Add(txtMessage.Text);
                Daldevel.RemoteDesktopManager.Managers.OptionManager.SaveOptionExtension();
            }
        }

        private void txtMessage_TextChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.butCancel = new Button();
            this.butOk = new Button();
            this.pnlContainer = new OfficePanel();
            this.txtName = new TextBox();
            this.lblName = new Label();
            this.butLastComments = new Button();
            this.butLastComment = new Button();
            this.lblComment = new Label();
            this.txtMessage = new TextBox();
            this.freWizardHeader1 = new FreWizardHeader();
            this.toolTip = new ToolTip(this.components);
            this.horizontalPanel1 = new HorizontalPanel();
            this.pnlContainer.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();

            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(479, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(83, 26);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new EventHandler(this.butCancel_Click);

            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(390, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(83, 26);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new EventHandler(this.butOk_Click);

            this.pnlContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlContainer.BackColor = SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.txtName);
            this.pnlContainer.Controls.Add(this.lblName);
            this.pnlContainer.Controls.Add(this.butLastComments);
            this.pnlContainer.Controls.Add(this.butLastComment);
            this.pnlContainer.Controls.Add(this.lblComment);
            this.pnlContainer.Controls.Add(this.txtMessage);
            this.pnlContainer.Location = new Point(4, 67);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new Size(563, 203);
            this.pnlContainer.TabIndex = 1;

            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtName.Location = new Point(96, 7);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new Size(458, 21);
            this.txtName.TabIndex = 5;

            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(8, 11);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(34, 13);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Name";

            this.butLastComments.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butLastComments.Location = new Point(2, 146);
            this.butLastComments.Name = "butLastComments";
            this.butLastComments.Size = new Size(87, 26);
            this.butLastComments.TabIndex = 1;
            this.butLastComments.Text = "...";
            this.butLastComments.UseVisualStyleBackColor = true;
            this.butLastComments.Visible = false;

            this.butLastComment.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butLastComment.Location = new Point(2, 173);
            this.butLastComment.Name = "butLastComment";
            this.butLastComment.Size = new Size(87, 26);
            this.butLastComment.TabIndex = 2;
            this.butLastComment.Text = "Last Comment";
            this.butLastComment.UseVisualStyleBackColor = true;
            this.butLastComment.Click += new EventHandler(this.butLastComment_Click);

            this.lblComment.AutoSize = true;
            this.lblComment.Location = new Point(8, 39);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new Size(52, 13);
            this.lblComment.TabIndex = 0;
            this.lblComment.Text = "Comment";

            this.txtMessage.AcceptsReturn = true;
            this.txtMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMessage.Location = new Point(96, 35);
            this.txtMessage.MaxLength = 500;
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ScrollBars = ScrollBars.Both;
            this.txtMessage.Size = new Size(458, 161);
            this.txtMessage.TabIndex = 3;
            this.txtMessage.WordWrap = false;
            this.txtMessage.TextChanged += new EventHandler(this.txtMessage_TextChanged);

            this.freWizardHeader1.BackColor = SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader1.Dock = DockStyle.Top;
            this.freWizardHeader1.Font = new Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = Properties.Resources.DashboardNoteLarge;
            this.freWizardHeader1.Location = new Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new Size(571, 61);
            this.freWizardHeader1.SubTitle = "Enter a comment for the log";
            this.freWizardHeader1.TabIndex = 0;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Open session comment";

            this.horizontalPanel1.BackColor = Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new Point(0, 276);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new Size(571, 38);
            this.horizontalPanel1.TabIndex = 12;

            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(571, 314);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.horizontalPanel1);
            this.Name = "FrmConnectionLogOpenConnectionComment";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosing += new FormClosingEventHandler(this.FrmConnectionLogOpenConnectionComment_FormClosing);
            this.Shown += new EventHandler(this.FrmConnectionLogMessage_Shown);
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
