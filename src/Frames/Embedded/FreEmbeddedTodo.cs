using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// The to-do items of an entry, in a tab.
    /// </summary>
    public class FreEmbeddedTodo : FreEmbeddedView
    {
        #region Fields

        private readonly Connection connection;
        private ToolStripButton butRefresh;
        private DataGridView dgItems;
        private ToolStrip tsCommands;

        #endregion

        #region Constructors

        public FreEmbeddedTodo(Connection connection)
        {
            this.connection = connection;
            this.Text = connection == null ? "To do" : connection.Name;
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
            this.Name = "FreEmbeddedTodo";
        }

        private void RefreshItems()
        {
            if (ConnectionManager.DataSource == null || this.connection == null)
            {
                this.dgItems.DataSource = null;
                return;
            }

            this.dgItems.DataSource = TodoManager.GetTodos(new TodoFilter { ConnectionID = this.connection.ID });
        }

        #endregion
    }
}
