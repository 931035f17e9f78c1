/*
 * Collects a log comment in a dialog with a header, a read-only name box, a one-line message of at
 * most 255 characters and a multiline notes box. Each message edit reruns SetControlStates, so OK
 * is enabled only while the trimmed message is non-empty. The canClose flag, set by either
 * button's click and cleared after every closing attempt, lets OnFormClosing tell a button close
 * from a title-bar or keyboard close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for a comment to add to an entry's log: a short message and optional notes.
    /// OK needs a non-blank message. The title bar's close button closes the form only when
    /// AllowXCancel is set; otherwise only OK and Cancel close it.
    /// </summary>
    public class FrmConnectionLogComment : FrmBorder
    {
        #region Fields

        private Button butCancel;
        private Button butOk;
        private bool canClose;
        private FreWizardHeader freWizardHeader;
        private HorizontalPanel horizontalPanel;
        private Label lblMessage;
        private Label lblName;
        private Label lblNotes;
        private OfficePanel pnlContainer;
        private TextBox txtMessage;
        private TextBox txtName;
        private TextBox txtNotes;

        #endregion Fields

        #region Properties

        public bool AllowXCancel { get; set; }

        public string Message
        {
            get { return this.txtMessage.Text; }
            set { this.txtMessage.Text = value; }
        }

        public string Notes
        {
            get { return this.txtNotes.Text; }
            set { this.txtNotes.Text = value; }
        }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Shows the entry name, followed by the session's start and end times when a start is given.
        /// </summary>
        public void LoadDataInControls(string connectionName, DateTime? startDateTime, DateTime? endDateTime)
        {
            this.txtName.Text = startDateTime.HasValue
                ? string.Format("{0} ({1:g} - {2:g})", connectionName, startDateTime.Value, endDateTime ?? DateTime.Now)
                : connectionName;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.freWizardHeader = new FreWizardHeader();
            this.pnlContainer = new OfficePanel();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblMessage = new Label();
            this.txtMessage = new TextBox();
            this.lblNotes = new Label();
            this.txtNotes = new TextBox();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            SuspendLayout();

            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Title = "Comment";
            this.freWizardHeader.SubTitle = "Add a comment to the entry log";

            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(8, 11);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name";
            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtName.Location = new Point(96, 7);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new Size(458, 21);

            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new Point(8, 39);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "Comment";
            this.txtMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMessage.Location = new Point(96, 35);
            this.txtMessage.MaxLength = 255;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new Size(458, 21);
            this.txtMessage.TextChanged += (sender, e) => SetControlStates();

            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new Point(8, 67);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Text = "Notes";
            this.txtNotes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtNotes.Location = new Point(96, 63);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = ScrollBars.Vertical;
            this.txtNotes.Size = new Size(458, 130);

            this.pnlContainer.Controls.Add(this.lblName);
            this.pnlContainer.Controls.Add(this.txtName);
            this.pnlContainer.Controls.Add(this.lblMessage);
            this.pnlContainer.Controls.Add(this.txtMessage);
            this.pnlContainer.Controls.Add(this.lblNotes);
            this.pnlContainer.Controls.Add(this.txtNotes);
            this.pnlContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlContainer.Location = new Point(4, 67);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new Size(563, 203);

            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(390, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(83, 26);
            this.butOk.Text = "OK";
            this.butOk.Click += (sender, e) => this.canClose = true;

            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(479, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(83, 26);
            this.butCancel.Text = "Cancel";
            this.butCancel.Click += (sender, e) => this.canClose = true;

            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(571, 38);

            this.AcceptButton = this.butOk;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(571, 314);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.freWizardHeader);
            this.MinimumSize = new Size(450, 300);
            this.Name = "FrmConnectionLogComment";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Comment";
            ResumeLayout(false);

            SetControlStates();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // Only user closes such as the title-bar X are blocked; closes for other reasons pass,
            // and a button click or AllowXCancel lets a user close go through.
            if (e.CloseReason == CloseReason.UserClosing && !this.canClose && !this.AllowXCancel)
            {
                e.Cancel = true;
            }

            // Cleared on every attempt, so a button click whose close is cancelled elsewhere does
            // not let a later X close slip through.
            this.canClose = false;
        }

        private void SetControlStates()
        {
            this.butOk.Enabled = this.txtMessage.Text.Trim().Length > 0;
        }

        #endregion Methods
    }
}
