/*
 * Dialog listing client certificates under a leading "(None)" row that has no Tag. LoadData fills
 * the list and preselects a row. The Certificate property maps the selected row back to its Tag,
 * so the None row and an empty selection both give null. Double-clicking a row acts like OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Rebex.Security.Certificates;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Lets the user pick the client certificate to send when a server asks for one; the first row
    /// sends none.
    /// </summary>
    public class FrmNativeFtpRequestHandler : FrmBase
    {
        #region Fields

        private Button butCancel;
        private Button butOk;
        private ColumnHeader colExpires;
        private ColumnHeader colIssuer;
        private ColumnHeader colSubject;
        private HorizontalPanel horizontalPanel;
        private ListView lvCertificates;

        #endregion

        #region Properties

        /// <summary>
        /// The chosen certificate, or null for none.
        /// </summary>
        public Certificate Certificate
        {
            get
            {
                // With no row selected, the result is the same as choosing None.
                if (this.lvCertificates.SelectedItems.Count == 0)
                {
                    return null;
                }

                // The None row's Tag is null, so the cast yields null exactly as for no selection.
                return this.lvCertificates.SelectedItems[0].Tag as Certificate;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the list on each call: the None row first, then one row per certificate in the
        /// given order, each tagged with its certificate. The array must not be null, because
        /// foreach over null throws.
        /// </summary>
        public void LoadData(Certificate[] certificates)
        {
            this.lvCertificates.BeginUpdate();
            this.lvCertificates.Items.Clear();
            this.lvCertificates.Items.Add(new ListViewItem(new[] { "(None)", string.Empty, string.Empty }));
            foreach (Certificate certificate in certificates)
            {
                // The expiry is shown as a short date in the current culture.
                var item = new ListViewItem(new[] { certificate.GetSubjectName(), certificate.GetIssuerName(), certificate.GetExpirationDate().ToShortDateString() });
                item.Tag = certificate;
                this.lvCertificates.Items.Add(item);
            }

            // Selects the first real certificate when there is one, otherwise the None row. For
            // example, two certificates fill rows 0 to 2 and row 1 is selected.
            this.lvCertificates.Items[this.lvCertificates.Items.Count > 1 ? 1 : 0].Selected = true;
            this.lvCertificates.EndUpdate();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lvCertificates = new ListView();
            this.colSubject = new ColumnHeader();
            this.colIssuer = new ColumnHeader();
            this.colExpires = new ColumnHeader();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.horizontalPanel.SuspendLayout();
            this.SuspendLayout();

            this.colSubject.Text = "Subject";
            this.colSubject.Width = 220;
            this.colIssuer.Text = "Issuer";
            this.colIssuer.Width = 180;
            this.colExpires.Text = "Expires";
            this.colExpires.Width = 90;
            this.lvCertificates.Columns.AddRange(new[] { this.colSubject, this.colIssuer, this.colExpires });
            this.lvCertificates.Dock = DockStyle.Fill;
            this.lvCertificates.FullRowSelect = true;
            this.lvCertificates.HideSelection = false;
            this.lvCertificates.MultiSelect = false;
            this.lvCertificates.Name = "lvCertificates";
            this.lvCertificates.View = View.Details;
            this.lvCertificates.DoubleClick += (sender, e) => this.butOk.PerformClick();

            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(334, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(80, 26);
            this.butOk.Text = "OK";
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(420, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(80, 26);
            this.butCancel.Text = "Cancel";
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(512, 38);
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);

            this.AcceptButton = this.butOk;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(512, 260);
            this.Controls.Add(this.lvCertificates);
            this.Controls.Add(this.horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmNativeFtpRequestHandler";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Client certificate";
            this.horizontalPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
