/*
 * Fills the password analyzer report from the connection manager, with one sortable list per tab
 * split by connection type. SetDataSources runs during DoInitializeComponent and again whenever
 * show-all changes. InitializeControls runs once on Shown: it binds the lists, sets up the grids
 * and removes empty tabs. Each grid's paint handler caches which column holds the strength value,
 * so only that column gets strength drawing, and editing opens the selected row's connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmPasswordAnalyzerReport : FrmBorder
    {
        /// <summary>
        /// Strength column index per grid, -1 until a painted cell finds it, then cached.
        /// </summary>
        private int sessionIndex = -1;
        private int dataEntryIndex = -1;
        private int credentialIndex = -1;

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        /// <summary>
        /// InitializeComponent must run before SetDataSources, which reads cbShowAll; that box
        /// starts checked, so every entry loads at first.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            this.SetDataSources();

            this.toolTip.SetToolTip(this.butEdit, UIResources.butEdit_ToolTip);
        }

        #region Event Methods
        /// <summary>
        /// Shared by all three grids; RowIndex -1 is the header row, so header double-clicks open
        /// no editor.
        /// </summary>
        void CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // double click on the header
            if (e.RowIndex == -1)
                return;

            ActionManager.EditConnection(new Business.VirtualConnectionSource(this.CurrentConnection));
        }

        void FrmPasswordAnalyzer_Shown(object sender, EventArgs e)
        {
            this.InitializeControls();
        }
        #endregion

        #region Methods
        void InitializeControls()
        {

            this.bsSession.DataSource = this.session;
            this.bsDataEntry.DataSource = this.dataEntry;
            this.bsCredential.DataSource = this.credential;

            UIManager.InitializePasswordAnalyzerDataGridView(this.dgSession);
            UIManager.InitializePasswordAnalyzerDataGridView(this.dgDataEntry);
            UIManager.InitializePasswordAnalyzerDataGridView(this.dgCredential);

            // Removing, disposing and nulling the tab page means CurrentDataGridView no longer
            // matches it.
            if (dataEntry.Count == 0)
            {
                tabControl.TabPages.Remove(this.tpDataEntry);
                this.tpDataEntry.Dispose();
                this.tpDataEntry = null;
            }
            if (credential.Count == 0)
            {
                tabControl.TabPages.Remove(this.tpCredential);
                this.tpCredential.Dispose();
                this.tpCredential = null;
            }
            // The session tab stays when all three lists are empty, so one page always remains; 0
            // sessions and 3 credentials leaves only Credential.
            if (session.Count == 0)
            {
                if (dataEntry.Count != 0 || credential.Count != 0)
                {
                    tabControl.TabPages.Remove(this.tpSession);
                    this.tpSession.Dispose();
                    this.tpSession = null;
                }
            }
        }

        /// <summary>
        /// With index -1, a cell in the column bound to PasswordStrengthValue sets it, say to 4;
        /// afterwards only column-4 cells holding an int, never the header text, are painted. The
        /// index is returned so the caller can store it.
        /// </summary>
        int PaintPasswordCell(DataGridView dataGridView, DataGridViewCellPaintingEventArgs e, int index)
        {
            if (index == -1 && dataGridView.Columns[e.ColumnIndex].DataPropertyName == "PasswordStrengthValue")
                index = e.ColumnIndex;

            if (e.ColumnIndex == index && e.Value is int)
                PasswordQualityEstimator.PaintGridCell(dataGridView, e);
            return index;
        }

        void SetDataSources()
        {
            // Sessions exclude only data entries and groups, so credentials appear here too;
            // outside this mode the session list stays empty.
            if (ApplicationManager.IsRemoteDesktopManager)
            {
                this.session.Clear();
                this.session.AddRange(ConnectionManager.Connections
                    .Where(c => c.ConnectionType != ConnectionType.DataEntry
                    && c.ConnectionType != ConnectionType.Group)
                    .Select(c => new PasswordAnalyzeInfo(c))
                    .Where(pa => !pa.IsPasswordEmpty || this.cbShowAll.Checked)
                    .ToArray());
            }

            // Each list is cleared before refilling, so toggling show-all replaces entries rather
            // than appending them.
            this.dataEntry.Clear();
            this.dataEntry.AddRange(ConnectionManager.Connections
                .Where(c => c.ConnectionType == ConnectionType.DataEntry)
                .Select(c => new PasswordAnalyzeInfo(c))
                .Where(pa => !pa.IsPasswordEmpty || this.cbShowAll.Checked)
                .ToArray());

            this.credential.Clear();
            this.credential.AddRange(ConnectionManager.Connections
                .Where(c => c.ConnectionType == ConnectionType.Credential)
                .Select(c => new PasswordAnalyzeInfo(c))
                .Where(pa => !pa.IsPasswordEmpty || this.cbShowAll.Checked)
                .ToArray());
        }
        #endregion

        private void butForbiddenPassword_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmForbiddenPassword())
            {
                frm.ShowDialog();
            }
        }

        #region Events
        private void butClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void butEdit_Click(object sender, EventArgs e)
        {
            ActionManager.EditConnection(new Business.VirtualConnectionSource(this.CurrentConnection));
        }

        private void cbShowAll_CheckedChanged(object sender, EventArgs e)
        {
            this.SetDataSources();
        }

        private void dgCredential_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            this.credentialIndex = this.PaintPasswordCell(this.dgCredential, e, this.credentialIndex);
        }

        private void dgDataEntry_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            this.dataEntryIndex = this.PaintPasswordCell(this.dgDataEntry, e, this.dataEntryIndex);
        }

        private void dgSession_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            this.sessionIndex = this.PaintPasswordCell(this.dgSession, e, this.sessionIndex);
        }
        #endregion
    }
}
