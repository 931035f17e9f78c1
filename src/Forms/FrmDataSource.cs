/*
 * Dialog that edits a data source through a property grid bound to a clone, so Cancel leaves the
 * original alone. The OK handler checks that the clone's name is not blank. When the name is
 * blank, it shows a message and calls CancelClose. Otherwise it copies the clone into the original
 * with Assign. A data source with a LockUICode gets a disabled OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Edits the settings of one data source in a property grid. The grid works on a copy; OK
    /// writes the copy back into the data source (Assign), Cancel leaves it untouched. OK needs a
    /// name.
    /// </summary>
    public class FrmDataSource : FrmBorder
    {
        #region Fields

        private readonly BaseConnectionDataSource dataSource;
        private readonly BaseConnectionDataSource editedDataSource;
        private Button butCancel;
        private Button butOk;
        private FreWizardHeader freWizardHeader;
        private HorizontalPanel horizontalPanel;
        private PropertyGrid propertyGrid;

        #endregion Fields

        #region Constructors

        public FrmDataSource(BaseConnectionDataSource dataSource, DataSourceTabPageType tabPageType)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }

            this.dataSource = dataSource;
            // If Clone returns null, the grid edits the original directly and the Assign in
            // OnOkClick is skipped.
            this.editedDataSource = dataSource.Clone() ?? dataSource;
            CurrentDataSourceTabPageType = tabPageType;

            this.freWizardHeader.Title = dataSource.TypeName;
            this.freWizardHeader.SubTitle = dataSource.Name;
            this.propertyGrid.SelectedObject = this.editedDataSource;
            // Any non-empty LockUICode disables OK, so edits made in the grid can only be
            // discarded.
            this.butOk.Enabled = string.IsNullOrEmpty(dataSource.LockUICode);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Set only from the constructor argument; the form itself never reads it.
        /// </summary>
        public DataSourceTabPageType CurrentDataSourceTabPageType { get; private set; }

        public BaseConnectionDataSource DataSource
        {
            get { return this.dataSource; }
        }

        protected override Button AcceptButtonOverride
        {
            get { return this.butOk; }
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
            this.propertyGrid = new PropertyGrid();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            SuspendLayout();

            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Name = "freWizardHeader";

            this.propertyGrid.Dock = DockStyle.Fill;
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.ToolbarVisible = false;

            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(390, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(83, 26);
            this.butOk.Text = "OK";
            this.butOk.Click += OnOkClick;

            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(479, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(83, 26);
            this.butCancel.Text = "Cancel";

            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(571, 38);

            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(571, 500);
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.freWizardHeader);
            this.MinimumSize = new Size(450, 350);
            this.Name = "FrmDataSource";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Data Source";
            ResumeLayout(false);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // A null name counts as empty, and a name made only of spaces fails too.
            if (string.IsNullOrEmpty((this.editedDataSource.Name ?? string.Empty).Trim()))
            {
                UIManager.ShowValidationMessage(MsgResources.TheNameIsRequired, this.propertyGrid);
                // butOk carries DialogResult OK, so the close has to be stopped here for the user
                // to correct the name.
                CancelClose();
                return;
            }

            // The identity check skips Assign when the grid already edited the original.
            if (!ReferenceEquals(this.editedDataSource, this.dataSource))
            {
                this.editedDataSource.Assign(this.dataSource);
            }
        }

        #endregion Methods
    }
}
