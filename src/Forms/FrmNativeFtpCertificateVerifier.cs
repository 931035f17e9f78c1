/*
 * Dialog that shows a server certificate's details and its validation problem, then records the
 * user's choice. The caller fills the string properties, which write straight into labels built by
 * AddRow, and may reveal the add-issuer check box. Accept sets Accepted and closes with OK. Reject
 * or Escape closes with Cancel and leaves Accepted false. After closing, Accepted and
 * AddIssuerCertificateAuthothorityToTrustedCaStore give the outcome.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Shows why a server certificate did not validate and lets the user accept it anyway, and, for
    /// an untrusted root, add its issuer to the trusted CA store.
    /// </summary>
    public class FrmNativeFtpCertificateVerifier : FrmBase
    {
        #region Fields

        private Button butAccept;
        private Button butReject;
        private CheckBox chkAddIssuer;
        private HorizontalPanel horizontalPanel;
        private TableLayoutPanel tblDetails;
        private TextBox txtProblem;
        private Label lblHostname;
        private Label lblIssuer;
        private Label lblSubject;
        private Label lblValidFrom;
        private Label lblValidTo;

        #endregion

        #region Properties

        /// <summary>
        /// Set only by the Accept button's handler. It stays false on Reject, Escape or closing the
        /// window.
        /// </summary>
        public bool Accepted { get; private set; }

        public bool AddIssuerCertificateAuthothorityToTrustedCaStore
        {
            // A tick on a hidden check box does not count, so adding the issuer is reported only
            // when the caller showed that option.
            get { return this.chkAddIssuer.Visible && this.chkAddIssuer.Checked; }
        }

        public string Hostname
        {
            get { return this.lblHostname.Text; }
            set { this.lblHostname.Text = value; }
        }

        public string Issuer
        {
            get { return this.lblIssuer.Text; }
            set { this.lblIssuer.Text = value; }
        }

        public string Problem
        {
            get { return this.txtProblem.Text; }
            set { this.txtProblem.Text = value; }
        }

        public bool ShowAddIssuerToTrustedCaStoreButton
        {
            get { return this.chkAddIssuer.Visible; }
            set { this.chkAddIssuer.Visible = value; }
        }

        public string Subject
        {
            get { return this.lblSubject.Text; }
            set { this.lblSubject.Text = value; }
        }

        public string ValidFrom
        {
            get { return this.lblValidFrom.Text; }
            set { this.lblValidFrom.Text = value; }
        }

        public string ValidTo
        {
            get { return this.lblValidTo.Text; }
            set { this.lblValidTo.Text = value; }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        /// <summary>
        /// Appends a caption label and a value label as a new row at index RowCount, then
        /// increments RowCount so the next call lands below. For example, starting at 0, five calls
        /// fill rows 0 to 4 and leave RowCount at 5. Returns the value label so its text can be set
        /// later.
        /// </summary>
        private static Label AddRow(TableLayoutPanel table, string caption, string name)
        {
            var label = new Label { AutoSize = true, Text = caption, Margin = new Padding(3, 4, 3, 4) };
            var value = new Label { AutoSize = true, Name = name, Margin = new Padding(3, 4, 3, 4) };
            table.Controls.Add(label, 0, table.RowCount);
            table.Controls.Add(value, 1, table.RowCount);
            table.RowCount++;
            return value;
        }

        /// <summary>
        /// The button's OK DialogResult closes the form only after this handler returns, so
        /// Accepted is already true when ShowDialog returns.
        /// </summary>
        private void ButAcceptClick(object sender, System.EventArgs e)
        {
            this.Accepted = true;
        }

        /// <summary>
        /// WinForms docks controls in reverse order of addition. The bottom panel, added last,
        /// takes the bottom edge first, then the problem box takes the top, and the details table
        /// fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtProblem = new TextBox();
            this.tblDetails = new TableLayoutPanel();
            this.chkAddIssuer = new CheckBox();
            this.horizontalPanel = new HorizontalPanel();
            this.butAccept = new Button();
            this.butReject = new Button();
            this.tblDetails.SuspendLayout();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();

            this.txtProblem.Dock = DockStyle.Top;
            this.txtProblem.Multiline = true;
            this.txtProblem.Name = "txtProblem";
            this.txtProblem.ReadOnly = true;
            this.txtProblem.ScrollBars = ScrollBars.Vertical;
            this.txtProblem.Size = new Size(480, 70);
            this.txtProblem.ForeColor = Color.Red;

            this.tblDetails.ColumnCount = 2;
            this.tblDetails.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblDetails.Dock = DockStyle.Fill;
            this.tblDetails.Name = "tblDetails";
            this.tblDetails.RowCount = 0;
            this.lblHostname = AddRow(this.tblDetails, "Host name", "lblHostname");
            this.lblSubject = AddRow(this.tblDetails, "Subject", "lblSubject");
            this.lblIssuer = AddRow(this.tblDetails, "Issuer", "lblIssuer");
            this.lblValidFrom = AddRow(this.tblDetails, "Valid from", "lblValidFrom");
            this.lblValidTo = AddRow(this.tblDetails, "Valid to", "lblValidTo");

            this.chkAddIssuer.AutoSize = true;
            this.chkAddIssuer.Location = new Point(8, 10);
            this.chkAddIssuer.Name = "chkAddIssuer";
            this.chkAddIssuer.Text = "Add the issuer to the trusted certificate authorities";
            this.chkAddIssuer.Visible = false;

            this.butAccept.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butAccept.DialogResult = DialogResult.OK;
            this.butAccept.Location = new Point(312, 6);
            this.butAccept.Name = "butAccept";
            this.butAccept.Size = new Size(80, 26);
            this.butAccept.Text = "Accept";
            this.butAccept.Click += this.ButAcceptClick;
            this.butReject.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butReject.DialogResult = DialogResult.Cancel;
            this.butReject.Location = new Point(398, 6);
            this.butReject.Name = "butReject";
            this.butReject.Size = new Size(80, 26);
            this.butReject.Text = "Reject";
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(490, 38);
            this.horizontalPanel.Controls.Add(this.chkAddIssuer);
            this.horizontalPanel.Controls.Add(this.butAccept);
            this.horizontalPanel.Controls.Add(this.butReject);

            this.CancelButton = this.butReject;
            this.ClientSize = new Size(490, 250);
            this.Controls.Add(this.tblDetails);
            this.Controls.Add(this.txtProblem);
            this.Controls.Add(this.horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNativeFtpCertificateVerifier";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Server certificate";
            this.tblDetails.ResumeLayout(false);
            this.tblDetails.PerformLayout();
            this.horizontalPanel.ResumeLayout(false);
            this.horizontalPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
