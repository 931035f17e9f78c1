/*
 * Lists saved connections in three tabbed grids (sessions, data entries, credentials), with one
 * PasswordAnalyzeInfo per row built from ConnectionManager.Connections, and draws the password
 * strength column as a graphic. It implements IConnectionSource so that
 * ActionManager.EditConnection can act on the selected row; many of the selection and refresh
 * members do nothing or return fixed values. DoInitializeComponent builds the controls and fills
 * the three lists. When the form is shown, SetControlStates binds the lists to the grids and
 * removes empty tabs. Toggling "Show all" refills the lists in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public class FrmPasswordAnalyzer : FrmBorder, IConnectionSource
	{
		/// <summary>
		/// Rows for the Credential tab. SetDataSources clears and refills this same instance, so
		/// the binding source assigned in SetControlStates keeps pointing at current data.
		/// </summary>
		private readonly SortableBindingList<PasswordAnalyzeInfo> credential = new SortableBindingList<PasswordAnalyzeInfo>();

		private readonly SortableBindingList<PasswordAnalyzeInfo> dataEntry = new SortableBindingList<PasswordAnalyzeInfo>();

		private readonly SortableBindingList<PasswordAnalyzeInfo> session = new SortableBindingList<PasswordAnalyzeInfo>();

		private IContainer components;

		private Button butClose;

		private HorizontalPanel horizontalPanel1;

		private DataGridView dgSession;

		private BindingSource bsSession;

		private BindingSource bsDataEntry;

		private BindingSource bsCredential;

		private TabControl tabControl;

		private TabPage tpSession;

		private TabPage tpDataEntry;

		private TabPage tpCredential;

		private DataGridView dgDataEntry;

		private DataGridView dgCredential;

		private CheckBox cbShowAll;

		private Button butEdit;

		/// <summary>
		/// Column index of the strength column in dgCredential, cached by PaintPasswordCell; -1
		/// means it has not been found yet.
		/// </summary>
		private int credentialIndex = -1;

		private int dataEntryIndex = -1;

		private int sessionIndex = -1;

		private ToolTip toolTip;
		private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

		public FrmPasswordAnalyzer()
		{
		}

		/// <summary>
		/// Gets the current connection
		/// </summary>
		public Connection CurrentConnection
		{
			get
			{
				// Null when the selected grid has no current row or its bound item is not a
				// PasswordAnalyzeInfo.
				return CurrentPasswordAnalyzeInfo?.Connection;
			}
		}

		public Connection[] CurrentConnections
		{
			get
			{
				// Always a one-element array, which holds null when nothing is selected.
				return new[] { CurrentConnection };
			}
		}

		public Connection[] CurrentSelection => CurrentConnections;

		public Connection CurrentFocusedConnection
		{
			get
			{
				return CurrentConnectionWithGroup;
			}
		}

		public ConnectionSourceContext ConnectionSourceContext
		{
			get
			{
				return ConnectionSourceContext.Default;
			}
		}

		public Connection[] CurrentConnectionsWithGroups
		{
			get
			{
				return CurrentConnections;
			}
		}

		public Connection CurrentConnectionWithGroup
		{
			get
			{
				return CurrentConnection;
			}
		}

		public DataGridView CurrentDataGridView
		{
			get
			{
				// Maps the selected tab to its grid. Tab fields set to null by SetControlStates
				// simply never match, and null is returned when no tab matches.
				var tabPage = tabControl.SelectedTab;
				if (tabPage == tpSession)
				{
					return dgSession;
				}

				if (tabPage == tpDataEntry)
				{
					return dgDataEntry;
				}

				if (tabPage == tpCredential)
				{
					return dgCredential;
				}
				return null;
			}
		}

		public string CurrentGroup
		{
			get
			{
				return null;
			}
		}

		public Connection CurrentGroupConnection
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// Gets the selected PasswordAnalyzeInfo in dataGridView
		/// </summary>
		public PasswordAnalyzeInfo CurrentPasswordAnalyzeInfo
		{
			get
			{
				var dataGridView = CurrentDataGridView;
				// Each check returns null instead of throwing, for example when the grid has no
				// rows.
				if (dataGridView.CurrentRow == null)
				{
					return null;
				}

				if (dataGridView.CurrentRow.DataBoundItem == null)
				{
					return null;
				}

				if (dataGridView.CurrentRow.DataBoundItem is PasswordAnalyzeInfo)
				{
					return (PasswordAnalyzeInfo) dataGridView.CurrentRow.DataBoundItem;
				}
				return null;
			}
		}

		public bool IsConnectionRootSelected
		{
			get
			{
				return false;
			}
		}

		public bool IsGroupSelected
		{
			get
			{
				return false;
			}
		}

		bool IConnectionSource.ContainsFocus
		{
			get
			{
				return ContainsFocus;
			}
		}

		protected override string PlacementID
		{
			get
			{
				return DefaultPlacementID;
			}
		}

		public void BeginRefreshView(bool checkOnline)
		{
		}

		public void BeginRename()
		{
		}

		public void EndRefreshView(bool checkOnline)
		{
		}

		public void ExpandGroup(string groupName, ConnectionRootType connectionRootType)
		{
		}

		public void FocusList()
		{
			CurrentDataGridView.Select();
		}

		public void NotifyCurrentConnectionListChanged()
		{
			var pai = CurrentPasswordAnalyzeInfo;
			if (pai == null)
			{
				return;
			}

			// Looks up the connection again by ID in ConnectionManager, refreshes the row's
			// analysis with it, and then repaints only that row rather than rebinding the whole
			// list.
			var connection = ConnectionManager.Connections.Where(c => c.ID == pai.Connection.ID).FirstOrDefault();
			pai.Update(connection);

			var dataGridView = CurrentDataGridView;
			if (dataGridView == null)
			{
				return;
			}
			if (dataGridView.CurrentRow == null)
			{
				return;
			}
			dataGridView.InvalidateRow(dataGridView.CurrentRow.Index);
		}

		public void RefreshView(bool checkOnline)
		{
		}

		public void SelectConnections(Connection[] connections)
		{
		}

		public void SelectConnection(Connection connection)
		{
		}

		public void SelectConnection(Connection connection, bool expand)
		{
		}

		public void SelectGroup(string groupName, ConnectionRootType connectionRootType)
		{
		}

		/// <summary>
		/// InitializeComponent has to run before SetDataSources because the filters read
		/// cbShowAll.Checked. The designer sets Checked to true, so every entry is listed at first.
		/// </summary>
		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			InitializeComponent();
			SetDataSources();
			toolTip.SetToolTip(butEdit, UIResources.butEdit_ToolTip);
		}

		/// <summary>
		/// Fills the analyzed entry lists; sessions are only listed when the application is Remote Desktop Manager.
		/// </summary>
		private void SetDataSources()
		{
			// The session filter excludes only data entries and groups, so credential connections
			// also pass it.
			if (ApplicationManager.IsRemoteDesktopManager)
			{
				session.Clear();
				session.AddRange(ConnectionManager.Connections
								.Where(c => c.ConnectionType != ConnectionType.DataEntry && c.ConnectionType != ConnectionType.Group)
								.Select(c => new PasswordAnalyzeInfo(c))
								.Where(pa => !pa.IsPasswordEmpty || cbShowAll.Checked)
								.ToArray());
			}

			dataEntry.Clear();
			// An entry is kept when its password is not empty or when "Show all" is checked.
			dataEntry.AddRange(ConnectionManager.Connections.Where(c => c.ConnectionType == ConnectionType.DataEntry).Select(c => new PasswordAnalyzeInfo(c)).Where(pa => !pa.IsPasswordEmpty || cbShowAll.Checked).ToArray());

			credential.Clear();
			credential.AddRange(ConnectionManager.Connections.Where(c => c.ConnectionType == ConnectionType.Credential).Select(c => new PasswordAnalyzeInfo(c)).Where(pa => !pa.IsPasswordEmpty || cbShowAll.Checked).ToArray());
		}

		private void CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex -1 is the column header, so double-clicking a header does not open the
			// editor.
			if (e.RowIndex == -1)
			{
				return;
			}
			ActionManager.EditConnection(this);
		}

		private void FrmPasswordAnalyzer_Shown(object sender, EventArgs e)
		{
			SetControlStates();
		}

		private int PaintPasswordCell(DataGridView dataGridView, DataGridViewCellPaintingEventArgs e, int index)
		{
			// The first cell painted from the column bound to "PasswordStrengthValue" fixes the
			// index. For example, if that column is 3, index becomes 3 and later calls skip the
			// lookup. Header cells carry text rather than an int, so the next check leaves them to
			// default painting.
			if (index == -1 && dataGridView.Columns[e.ColumnIndex].DataPropertyName == "PasswordStrengthValue")
			{
				index = e.ColumnIndex;
			}

			if (e.ColumnIndex == index && e.Value is int)
			{
				try
				{
					PasswordQualityEstimator.PaintPasswordQuality(e.Graphics, Font, (int)e.Value, e.CellBounds, RightToLeft);
					// Setting Handled stops the grid from drawing its default content over the
					// quality graphic.
					e.Handled = true;
				}
				catch
				{
				}
			}
			// If the painter throws, Handled stays false and the grid paints the cell normally.
			return index;
		}

		private void SetControlStates()
		{
			// The lists are bound here on Shown rather than during initialization.
			bsSession.DataSource = session;
			bsDataEntry.DataSource = dataEntry;
			bsCredential.DataSource = credential;

			UIManager.InitializePasswordAnalyzerDataGridView(dgSession);
			UIManager.InitializePasswordAnalyzerDataGridView(dgDataEntry);
			UIManager.InitializePasswordAnalyzerDataGridView(dgCredential);

			// An empty tab is removed, disposed and its field nulled.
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

			if (session.Count == 0)
			{
				// The Session tab stays when all three lists are empty, so the control keeps at
				// least one page.
				if (dataEntry.Count != 0 || credential.Count != 0)
				{
					tabControl.TabPages.Remove(tpSession);
					tpSession.Dispose();
					tpSession = null;
				}
			}
		}

		private void butClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void butEdit_Click(object sender, EventArgs e)
		{
			ActionManager.EditConnection(this);
		}

		private void cbShowAll_CheckedChanged(object sender, EventArgs e)
		{
			// Only the list contents change here. Tabs already removed by SetControlStates are not
			// added back.
			SetDataSources();
		}

		private void dgCredential_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			// Keeps the returned index so later paints of this grid reuse it.
			credentialIndex = PaintPasswordCell(dgCredential, e, credentialIndex);
		}

		private void dgDataEntry_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			dataEntryIndex = PaintPasswordCell(dgDataEntry, e, dataEntryIndex);
		}

		private void dgSession_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			sessionIndex = PaintPasswordCell(dgSession, e, sessionIndex);
		}

		/// <summary>
		/// Disposes the binding sources and the tooltip held in components before the base form
		/// cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. butClose is the CancelButton, so Escape closes the form. The three
		/// grids share CellDoubleClick, but each grid has its own CellPainting handler so that it
		/// keeps its own cached column index.
		/// </summary>
		private void InitializeComponent()
		{
this.components = new System.ComponentModel.Container();
this.butClose = new System.Windows.Forms.Button();
this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
this.cbShowAll = new System.Windows.Forms.CheckBox();
this.butEdit = new System.Windows.Forms.Button();
this.dgSession = new System.Windows.Forms.DataGridView();
this.bsSession = new System.Windows.Forms.BindingSource(this.components);
this.bsDataEntry = new System.Windows.Forms.BindingSource(this.components);
this.bsCredential = new System.Windows.Forms.BindingSource(this.components);
this.tabControl = new System.Windows.Forms.TabControl();
this.tpSession = new System.Windows.Forms.TabPage();
this.tpDataEntry = new System.Windows.Forms.TabPage();
this.dgDataEntry = new System.Windows.Forms.DataGridView();
this.tpCredential = new System.Windows.Forms.TabPage();
this.dgCredential = new System.Windows.Forms.DataGridView();
this.toolTip = new System.Windows.Forms.ToolTip(this.components);
this.horizontalPanel1.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.dgSession)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.bsSession)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.bsDataEntry)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.bsCredential)).BeginInit();
this.tabControl.SuspendLayout();
this.tpSession.SuspendLayout();
this.tpDataEntry.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.dgDataEntry)).BeginInit();
this.tpCredential.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.dgCredential)).BeginInit();
this.SuspendLayout();
// 
// butClose
// 
this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
this.butClose.Location = new System.Drawing.Point(501, 6);
this.butClose.Name = "butClose";
this.butClose.Size = new System.Drawing.Size(75, 26);
this.butClose.TabIndex = 2;
this.butClose.Text = "&Close";
this.butClose.UseVisualStyleBackColor = true;
this.butClose.Click += new System.EventHandler(this.butClose_Click);
// 
// freWizardHeader
// 
this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.AnalyzePasswordLarge;
this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
this.freWizardHeader.Name = "freWizardHeader";
this.freWizardHeader.Size = new System.Drawing.Size(584, 61);
this.freWizardHeader.SubTitle = "Analyze password strength && expiration";
this.freWizardHeader.TabIndex = 1;
this.freWizardHeader.TabStop = false;
this.freWizardHeader.Title = "Password analyzer";
// 
// horizontalPanel1
// 
this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
this.horizontalPanel1.Controls.Add(this.cbShowAll);
this.horizontalPanel1.Controls.Add(this.butEdit);
this.horizontalPanel1.Controls.Add(this.butClose);
this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.horizontalPanel1.Location = new System.Drawing.Point(0, 344);
this.horizontalPanel1.Name = "horizontalPanel1";
this.horizontalPanel1.Size = new System.Drawing.Size(584, 38);
this.horizontalPanel1.TabIndex = 2;
// 
// cbShowAll
// 
this.cbShowAll.AutoSize = true;
this.cbShowAll.Checked = true;
this.cbShowAll.CheckState = System.Windows.Forms.CheckState.Checked;
this.cbShowAll.Location = new System.Drawing.Point(46, 11);
this.cbShowAll.Name = "cbShowAll";
this.cbShowAll.Size = new System.Drawing.Size(70, 19);
this.cbShowAll.TabIndex = 1;
this.cbShowAll.Text = "Show all";
this.toolTip.SetToolTip(this.cbShowAll, "Shows or hides entries without stored passwords");
this.cbShowAll.UseVisualStyleBackColor = true;
this.cbShowAll.CheckedChanged += new System.EventHandler(this.cbShowAll_CheckedChanged);
// 
// butEdit
// 
this.butEdit.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.EditSmall;
this.butEdit.Location = new System.Drawing.Point(12, 6);
this.butEdit.Name = "butEdit";
this.butEdit.Size = new System.Drawing.Size(28, 24);
this.butEdit.TabIndex = 0;
this.toolTip.SetToolTip(this.butEdit, "Edit the current entry");
this.butEdit.UseVisualStyleBackColor = true;
this.butEdit.Click += new System.EventHandler(this.butEdit_Click);
// 
// dgSession
// 
this.dgSession.AllowUserToAddRows = false;
this.dgSession.AllowUserToDeleteRows = false;
this.dgSession.AllowUserToResizeRows = false;
this.dgSession.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.dgSession.AutoGenerateColumns = false;
this.dgSession.BackgroundColor = System.Drawing.SystemColors.Window;
this.dgSession.BorderStyle = System.Windows.Forms.BorderStyle.None;
this.dgSession.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
this.dgSession.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.dgSession.DataSource = this.bsSession;
this.dgSession.Location = new System.Drawing.Point(8, 6);
this.dgSession.Name = "dgSession";
this.dgSession.ReadOnly = true;
this.dgSession.RowHeadersVisible = false;
this.dgSession.RowTemplate.Height = 18;
this.dgSession.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
this.dgSession.Size = new System.Drawing.Size(545, 234);
this.dgSession.TabIndex = 0;
this.dgSession.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellDoubleClick);
this.dgSession.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgSession_CellPainting);
// 
// tabControl
// 
this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.tabControl.Controls.Add(this.tpSession);
this.tabControl.Controls.Add(this.tpDataEntry);
this.tabControl.Controls.Add(this.tpCredential);
this.tabControl.Location = new System.Drawing.Point(8, 67);
this.tabControl.Name = "tabControl";
this.tabControl.SelectedIndex = 0;
this.tabControl.Size = new System.Drawing.Size(569, 272);
this.tabControl.TabIndex = 0;
// 
// tpSession
// 
this.tpSession.Controls.Add(this.dgSession);
this.tpSession.Location = new System.Drawing.Point(4, 22);
this.tpSession.Name = "tpSession";
this.tpSession.Padding = new System.Windows.Forms.Padding(3);
this.tpSession.Size = new System.Drawing.Size(561, 246);
this.tpSession.TabIndex = 0;
this.tpSession.Text = "Session";
this.tpSession.UseVisualStyleBackColor = true;
// 
// tpDataEntry
// 
this.tpDataEntry.Controls.Add(this.dgDataEntry);
this.tpDataEntry.Location = new System.Drawing.Point(4, 22);
this.tpDataEntry.Name = "tpDataEntry";
this.tpDataEntry.Padding = new System.Windows.Forms.Padding(3);
this.tpDataEntry.Size = new System.Drawing.Size(561, 246);
this.tpDataEntry.TabIndex = 1;
this.tpDataEntry.Text = "Data Entry";
this.tpDataEntry.UseVisualStyleBackColor = true;
// 
// dgDataEntry
// 
this.dgDataEntry.AllowUserToAddRows = false;
this.dgDataEntry.AllowUserToDeleteRows = false;
this.dgDataEntry.AllowUserToResizeRows = false;
this.dgDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.dgDataEntry.AutoGenerateColumns = false;
this.dgDataEntry.BackgroundColor = System.Drawing.SystemColors.Window;
this.dgDataEntry.BorderStyle = System.Windows.Forms.BorderStyle.None;
this.dgDataEntry.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
this.dgDataEntry.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.dgDataEntry.DataSource = this.bsDataEntry;
this.dgDataEntry.Location = new System.Drawing.Point(8, 6);
this.dgDataEntry.Name = "dgDataEntry";
this.dgDataEntry.ReadOnly = true;
this.dgDataEntry.RowHeadersVisible = false;
this.dgDataEntry.RowTemplate.Height = 18;
this.dgDataEntry.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
this.dgDataEntry.Size = new System.Drawing.Size(545, 234);
this.dgDataEntry.TabIndex = 24;
this.dgDataEntry.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellDoubleClick);
this.dgDataEntry.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgDataEntry_CellPainting);
// 
// tpCredential
// 
this.tpCredential.Controls.Add(this.dgCredential);
this.tpCredential.Location = new System.Drawing.Point(4, 22);
this.tpCredential.Name = "tpCredential";
this.tpCredential.Padding = new System.Windows.Forms.Padding(3);
this.tpCredential.Size = new System.Drawing.Size(561, 246);
this.tpCredential.TabIndex = 2;
this.tpCredential.Text = "Credential";
this.tpCredential.UseVisualStyleBackColor = true;
// 
// dgCredential
// 
this.dgCredential.AllowUserToAddRows = false;
this.dgCredential.AllowUserToDeleteRows = false;
this.dgCredential.AllowUserToResizeRows = false;
this.dgCredential.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.dgCredential.AutoGenerateColumns = false;
this.dgCredential.BackgroundColor = System.Drawing.SystemColors.Window;
this.dgCredential.BorderStyle = System.Windows.Forms.BorderStyle.None;
this.dgCredential.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
this.dgCredential.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
this.dgCredential.DataSource = this.bsCredential;
this.dgCredential.Location = new System.Drawing.Point(8, 6);
this.dgCredential.Name = "dgCredential";
this.dgCredential.ReadOnly = true;
this.dgCredential.RowHeadersVisible = false;
this.dgCredential.RowTemplate.Height = 18;
this.dgCredential.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
this.dgCredential.Size = new System.Drawing.Size(545, 234);
this.dgCredential.TabIndex = 24;
this.dgCredential.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellDoubleClick);
this.dgCredential.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgCredential_CellPainting);
// 
// FrmPasswordAnalyzer
// 
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
this.CancelButton = this.butClose;
this.ClientSize = new System.Drawing.Size(584, 382);
this.Controls.Add(this.tabControl);
this.Controls.Add(this.freWizardHeader);
this.Controls.Add(this.horizontalPanel1);
this.MaximizeBox = false;
this.MinimizeBox = false;
this.MinimumSize = new System.Drawing.Size(600, 420);
this.Name = "FrmPasswordAnalyzer";
this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
this.Text = "Password Analyzer";
this.Shown += new System.EventHandler(this.FrmPasswordAnalyzer_Shown);
this.horizontalPanel1.ResumeLayout(false);
this.horizontalPanel1.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.dgSession)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.bsSession)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.bsDataEntry)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.bsCredential)).EndInit();
this.tabControl.ResumeLayout(false);
this.tpSession.ResumeLayout(false);
this.tpDataEntry.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(this.dgDataEntry)).EndInit();
this.tpCredential.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(this.dgCredential)).EndInit();
this.ResumeLayout(false);

		}
	}
}
