/*
 * Builds the context menu for a grid of connection log entries and sends its commands to
 * LogManager.Actions for the rows the user picked. The constructor wires captions, icons and click
 * handlers. Initialize then binds a DevExpress ColumnView and adds the items and export entries to
 * a ContextMenuStrip. SetControlStates adapts the items to the current row and offline mode.
 * Reloading the data is left to the owner, which subscribes to OnRefreshData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class LogGridMenuManager
    {
        /// <summary>
        /// Each item gets its localized caption and click handler here, so the items work as soon
        /// as Initialize adds them to a strip.
        /// </summary>
        public LogGridMenuManager()
        {
            this.MnuFocusConnection.Text = Properties.UIResources.mnuFocusConnection;
            this.MnuFocusConnection.Image = Properties.Resources.StatusConnectedSmall;
            this.MnuFocusConnection.Click += this.MnuFocusConnection_Click;

            this.MnuViewLogEntry.Text = Properties.UIResources.mnuViewLogEntry;
            this.MnuViewLogEntry.Click += this.MnuViewLogEntry_Click;

            this.MnuViewLogOpenPrompt.Text = Properties.UIResources.mnuViewLogOpenPrompt;
            this.MnuViewLogOpenPrompt.Click += this.MnuViewLogOpenOpenPrompt_Click;

            this.MnuViewLogClosePrompt.Text = Properties.UIResources.mnuViewLogClosePrompt;
            this.MnuViewLogClosePrompt.Click += this.MnuViewLogClosePrompt_Click;

            this.MnuFlagAsClosed.Text = Properties.UIResources.mnuFlagAsClosed;
            this.MnuFlagAsClosed.Click += this.MnuFlagAsClosed_Click;

            this.MnuEditLogEntryComment.Text = Properties.UIResources.mnuEditLogEntryComment;
            this.MnuEditLogEntryComment.Click += this.MnuEditLogEntryComment_Click;

            this.MnuEditLogClosePrompt.Text = Properties.UIResources.mnuEditLogClosePrompt;
            this.MnuEditLogClosePrompt.Click += this.MnuEditLogClosePrompt_Click;

            this.MnuEditLogOpenPrompt.Text = Properties.UIResources.mnuEditLogOpenPrompt;
            this.MnuEditLogOpenPrompt.Click += this.MnuEditLogOpenPrompt_Click;

            this.MnuRefresh.Text = Properties.UIResources.mnuRefresh;
            this.MnuRefresh.Image = Properties.Resources.RibbonRefreshSmall;
            this.MnuRefresh.Click += this.MnuRefresh_Click;
        }

        public ConnectionLog CurrentConnectionLog
        {
            get
            {
                ConnectionLog[] connectionLogs = this.CurrentConnectionLogs;

                // Single-row commands act on the first log in selection order; the result is null
                // when no usable row is selected or focused.
                return ArrayUtils.IsNullOrEmpty(connectionLogs) ? null : connectionLogs[0];
            }
        }

        public ConnectionLog[] CurrentConnectionLogs
        {
            get
            {
                // With no multi-row selection, the focused row is used instead, which gives zero
                // or one log.
                if (this.Grid.SelectedRowsCount == 0)
                {
                    ConnectionLog connectionLog = this.Grid.GetFocusedRow() as ConnectionLog;
                    return connectionLog == null ? new ConnectionLog[0] : new[] { connectionLog };
                }

                List<ConnectionLog> connectionLogs = new List<ConnectionLog>();

                for (int i = 0; i < this.Grid.SelectedRowsCount; i++)
                {
                    // Negative row handles are skipped, and so are rows whose object is not a
                    // ConnectionLog; for selected handles {-1, 3, 7}, only rows 3 and 7 are looked
                    // up.
                    if (this.Grid.GetSelectedRows()[i] >= 0)
                    {
                        ConnectionLog connectionLog = this.Grid.GetRow(this.Grid.GetSelectedRows()[i]) as ConnectionLog;

                        if (connectionLog != null)
                        {
                            connectionLogs.Add(connectionLog);
                        }
                    }
                }

                return connectionLogs.ToArray();
            }
        }

        /// <summary>
        /// Set by Initialize. The selection getters read it without a null check, so they need it
        /// to be set; SetControlStates returns early when it is null.
        /// </summary>
        public ColumnView Grid { get; set; }

        public readonly ToolStripMenuItem MnuEditLogClosePrompt = new ToolStripMenuItem();
        public readonly ToolStripMenuItem MnuEditLogEntryComment = new ToolStripMenuItem();
        public readonly ToolStripMenuItem MnuEditLogOpenPrompt = new ToolStripMenuItem();
        public readonly ToolStripMenuItem MnuFlagAsClosed = new ToolStripMenuItem();
        public readonly ToolStripMenuItem MnuFocusConnection = new ToolStripMenuItem();
        public readonly ToolStripMenuItem MnuRefresh = new ToolStripMenuItem();
        public readonly ToolStripMenuItem MnuViewLogClosePrompt = new ToolStripMenuItem();
        public readonly ToolStripMenuItem MnuViewLogEntry = new ToolStripMenuItem();
        public readonly ToolStripMenuItem MnuViewLogOpenPrompt = new ToolStripMenuItem();

        public readonly ToolStripSeparator Separator1 = new ToolStripSeparator();
        public readonly ToolStripSeparator Separator2 = new ToolStripSeparator();
        public readonly ToolStripSeparator Separator3 = new ToolStripSeparator();

        /// <summary>
        /// Builds a new array on each call; this order is the order on screen, with separators
        /// grouping the focus, view, edit and refresh commands.
        /// </summary>
        public ToolStripItem[] Menus
        {
            get
            {
                return new ToolStripItem[]
                {
                    this.MnuFocusConnection,
                    this.Separator1,
                    this.MnuViewLogEntry,
                    this.MnuViewLogOpenPrompt,
                    this.MnuViewLogClosePrompt,
                    this.Separator2,
                    this.MnuEditLogEntryComment,
                    this.MnuEditLogOpenPrompt,
                    this.MnuEditLogClosePrompt,
                    this.MnuFlagAsClosed,
                    this.Separator3,
                    this.MnuRefresh
                };
            }
        }

        /// <summary>
        /// Does nothing for a null log or a log without a ConnectionID; otherwise it finds the
        /// connection by ID and asks the main form, cast to IConnectionSource, to select it.
        /// </summary>
        public static void FocusConnection(ConnectionLog connectionLog)
        {
            if (connectionLog == null)
            {
                return;
            }

            if (connectionLog.ConnectionID != null)
            {
                ((IConnectionSource) UIManager.FrmMain).SelectConnection(ConnectionManager.FindConnection(connectionLog.ConnectionID.Value));
            }
        }

        /// <summary>
        /// Only drops the grid reference; the menu items and their handlers stay attached, and
        /// later SetControlStates calls return at once.
        /// </summary>
        public void Dispose()
        {
            this.Grid = null;
        }

        public void Initialize(ContextMenuStrip contextMenuStrip, ColumnView dataGridView)
        {
            // The grid must be assigned before the menu opens, because the item handlers read the
            // selection from it.
            this.Grid = dataGridView;
            contextMenuStrip.Items.AddRange(this.Menus);
            GridControlExportHelper.AddDataGridViewExportMenus(contextMenuStrip);
        }

        public void SetControlStates()
        {
            if (this.Grid == null)
            {
                return;
            }

            // Enablement is judged from the first log only, while Flag as closed acts on every
            // selected log; if the first log is closed and the second is open, the item is
            // disabled.
            ConnectionLog connectionLog = this.CurrentConnectionLog;

            // Flagging needs an open log (no EndDateTime) and online mode; editing the close
            // prompt needs a closed log, so for any one log at most one of the two is enabled.
            this.MnuFlagAsClosed.Enabled = connectionLog != null && !connectionLog.EndDateTime.HasValue && !OfflineManager.IsOffline;
            this.MnuEditLogEntryComment.Enabled = connectionLog != null && !OfflineManager.IsOffline;
            this.MnuEditLogOpenPrompt.Enabled = connectionLog != null && !OfflineManager.IsOffline;
            this.MnuEditLogClosePrompt.Enabled = connectionLog != null && connectionLog.EndDateTime.HasValue && !OfflineManager.IsOffline;
            // Viewing and focusing need only a log, so they stay available offline.
            this.MnuViewLogClosePrompt.Enabled = connectionLog != null;
            this.MnuViewLogOpenPrompt.Enabled = connectionLog != null;
            this.MnuViewLogEntry.Enabled = connectionLog != null;
            this.MnuFocusConnection.Enabled = connectionLog != null;

            // The data source setting hides only the two prompt editors; the entry comment
            // editor's visibility is not changed here.
            this.MnuEditLogOpenPrompt.Visible = ConnectionManager.DataSourceSettings.AllowLogCommentsEditing;
            this.MnuEditLogClosePrompt.Visible = ConnectionManager.DataSourceSettings.AllowLogCommentsEditing;
        }

        #region OnRefreshData

        public event EventHandler OnRefreshData;

        private void InvokeOnRefreshData()
        {
            // Copying the delegate to a local before the null check stops a concurrent unsubscribe
            // from causing a null invocation.
            var handler = this.OnRefreshData;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// The edit and view handlers pass only the first selected log, which is null when nothing
        /// is selected; none of them raises OnRefreshData.
        /// </summary>
        private void MnuEditLogClosePrompt_Click(object sender, EventArgs e)
        {
            LogManager.Actions.EditLogClosePrompt(this.CurrentConnectionLog);
        }

        private void MnuEditLogEntryComment_Click(object sender, EventArgs e)
        {
            LogManager.Actions.EditLogEntryComment(this.CurrentConnectionLog);
        }

        private void MnuEditLogOpenPrompt_Click(object sender, EventArgs e)
        {
            LogManager.Actions.EditLogOpenPrompt(this.CurrentConnectionLog);
        }

        private void MnuFlagAsClosed_Click(object sender, EventArgs e)
        {
            // Each selected log is flagged in turn, and then one refresh notification follows for
            // the whole batch.
            foreach (ConnectionLog connectionLog in this.CurrentConnectionLogs)
            {
                LogManager.Actions.FlagAsClosed(connectionLog);
            }

            this.RefreshData();
        }

        private void MnuFocusConnection_Click(object sender, EventArgs e)
        {
            FocusConnection(this.CurrentConnectionLog);
        }

        private void MnuRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        private void MnuViewLogClosePrompt_Click(object sender, EventArgs e)
        {
            LogManager.Actions.ViewLogClosePrompt(this.CurrentConnectionLog);
        }

        private void MnuViewLogEntry_Click(object sender, EventArgs e)
        {
            LogManager.Actions.ViewLogEntry(this.CurrentConnectionLog);
        }

        private void MnuViewLogOpenOpenPrompt_Click(object sender, EventArgs e)
        {
            LogManager.Actions.ViewLogOpenPrompt(this.CurrentConnectionLog);
        }

        /// <summary>
        /// Refreshing only raises OnRefreshData; with no subscribers, nothing reloads.
        /// </summary>
        private void RefreshData()
        {
            this.InvokeOnRefreshData();
        }
    }
}
