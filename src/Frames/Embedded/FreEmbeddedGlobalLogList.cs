/*
 * Shows the log of the whole data source in a read-only grid, loaded on Connect and on each
 * Refresh click.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// The log of every entry of the data source, in a tab.
    /// </summary>
    public class FreEmbeddedGlobalLogList : FreEmbeddedView
    {
        #region Fields

        private ToolStripButton butRefresh;
        private DataGridView dgItems;
        private ToolStrip tsCommands;

        #endregion

        #region Constructors

        public FreEmbeddedGlobalLogList()
        {
            this.Text = "Log";
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            this.RefreshItems();
            return true;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.dgItems = new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, Dock = DockStyle.Fill, Name = "dgItems", ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            this.butRefresh = new ToolStripButton { Name = "butRefresh", Text = "Refresh" };
            this.butRefresh.Click += (sender, e) => this.RefreshItems();
            this.tsCommands = new ToolStrip { Name = "tsCommands" };
            this.tsCommands.Items.Add(this.butRefresh);
            this.Controls.Add(this.dgItems);
            this.Controls.Add(this.tsCommands);
            this.Name = "FreEmbeddedGlobalLogList";
        }

        private void RefreshItems()
        {
            BaseConnectionDataSource dataSource = ConnectionManager.DataSource;
            // With no data source, no log, or a log that is not supported, the grid is emptied and
            // no error is shown.
            if (dataSource == null || dataSource.Log == null || !dataSource.Log.IsSupported)
            {
                this.dgItems.DataSource = null;
                return;
            }

            // A new, unchanged LogFilter is passed, so the list holds whatever that default filter
            // selects.
            this.dgItems.DataSource = dataSource.Log.GetLog(new LogFilter());
        }

        #endregion
    }
}
