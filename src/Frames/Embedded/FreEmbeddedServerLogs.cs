/*
 * Shows the server log entries returned by the given log manager in a read-only grid. They are
 * reloaded on Connect, on the Refresh button or on Enter in the filter box, whose text is the only
 * filter passed.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Log of a data source's server, in a tab: the entries read from the log manager, filtered
    /// by the text typed, reloaded on demand.
    /// </summary>
    public class FreEmbeddedServerLogs : FreEmbeddedView
    {
        #region Fields

        private readonly ILogMessageManager logMessageManager;
        private Button butRefresh;
        private DataGridView dgLogs;
        private TextBox txtFilter;

        #endregion Fields

        #region Constructors

        public FreEmbeddedServerLogs(ILogMessageManager logMessageManager)
        {
            this.logMessageManager = logMessageManager;
        }

        #endregion Constructors

        #region Methods

        public override bool Connect()
        {
            RefreshLogs();
            return true;
        }

        /// <summary>
        /// The grid is added before the panel, so the panel docks first at the top and the grid
        /// fills what remains.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            Panel pnlTop = new Panel();
            this.txtFilter = new TextBox();
            this.butRefresh = new Button();
            this.dgLogs = new DataGridView();
            SuspendLayout();

            pnlTop.Dock = DockStyle.Top;
            pnlTop.Height = 28;
            this.txtFilter.Location = new System.Drawing.Point(3, 3);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Width = 200;
            this.txtFilter.Tag = "[Value]";
            this.txtFilter.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    RefreshLogs();
                }
            };
            this.butRefresh.Location = new System.Drawing.Point(209, 2);
            this.butRefresh.Name = "butRefresh";
            this.butRefresh.Text = "Refresh";
            this.butRefresh.Click += (sender, e) => RefreshLogs();
            pnlTop.Controls.Add(this.txtFilter);
            pnlTop.Controls.Add(this.butRefresh);

            this.dgLogs.AllowUserToAddRows = false;
            this.dgLogs.AllowUserToDeleteRows = false;
            this.dgLogs.Dock = DockStyle.Fill;
            this.dgLogs.Name = "dgLogs";
            this.dgLogs.ReadOnly = true;

            Controls.Add(this.dgLogs);
            Controls.Add(pnlTop);
            ResumeLayout(false);
        }

        private void RefreshLogs()
        {
            if (this.logMessageManager == null)
            {
                return;
            }

            // An empty box sends null, so no text filter applies; the other five filters are
            // always null.
            string text = string.IsNullOrEmpty(this.txtFilter.Text) ? null : this.txtFilter.Text;
            this.dgLogs.DataSource = this.logMessageManager.GetServerLogs(null, null, null, null, null, text);
        }

        #endregion Methods
    }
}
