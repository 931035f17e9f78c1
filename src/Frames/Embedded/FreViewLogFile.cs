/*
 * Lists the local log in a read-only grid under a toolbar. Connect, the Refresh button, Enter in
 * the filter box and a confirmed Clear all go through RefreshLogs. RefreshLogs reloads the grid
 * using the filter text as the message filter. Cell formatting turns the stored type numbers into
 * text.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources.Filters;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// The application log kept in the local log database, in a tab: the entries filtered by
    /// the text typed, reloaded and cleared on demand.
    /// </summary>
    public class FreViewLogFile : FreEmbeddedView
    {
        #region Fields

        private ToolStrip tsLog;
        private ToolStripTextBox txtFilter;
        private ToolStripButton butRefresh;
        private ToolStripButton butClear;
        private DataGridView dgLogs;

        #endregion

        #region Methods

        public override bool Connect()
        {
            this.RefreshLogs();
            // Returns true even when loading fails, because RefreshLogs reports its own errors;
            // the view stays open.
            return true;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tsLog = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Name = "tsLog" };
            this.txtFilter = new ToolStripTextBox { Name = "txtFilter", Width = 200 };
            this.txtFilter.KeyDown += (sender, e) =>
                {
                    if (e.KeyCode == Keys.Enter)
                    {
                        this.RefreshLogs();
                    }
                };
            this.butRefresh = new ToolStripButton { Name = "butRefresh", Text = "Refresh" };
            this.butRefresh.Click += (sender, e) => this.RefreshLogs();
            this.butClear = new ToolStripButton { Name = "butClear", Text = "Clear" };
            this.butClear.Click += this.butClear_Click;
            this.tsLog.Items.AddRange(new ToolStripItem[] { this.txtFilter, this.butRefresh, this.butClear });

            this.dgLogs = new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, Dock = DockStyle.Fill, Name = "dgLogs", ReadOnly = true };
            UIManager.InitializeLocalLogDataGridView(this.dgLogs);
            this.dgLogs.CellFormatting += this.dgLogs_CellFormatting;

            this.Controls.Add(this.dgLogs);
            this.Controls.Add(this.tsLog);
            this.Name = "FreViewLogFile";
            this.Text = "Application Log";
        }

        private void butClear_Click(object sender, EventArgs e)
        {
            // Declining the confirmation deletes nothing and leaves the grid as it is.
            if (!UIManager.ShowConfirmationMessage("Delete every entry of the application log?"))
            {
                return;
            }

            LocalLogManager.DeleteAllLogs();
            this.RefreshLogs();
        }

        private void dgLogs_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Skips row headers (negative column index), every other column and empty cells,
            // leaving them to default formatting.
            if (e.ColumnIndex < 0 || this.dgLogs.Columns[e.ColumnIndex].Name != "colType" || e.Value == null || e.Value == DBNull.Value)
            {
                return;
            }

            e.Value = LocalLogManager.GetEnumTypeText(Convert.ToInt32(e.Value));
            // Tells the grid the text is final so it does not convert the value again.
            e.FormattingApplied = true;
        }

        private void RefreshLogs()
        {
            try
            {
                // On any exception the message is shown and the grid keeps its previous rows.
                this.dgLogs.DataSource = LocalLogManager.SelectLog(new LocalLogFilter { Message = this.txtFilter.Text });
            }
            catch (Exception ex)
            {
                UIManager.ShowErrorMessage(ex.Message);
            }
        }

        #endregion
    }
}
