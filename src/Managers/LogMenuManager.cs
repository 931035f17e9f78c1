/*
 * Builds the context menu for a grid of connection log rows and routes each command to
 * LogManager.Actions. The constructor sets text, images and click handlers. Initialize must then
 * be called with the owning ContextMenuStrip and DataGridView, since every selection lookup reads
 * from Grid. SetControlStates recomputes which items are enabled and visible from the selected row
 * and the offline state. The refresh commands do no work themselves; they raise OnRefreshData so
 * the host can reload the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public class LogMenuManager
	{
		#region MenuItems

		public readonly ToolStripMenuItem MnuEditLogEntryComment = new ToolStripMenuItem();
		public readonly ToolStripMenuItem MnuEditLogClosePrompt = new ToolStripMenuItem();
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

		#endregion

		public LogMenuManager()
		{
			MnuFocusConnection.Text = UIResources.mnuFocusConnection;
			MnuFocusConnection.Image = Resources.StatusConnectedSmall;
			MnuFocusConnection.Click += MnuFocusConnection_Click;

			MnuViewLogEntry.Text = UIResources.mnuViewLogEntry;
			MnuViewLogEntry.Click += MnuViewLogEntry_Click;

			MnuViewLogOpenPrompt.Text = UIResources.mnuViewLogOpenPrompt;
			MnuViewLogOpenPrompt.Click += MnuViewLogOpenOpenPrompt_Click;

			MnuViewLogClosePrompt.Text = UIResources.mnuViewLogClosePrompt;
			MnuViewLogClosePrompt.Click += MnuViewLogClosePrompt_Click;

			MnuFlagAsClosed.Text = UIResources.mnuFlagAsClosed;
			MnuFlagAsClosed.Click += MnuFlagAsClosed_Click;

			MnuEditLogEntryComment.Text = UIResources.mnuEditLogEntryComment;
			MnuEditLogEntryComment.Click += MnuEditLogEntryComment_Click;

			MnuEditLogClosePrompt.Text = UIResources.mnuEditLogClosePrompt;
			MnuEditLogClosePrompt.Click += MnuEditLogClosePrompt_Click;

			MnuEditLogOpenPrompt.Text = UIResources.mnuEditLogOpenPrompt;
			MnuEditLogOpenPrompt.Click += MnuEditLogOpenPrompt_Click;

			MnuRefresh.Text = UIResources.mnuRefresh;
			MnuRefresh.Image = Resources.RibbonRefreshSmall;
			MnuRefresh.Click += MnuRefresh_Click;
		}

		#region Events

		public event EventHandler OnRefreshData;

		#endregion

		#region Properties

		/// <summary>
		/// Wraps every selected row in a ConnectionLog, and returns null rather than an empty array
		/// when nothing is selected.
		/// </summary>
		public ConnectionLog[] CurrentConnectionLogs
		{
            get
            {
                var dataRows = DataGridViewHelper.GetSelectedDataRowViews(Grid);
                if (dataRows.IsNullOrEmpty())
                    return null;

                var list = new System.Collections.Generic.List<ConnectionLog>();
                foreach (var dataRowView in dataRows)
                {
                    list.Add(new ConnectionLog(dataRowView.Row));
                }

                return list.ToArray();
            }
		}

	    /// <summary>
	    /// Uses the single selected row view from DataGridViewHelper and returns null when there is
	    /// none; each read builds a new ConnectionLog.
	    /// </summary>
	    public ConnectionLog CurrentConnectionLog
		{
			get
			{
				var dataRow = DataGridViewHelper.GetSelectedDataRowView(Grid);
			    return dataRow == null ? null : new ConnectionLog(dataRow.Row);
			}
		}

		public DataGridView Grid { get; set; }

		/// <summary>
		/// Builds a new array on each call but always holds the same item instances, in display
		/// order, with separators between the focus, view, edit and refresh groups.
		/// </summary>
		public ToolStripItem[] Menus
		{
			get
			{
				return new ToolStripItem[]
							{
								MnuFocusConnection,
								Separator1,
								MnuViewLogEntry,
								MnuViewLogOpenPrompt,
								MnuViewLogClosePrompt,
								Separator2,
								MnuEditLogEntryComment,
								MnuEditLogOpenPrompt,
								MnuEditLogClosePrompt,
								MnuFlagAsClosed,
								Separator3,
								MnuRefresh
							};
			}
		}

		#endregion

		#region Methods

        /// <summary>
        /// Static, so it can be called with any row view. The row must have a "ConnectionID"
        /// column, whose value is turned into a string and looked up through ConnectionManager; the
        /// main form, cast to IConnectionSource, is then asked to select that connection. A null
        /// row does nothing.
        /// </summary>
        public static void FocusConnection(DataRowView dataRow)
		{
			if (dataRow == null)
				return;

		    var connectionId = dataRow["ConnectionID"].ToString();

            ((IConnectionSource) UIManager.FrmMain).SelectConnection(ConnectionManager.FindConnection(connectionId));
		}

		/// <summary>
		/// Only drops the grid reference; the menu items and their click handlers stay attached.
		/// </summary>
		public void Dispose()
		{
			Grid = null;
		}

		public void Initialize(ContextMenuStrip contextMenuStrip, DataGridView dataGridView)
		{
			Grid = dataGridView;
			// Adds the log items first, then appends the export items from
			// DataGridViewExportHelper after them.
			contextMenuStrip.Items.AddRange(Menus);
			DataGridViewExportHelper.AddDataGridViewExportMenus(contextMenuStrip);
		}

		public void SetControlStates()
		{
			// Until Initialize has set Grid, the item states are left as they are.
			if (Grid == null)
				return;

			var dataLog = CurrentConnectionLog;

			// Flag as closed needs an open log with no EndDateTime, while editing the close prompt
			// needs a closed log with EndDateTime set. Every edit item is also disabled while
			// OfflineManager reports offline, whereas the view and focus items only need a
			// selected log.
			MnuFlagAsClosed.Enabled = dataLog != null && !dataLog.EndDateTime.HasValue && !OfflineManager.IsOffline;
			MnuEditLogEntryComment.Enabled = dataLog != null && !OfflineManager.IsOffline;
			MnuEditLogOpenPrompt.Enabled = dataLog != null && !OfflineManager.IsOffline;
			MnuEditLogClosePrompt.Enabled = dataLog != null && dataLog.EndDateTime.HasValue && !OfflineManager.IsOffline;
			MnuViewLogClosePrompt.Enabled = dataLog != null;
			MnuViewLogOpenPrompt.Enabled = dataLog != null;
			MnuViewLogEntry.Enabled = dataLog != null;
			MnuFocusConnection.Enabled = dataLog != null;
			// The prompt editors are hidden, not just disabled, when the data source settings
			// disallow log comment editing; the entry comment editor stays visible.
			MnuEditLogOpenPrompt.Visible = ConnectionManager.DataSourceSettings.AllowLogCommentsEditing;
			MnuEditLogClosePrompt.Visible = ConnectionManager.DataSourceSettings.AllowLogCommentsEditing;
		}

		private void InvokeOnRefreshData()
		{
			// Copies the delegate to a local, so a handler removed on another thread between the
			// null check and the call cannot cause a null invocation.
			var onRefreshData = OnRefreshData;
			if (onRefreshData != null)
			{
				onRefreshData(this, EventArgs.Empty);
			}
		}

		private void MnuEditLogEntryComment_Click(object sender, EventArgs e)
		{
			LogManager.Actions.EditLogEntryComment(CurrentConnectionLog);
		}

		private void MnuEditLogClosePrompt_Click(object sender, EventArgs e)
		{
			LogManager.Actions.EditLogClosePrompt(CurrentConnectionLog);
		}

		private void MnuEditLogOpenPrompt_Click(object sender, EventArgs e)
		{
			LogManager.Actions.EditLogOpenPrompt(CurrentConnectionLog);
		}

		private void MnuFlagAsClosed_Click(object sender, EventArgs e)
		{
			// Unlike the other commands, this one acts on every selected row, then refreshes once
			// after all the logs are flagged.
			foreach (var connectionLog in CurrentConnectionLogs)
			{
                LogManager.Actions.FlagAsClosed(connectionLog);
			}
			RefreshData();
		}

		private void MnuFocusConnection_Click(object sender, EventArgs e)
		{
			FocusConnection(DataGridViewHelper.GetSelectedDataRowView(Grid));
		}

		private void MnuRefresh_Click(object sender, EventArgs e)
		{
			RefreshData();
		}

		private void MnuViewLogClosePrompt_Click(object sender, EventArgs e)
		{
            LogManager.Actions.ViewLogClosePrompt(CurrentConnectionLog);
		}

		private void MnuViewLogEntry_Click(object sender, EventArgs e)
		{
            LogManager.Actions.ViewLogEntry(CurrentConnectionLog);
		}

		private void MnuViewLogOpenOpenPrompt_Click(object sender, EventArgs e)
		{
            LogManager.Actions.ViewLogOpenPrompt(CurrentConnectionLog);
		}

		private void RefreshData()
		{
			InvokeOnRefreshData();
		}

		#endregion
	}
}
