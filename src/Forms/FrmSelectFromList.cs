/*
 * Shows the rows of a DataTable in a read-only grid that selects one whole row at a time, under a
 * header set from the constructor. CurrentRow maps the grid's current row back to its DataRow, and
 * OK keeps the dialog open while that is null.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Dialog that lists the rows of a table under a title and subtitle; OK keeps the selected row
    /// (a double click on a row chooses it).
    /// </summary>
    public class FrmSelectFromList : FrmBorder
    {
        #region Fields

        private Button butCancel;
        private Button butOk;
        private DataGridView dataGridView;
        private FreWizardHeader freWizardHeader;
        private HorizontalPanel horizontalPanel;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The header and grid are created in DoInitializeComponent, which must already have run
        /// when this body executes.
        /// </summary>
        public FrmSelectFromList(string title, string subTitle, Image image, DataTable table)
        {
            this.freWizardHeader.Title = title;
            this.freWizardHeader.SubTitle = subTitle;
            this.freWizardHeader.Image = image;
            this.dataGridView.DataSource = table;
        }

        #endregion Constructors

        #region Properties

        public DataRow CurrentRow
        {
            get
            {
                DataGridViewRow row = this.dataGridView.CurrentRow;
                // Null with no current row, such as for an empty table, or when the row is not
                // bound to a DataRowView.
                DataRowView view = row == null ? null : row.DataBoundItem as DataRowView;
                return view == null ? null : view.Row;
            }
        }

        public DataGridView DataGridView
        {
            get { return this.dataGridView; }
        }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        #endregion Properties

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.freWizardHeader = new FreWizardHeader();
            this.dataGridView = new DataGridView();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            SuspendLayout();

            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Name = "freWizardHeader";

            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.CellDoubleClick += (sender, e) =>
            {
                if (e.RowIndex >= 0)
                {
                    this.butOk.PerformClick();
                }
            };

            this.butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(316, 8);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 23);
            this.butOk.Text = "OK";
            this.butOk.Click += (sender, e) =>
            {
                if (CurrentRow == null)
                {
                    CancelClose();
                }
            };

            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(397, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 23);
            this.butCancel.Text = "Cancel";

            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(484, 40);

            AcceptButton = this.butOk;
            CancelButton = this.butCancel;
            ClientSize = new Size(484, 361);
            Controls.Add(this.dataGridView);
            Controls.Add(this.horizontalPanel);
            Controls.Add(this.freWizardHeader);
            MinimizeBox = false;
            Name = "FrmSelectFromList";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
