/*
 * Shows the to-do items of the data source in a read-only grid, loaded on Connect and on each
 * Refresh click.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// The to-do items of every entry of the data source, in a tab.
    /// </summary>
    public class FreEmbeddedGlobalTodoList : FreEmbeddedView
    {
        #region Fields

        private ToolStripButton butRefresh;
        private DataGridView dgItems;
        private ToolStrip tsCommands;

        #endregion

        #region Constructors

        /// <summary>
        /// The tab text is fixed because the view is tied to no single entry.
        /// </summary>
        public FreEmbeddedGlobalTodoList()
        {
            this.Text = "To do";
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
            this.Name = "FreEmbeddedGlobalTodoList";
        }

        private void RefreshItems()
        {
            if (ConnectionManager.DataSource == null)
            {
                this.dgItems.DataSource = null;
                return;
            }

            this.dgItems.DataSource = TodoManager.GetTodos(new TodoFilter());
        }

        #endregion
    }
}
