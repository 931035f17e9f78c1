/*
 * Lists connections in read-only grids, one tab per connection type, and lets the user open the
 * selected connection for editing. DoInitializeComponent builds the controls and fills five
 * SortableBindingLists from ConnectionManager.ConnectionWithSubConnections. When the form is
 * shown, SetControlStates binds those lists to the grids' binding sources, sets up each grid
 * through UIManager and removes tabs that have nothing to show. The Current* properties resolve
 * the selected tab to its grid, current row and connection, which the edit actions and
 * NotifyCurrentConnectionListChanged rely on. Each grid's CellPainting handler keeps its own
 * cached index of the PasswordStrengthValue column so that column can be custom-painted.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSecurityGroupReport : FrmBorder
    {
	    public FrmSecurityGroupReport()
	    {
	    }

	    public bool ContentFocused
        {
            get
            {
                return CurrentDataGridView.ContainsFocus;
            }
        }

        public Connection CurrentConnection
        {
            get
            {
                // Null when the selected grid has no current row, or when that row's item is not a
                // SecurityGroupEntry.
                SecurityGroupEntry securityGroupEntry = CurrentSecurityGroupEntry;
                return securityGroupEntry == null ? null : securityGroupEntry.Connection;
            }
        }

        public DataGridView CurrentDataGridView
        {
            get
            {
                // Maps the selected tab page to the grid it holds, and returns null when no branch
                // matches.
                TabPage selectedTab = tabControl.SelectedTab;

                if (selectedTab == tpSession)
                    return dgSession;

                if (selectedTab == tpDataEntry)
                    return dgDataEntry;

                if (selectedTab == tpCredential)
                    return dgCredential;
            
                if (selectedTab == tpVPN)
                    return dgVPN;

				if (selectedTab == tpMacroScriptTool)
					return dgMacrosScriptsTools;

                return null;
            }
        }

        public SecurityGroupEntry CurrentSecurityGroupEntry
        {
            get
            {
                DataGridView dataGridView = CurrentDataGridView;

                // DataBoundItem is the list item behind the row, taken from the bound
                // SortableBindingList.
                var connection = dataGridView.CurrentRow == null ? null : dataGridView.CurrentRow.DataBoundItem as SecurityGroupEntry;

                return connection;
            }
        }

		protected override string PlacementID
		{
			get { return DefaultPlacementID; }
		}

		public void FocusList()
		{
			CurrentDataGridView.Select();
		}

        /// <summary>
        /// Refreshes the selected entry from the live connection list and repaints only its row.
        /// </summary>
        public void NotifyCurrentConnectionListChanged()
        {
            var c = CurrentSecurityGroupEntry;

            if (c == null)
            {
                return;
            }

            // Matches by ID; FirstOrDefault yields null when the connection is no longer in the
            // list, and that null is passed to Update as is.
            Connection updated = ConnectionManager.Connections.Where(t => t.ID == c.Connection.ID).FirstOrDefault();

            c.Update(updated);

            var dg = CurrentDataGridView;

            if (dg == null)
            {
                return;
            }

            if (dg.CurrentRow == null)
            {
                return;
            }

            dg.InvalidateRow(dg.CurrentRow.Index);
        }

        /// <summary>
        /// The lists are only filled here; they are attached to the binding sources later, in
        /// SetControlStates on Shown.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();
            SetDataSources();
        }


	    /// <summary>
	    /// One list per tab; each SecurityGroupEntry wraps one connection.
	    /// </summary>
	    private readonly SortableBindingList<SecurityGroupEntry> credential = new SortableBindingList<SecurityGroupEntry>();
	    private readonly SortableBindingList<SecurityGroupEntry> dataEntry = new SortableBindingList<SecurityGroupEntry>();
	    private readonly SortableBindingList<SecurityGroupEntry> session = new SortableBindingList<SecurityGroupEntry>();
        private readonly SortableBindingList<SecurityGroupEntry> vpn = new SortableBindingList<SecurityGroupEntry>();
		private readonly SortableBindingList<SecurityGroupEntry> macroScriptTool = new SortableBindingList<SecurityGroupEntry>();

		/// <summary>
		/// Per-grid column index of PasswordStrengthValue, -1 until CellPainting finds it.
		/// </summary>
		private int credentialIndex = -1;
	    private int dataEntryIndex = -1;
	    private int sessionIndex = -1;
        private int vpnIndex = -1;
		private int macroScriptToolIndex = -1;

        private void CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header, so double-clicking a header does not open the
            // editor.
            if (e.RowIndex == -1)
            {
                return;
            }

            // Edits the current row of the selected tab, not the row index passed in e.
            ActionManager.EditConnection(new VirtualConnectionSource(CurrentConnection));
        }

        /// <summary>
        /// Finds the password strength column once and paints its integer cells. For example, with
        /// index -1, painting the header of column 3 whose DataPropertyName is
        /// PasswordStrengthValue returns 3. Later cells in column 3 whose Value is an int go to
        /// PasswordQualityEstimator. The header cell itself is skipped because its value is not an
        /// int.
        /// </summary>
        private int CellPainting(DataGridView dataGridView, DataGridViewCellPaintingEventArgs e, int index)
        {
            if (index == -1 && dataGridView.Columns[e.ColumnIndex].DataPropertyName == "PasswordStrengthValue")
            {
                index = e.ColumnIndex;
            }

            if (e.ColumnIndex == index && e.Value is int)
            {
                PasswordQualityEstimator.PaintGridCell(dataGridView, e);
            }

            return index;
        }

        private void FrmSecurityGroupReport_Shown(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void SetControlStates()
        {
            // Binding happens here, after the lists were filled in DoInitializeComponent.
            bsSession.DataSource = session;
            bsDataEntry.DataSource = dataEntry;
            bsCredential.DataSource = credential;
            bsVPN.DataSource = vpn;
			bsMacroScriptTool.DataSource = macroScriptTool;

			UIManager.InitializeSecurityGroupDataGridView(dgSession);
			UIManager.InitializeSecurityGroupDataGridView(dgDataEntry);
			UIManager.InitializeSecurityGroupDataGridView(dgCredential);
            UIManager.InitializeSecurityGroupDataGridView(dgVPN);
			UIManager.InitializeSecurityGroupDataGridView(dgMacrosScriptsTools);

            // An empty tab is removed, disposed and its field set to null, so CurrentDataGridView
            // can no longer match it.
            if (dataEntry.Count == 0)
            {
                tabControl.TabPages.Remove(tpDataEntry);
                tpDataEntry.Dispose();
                tpDataEntry = null;
            }

            if (credential.Count == 0)
            {
                tabControl.TabPages.Remove(tpCredential);
                tpCredential.Dispose();
                tpCredential = null;
            }

             if (vpn.Count == 0)
            {
                tabControl.TabPages.Remove(tpVPN);
                tpVPN.Dispose();
                tpVPN = null;
            }

            // The Session tab is dropped only when it is empty and data entry or credential
            // entries exist. If every list is empty, Session stays, so the tab control keeps at
            // least one page. If only VPN entries exist, an empty Session tab stays beside VPN.
            if (session.Count == 0 && (dataEntry.Count != 0 || credential.Count != 0))
            {
                tabControl.TabPages.Remove(tpSession);
                tpSession.Dispose();
                tpSession = null;
            }

			if (macroScriptTool.Count == 0)
			{
				tabControl.TabPages.Remove(tpMacroScriptTool);
				tpMacroScriptTool.Dispose();
				tpMacroScriptTool = null;
			}
        }

        private void SetDataSources()
        {
            // Outside this mode the session list stays empty.
            if (ApplicationManager.IsRemoteDesktopManager)
            {
                session.Clear();
                // Credential connections are not excluded here, so they also appear in the session
                // list.
                session.AddRange(ConnectionManager.ConnectionWithSubConnections.Where(c =>
                    (c.ConnectionType != ConnectionType.DataEntry &&
                     c.ConnectionType != ConnectionType.Group &&
                     c.ConnectionType != ConnectionType.VPN &&
					 c.ConnectionType != ConnectionType.SessionTool)).Select(c => new SecurityGroupEntry(c)).ToArray());
            }

            // Each list is cleared before AddRange, so a repeated call replaces its entries
            // instead of adding duplicates.
            dataEntry.Clear();
            dataEntry.AddRange(ConnectionManager.ConnectionWithSubConnections.Where(c => c.ConnectionType == ConnectionType.DataEntry).Select(c => new SecurityGroupEntry(c)).ToArray());

            credential.Clear();
            credential.AddRange(ConnectionManager.ConnectionWithSubConnections.Where(c => c.ConnectionType == ConnectionType.Credential).Select(c => new SecurityGroupEntry(c)).ToArray());

            vpn.Clear();
            vpn.AddRange(ConnectionManager.ConnectionWithSubConnections.Where(c => c.ConnectionType == ConnectionType.VPN).Select(c => new SecurityGroupEntry(c)).ToArray());

			macroScriptTool.Clear();
			macroScriptTool.AddRange(ConnectionManager.ConnectionWithSubConnections.Where(c => c.ConnectionType == ConnectionType.SessionTool).Select(c => new SecurityGroupEntry(c)).ToArray());
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void butEdit_Click(object sender, EventArgs e)
        {
            // Same action as double-clicking a row; it uses the current row of the selected tab.
            ActionManager.EditConnection(new VirtualConnectionSource(CurrentConnection));
        }

        private void dgCredential_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // The returned index is stored back, so the column lookup in CellPainting runs only
            // until the column is found.
            credentialIndex = CellPainting(dgCredential, e, credentialIndex);
        }

        private void dgDataEntry_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            dataEntryIndex = CellPainting(dgDataEntry, e, dataEntryIndex);
        }

        private void dgSession_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            sessionIndex = CellPainting(dgSession, e, sessionIndex);
        }
        
        private void dgVPN_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            vpnIndex = CellPainting(dgVPN, e, vpnIndex);
        }

		private void dgMacrosScriptsTools_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			macroScriptToolIndex = CellPainting(dgMacrosScriptsTools, e, macroScriptToolIndex);
		}
    }
}
