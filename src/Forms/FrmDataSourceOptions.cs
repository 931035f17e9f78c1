/*
 * Edits a working copy of the configured data sources and writes it back only when OK is pressed.
 * LoadDataSources clones each entry from OptionManager.Options into a sortable binding list bound
 * to the grid, and butOk_Click copies clones back and saves. One detail frame per data source type
 * is stacked in pnlDataSource. Each change of the grid's current cell goes through
 * LoadCurrentDataSource, which shows the frame matching the row's type and subtype and loads the
 * row into it. Add, duplicate, edit, delete, import, lock and unlock change the list, set
 * isModified, and refresh the sort order, the default combo and the button states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmDataSourceOptions : FrmBorder
    {
        #region Properties
        /// <summary>
        /// Bound object of the grid's current row, or null when no row is current or the bound item
        /// is not a BaseConnectionDataSource. Most other properties and actions here derive from
        /// this value.
        /// </summary>
        public BaseConnectionDataSource CurrentConnectionDataSource
        {
            get
            {
                if (this.dgDataSource.CurrentRow == null)
                    return null;
                return this.dgDataSource.CurrentRow.DataBoundItem as BaseConnectionDataSource;
            }
        }

        /// <summary>
        /// Returns an empty string when nothing is selected, so frame matching then compares
        /// against an empty subtype.
        /// </summary>
        public string CurrentDataSourceSubType
        {
            get
            {
                if (this.CurrentConnectionDataSource == null)
                    return string.Empty;
                else
                    return this.CurrentConnectionDataSource.SubTypeValue;
            }
        }

        /// <summary>
        /// Falls back to DataSourceType.Access when no row is selected. With no selection,
        /// SetControlStates therefore compares every frame against Access and an empty subtype.
        /// </summary>
        public DataSourceType CurrentDataSourceType
        {
            get
            {
                if (this.CurrentConnectionDataSource == null)
                    return DataSourceType.Access;
                else
                    return this.CurrentConnectionDataSource.DataSourceType;
            }
        }

        /// <summary>
        /// Scans the frames in registration order and returns the first one whose type and subtype
        /// both equal the current row's. Returns null when no row is selected or no registered
        /// frame matches.
        /// </summary>
        public FreBaseDataSource CurrentFrameDataSource
        {
            get
            {
                if (this.CurrentConnectionDataSource == null)
                    return null;

                foreach (FreBaseDataSource frame in this.frames)
                {
                    if (frame.DataSourceType == this.CurrentDataSourceType &&
                        frame.DataSourceSubType == this.CurrentDataSourceSubType)
                    {
                        return frame;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// The list bound by LoadDataSources. It is null before that call, so
        /// LoadComboBoxDefaultDataSource and the list actions must run after LoadOptionInControls.
        /// </summary>
        public SortableBindingList<BaseConnectionDataSource> DataSourceList
        {
            get { return dgDataSource.DataSource as SortableBindingList<BaseConnectionDataSource>; }
        }

        /// <summary>
        /// Uses the base class's DefaultPlacementID instead of a key specific to this form.
        /// </summary>
        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The frames list is filled by RegisterFrame during DoInitializeComponent.
        /// </summary>
        public FrmDataSourceOptions()
            :base()
        {
            this.frames = new List<FreBaseDataSource>();
        }
        #endregion

        #region Base Class Override Methods
        /// <summary>
        /// Order matters here. Controls are created first, then the context menu is built and the
        /// start-up combo is filled. Next, one frame is created, translated and registered for each
        /// known data source type that yields a frame. The grid is set up and bound, and the row
        /// whose ID matches ConnectionManager.DataSource is selected. Finally the default combo is
        /// filled and isModified is cleared, so that loading does not count as a change. The
        /// toolbar buttons are placed in tsDataSources only at the last step.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            UIManager.ApplyStyle(this.tsDataSources);
            this.LoadContextMenuStrip();

            LoadComboBoxDataSourceStartUpType();

            foreach (BaseConnectionDataSource dataSource in DataSourceTypeManager.DataSourceTypes)
            {
                if (dataSource != null)
                {
                    FreBaseDataSource frame = dataSource.CreateFrame();
                    if (frame != null)
                    {
                        LocalizationManager.TranslateFrame(frame);
                        this.RegisterFrame(frame);
                    }
                }
            }

            UIManager.InitializeDataSourceDataGridView(this.dgDataSource);
            this.LoadOptionInControls();

            if (ConnectionManager.DataSource != null)
            {
                DataGridViewHelper.SelectCurrentRow(dgDataSource, ConnectionManager.DataSource, source => ConnectionManager.DataSource.ID == source.ID);
            }

            this.dgDataSource.MouseDown += WinFormsUtils.DataGridViewSelectOnRightClick;
            LoadComboBoxDefaultDataSource();
            this.isModified = false;

            tsDataSources.Items.AddRange(new ToolStripItem[]{this.butNewDataSource,this.toolStripSeparator1,this.butEditDataSource,this.butDuplicateDataSource,this.butDeleteDataSource,this.toolStripSeparator2,this.butImportDataSource,this.butExportDataSource,this.toolStripSeparator4, this.butLockDataSource, this.butUnlockDataSource});
        }
        #endregion
        
        #region Class Method
        /// <summary>
        /// Stores an MD5 hash computed by SecurityManager as LockUICode. butUnlock_Click hands the
        /// stored value to FrmLockDataSource.SetVerifyMode for checking.
        /// </summary>
        private static string Encode(string password)
        {
            return SecurityManager.CalculateMD5(password);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Returns true only when the edit dialog closes with OK. The object is added to the list
        /// after that, so a cancelled dialog leaves the list unchanged and the caller does not set
        /// isModified.
        /// </summary>
        private bool AddDataSource(BaseConnectionDataSource connectionDataSource)
        {
            // Enterprise-only data source types are rejected before any dialog opens when the
            // running edition is not Enterprise.
            if(!RegistrationManager.IsEnterpriseEdition && connectionDataSource.IsEnterpriseDataSource)
            {
                RegistrationManager.ShowFeatureNotSupported(String.Format(MsgResources.XDataSourceIsOnlyAvailableInTheYEdition, connectionDataSource.TypeName, RegistrationManager.EnterpriseLabel));
                return false;
            }

            // Defaults are applied before the dialog opens, so the dialog starts from them.
            DataSourceTypeManager.SetDefaultSettings(connectionDataSource);
            using (FrmDataSource frm = new FrmDataSource(connectionDataSource, DataSourceTabPageType.Connection))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Adding to the binding list creates the row. RefreshDataSource then re-sorts
                    // so the row lands in sort order, and the combo is rebuilt so it offers the
                    // new entry.
                    this.DataSourceList.Add(connectionDataSource);
                    this.RefreshDataSource();
                    LoadComboBoxDefaultDataSource();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Also reached from the Delete key and the context menu. Does nothing with no selection or
        /// when only one data source remains, so this path never empties the list.
        /// </summary>
        private void Delete()
        {
            if (this.CurrentConnectionDataSource == null || this.DataSourceList.Count == 1)
                return;
            if (UIManager.ShowYesNoQuestionMessage(String.Format(MsgResources.DoYouReallyWantToDeleteTheDataSourceX,CurrentConnectionDataSource.Name)) == DialogResult.Yes)
            {
                // Removing the item moves the grid's current row, and RefreshDataSource reloads
                // the frame for whichever row becomes current.
                this.DataSourceList.Remove(this.CurrentConnectionDataSource);                
                this.RefreshDataSource();
                LoadComboBoxDefaultDataSource();
                this.isModified = true;
            }
        }

        /// <summary>
        /// A non-empty LockUICode blocks editing. The edit button is already disabled for locked
        /// rows, but double-click and the Delete-key path reach this method directly.
        /// </summary>
        private void Edit()
        {
            if (CurrentConnectionDataSource == null || !string.IsNullOrEmpty(CurrentConnectionDataSource.LockUICode))
            {
                return;
            }

            // The ID is captured because re-sorting can move the row;
            // SetCurrentConnectionDataSource reselects it by ID afterwards.
            Guid datasourceID = CurrentConnectionDataSource.ID;
            DataSourceTabPageType dataTab = DataSourceTabPageType.Connection;

            // The dialog opens on the tab page last shown in the detail frame, or on Connection
            // when no frame has been shown yet.
            if (lastFrameDataSource != null)
            {
                dataTab = lastFrameDataSource.CurrentDataSourceTabPageType;
            }

            using (FrmDataSource frm = new FrmDataSource(CurrentConnectionDataSource, dataTab))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // Clears the source's credential cache now that its settings may have changed.
                CurrentConnectionDataSource.ResetCredentialCache();
                this.RefreshDataSource();
                LoadComboBoxDefaultDataSource();
                this.isModified = true;
                // Keeps the detail frame on the tab page the dialog was closed on.
                CurrentFrameDataSource.SetCurrentTab(frm.CurrentDataSourceTabPageType);
            }

            SetCurrentConnectionDataSource(datasourceID);
        }

        /// <summary>
        /// butOk_Click clears isModified before the form closes, so saving closes without a prompt.
        /// Cancel or closing with unsaved changes asks for confirmation, and CancelClose is called
        /// when the user declines.
        /// </summary>
        private void FrmDataSourceOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(this.isModified)
                if (!UIManager.ShowConfirmationMessage(MsgResources.DoYouWantToExitAndLooseYourChanges))
                    CancelClose();
        }

        /// <summary>
        /// Handled is set so the key is not processed further after the delete attempt.
        /// </summary>
        private void FrmDataSourceOptions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.Delete();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Maps two stored flags onto one combo value, with ReOpenLastDatasource taking precedence.
        /// For example, both flags true gives OpenLastUsedDatasource, and saving then writes
        /// PromptDataSourceOnStartUp as false. Both flags false gives UseDefaultDatasource.
        /// </summary>
        private void LoadComboBoxDataSourceStartUpType()
        {
            DataSourceStartUpType action = DataSourceStartUpType.UseDefaultDatasource;

            if (OptionManager.Options.ReOpenLastDatasource)
            {
                action = DataSourceStartUpType.OpenLastUsedDatasource;
            }
            else if (OptionManager.Options.PromptDataSourceOnStartUp)
            {
                action = DataSourceStartUpType.PromptForDatasource;
            }

            Combo.Load(this.cbDataSourceStartUpType, action);
        }

        /// <summary>
        /// Rebuilt after every list change. If several sources have IsDefault set, the last one in
        /// list order ends up selected. If none does, the current row is selected, which may be
        /// null.
        /// </summary>
        private void LoadComboBoxDefaultDataSource()
        {
            this.cbDefaultDataSource.Items.Clear();
            foreach (BaseConnectionDataSource dataSource in this.DataSourceList)
            {                
                this.cbDefaultDataSource.Items.Add(dataSource);
                if (dataSource.IsDefault)
                {
                    this.cbDefaultDataSource.SelectedItem = dataSource;
                }
            }

            if (cbDefaultDataSource.SelectedItem == null)
            {
                cbDefaultDataSource.SelectedItem = CurrentConnectionDataSource;
            }
        }

        /// <summary>
        /// Mirrors the toolbar into the context menu. Each ToolStripButton becomes a menu item with
        /// the same text, image, enabled state and name, with Tag pointing back to the button.
        /// Separators are copied, and other item kinds are skipped. Clear drops the three menu
        /// items created in InitializeComponent.
        /// </summary>
        private void LoadContextMenuStrip()
        {
            this.contextMenuStrip.Items.Clear();
            foreach (ToolStripItem item in this.tsDataSources.Items)
            {
                if (item is ToolStripButton)
                {
                    ToolStripItem innerItem = this.contextMenuStrip.Items.Add(item.Text);
                    innerItem.Image = item.Image;
                    innerItem.Enabled = item.Enabled;
                    innerItem.Tag = item;
                    innerItem.Name = item.Name;
                }
                else if (item is ToolStripSeparator)
                {
                    this.contextMenuStrip.Items.Add(new ToolStripSeparator());
                }
            }

            LocalizationManager.TranslateContextMenu(this, contextMenuStrip);
        }

        /// <summary>
        /// SetControlStates runs first so the matching frame is visible and lastFrameDataSource is
        /// up to date before the row is loaded into it.
        /// </summary>
        private void LoadCurrentDataSource()
        {
            this.SetControlStates();

            if (CurrentFrameDataSource == null)
                return;
            this.CurrentFrameDataSource.LoadDataSource(this.CurrentConnectionDataSource);
        }

        /// <summary>
        /// Entries are cloned so edits here leave OptionManager.Options untouched until OK, and
        /// cancelling discards them.
        /// </summary>
        private void LoadDataSources()
        {
            SortableBindingList<BaseConnectionDataSource> sortableBindingList = new SortableBindingList<BaseConnectionDataSource>();
            foreach(BaseConnectionDataSource dataSource in OptionManager.Options.DataSourceList)
            {
                sortableBindingList.Add(dataSource.Clone());
            }

            this.dgDataSource.DataSource = sortableBindingList;
            // Initial sort is ascending on the grid's second column, which must exist after
            // UIManager.InitializeDataSourceDataGridView.
            this.dgDataSource.Sort(this.dgDataSource.Columns[1], ListSortDirection.Ascending);
        }

        private void LoadOptionInControls()
        {
            LoadDataSources();
        }

        /// <summary>
        /// Re-applies the grid's current sort so added or edited rows move to their place. Any
        /// SortOrder other than Ascending is passed as Descending.
        /// </summary>
        private void RefreshDataSource()
        {
            this.dgDataSource.Sort(this.dgDataSource.SortedColumn, this.dgDataSource.SortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
            this.dgDataSource.Refresh();
            LoadCurrentDataSource();
        }

        /// <summary>
        /// Only the current row is invalidated, so its lock icon is re-formatted after locking or
        /// unlocking.
        /// </summary>
        private void RefreshGrid()
        {
            if (dgDataSource.CurrentRow != null)
            {
                dgDataSource.InvalidateRow(dgDataSource.CurrentRow.Index);
            }
        }

        /// <summary>
        /// All frames share pnlDataSource, filled and read-only. SetControlStates makes only the
        /// matching one visible.
        /// </summary>
        private void RegisterFrame(FreBaseDataSource frame)
        {
            this.frames.Add(frame);
            frame.ReadOnly = true;
            frame.Dock = DockStyle.Fill;
            this.pnlDataSource.Controls.Add(frame);
        }

        /// <summary>
        /// Carries the tab page of the previously shown frame over to the newly shown one, so
        /// switching rows keeps the same page. lastFrameDataSource is then updated for the next
        /// call.
        /// </summary>
        private void SetControlStates()
        {
            foreach(FreBaseDataSource frame in this.frames)
            {
                frame.Visible = this.CurrentDataSourceType == frame.DataSourceType && this.CurrentDataSourceSubType == frame.DataSourceSubType;
            }

            if (lastFrameDataSource != null && CurrentFrameDataSource != null)
            {
                CurrentFrameDataSource.SetCurrentTab(this.lastFrameDataSource.CurrentDataSourceTabPageType);
            }

            lastFrameDataSource = CurrentFrameDataSource;

            {
                // True only when a row is selected and it has no lock code. For a locked row, edit
                // and duplicate are disabled, lock is hidden and unlock is shown. With no row,
                // both lock and unlock are hidden.
                bool isNotWindows = CurrentConnectionDataSource != null && string.IsNullOrEmpty(CurrentConnectionDataSource.LockUICode);

                this.butEditDataSource.Enabled = isNotWindows;

                // Export also needs a frame matching the row's type.
                this.butExportDataSource.Enabled = CurrentFrameDataSource == null ? false : isNotWindows;
                // The free edition hides import, export and their separator whatever the
                // selection.
                this.butExportDataSource.Visible = RegistrationManager.IsFreeEdition ? false : isNotWindows;
                this.butImportDataSource.Visible = !RegistrationManager.IsFreeEdition;
                this.toolStripSeparator4.Visible = !RegistrationManager.IsFreeEdition;

                this.butDuplicateDataSource.Enabled = isNotWindows;

                this.butLockDataSource.Visible = isNotWindows;
                this.butUnlockDataSource.Visible = CurrentConnectionDataSource != null && !isNotWindows;

                // The default combo only matters for UseDefaultDatasource. This method also runs
                // whenever the start-up combo changes.
                cbDefaultDataSource.Visible = (Combo.GetValue<DataSourceStartUpType>(this.cbDataSourceStartUpType) == DataSourceStartUpType.UseDefaultDatasource);
            }
        }

        /// <summary>
        /// Setting CurrentCell raises CurrentCellChanged, which reloads the frame for the found
        /// row. When no row has the ID, the selection stays as it was.
        /// </summary>
        private void SetCurrentConnectionDataSource(Guid datasourceID)
        {
            foreach (DataGridViewRow row in this.dgDataSource.Rows)
            {
                BaseConnectionDataSource source = row.DataBoundItem as BaseConnectionDataSource;
                if (source != null && source.ID == datasourceID)
                {
                    this.dgDataSource.CurrentCell = row.Cells[0];
                    break;
                }
            }
        }

        /// <summary>
        /// All flags are cleared first, so no source stays default when the start-up type is not
        /// UseDefaultDatasource or the combo has no selection. Sources are then matched by ID, and
        /// every source with that ID is marked.
        /// </summary>
        private void SetDefaultDataSource()
        {
            foreach (BaseConnectionDataSource source in DataSourceList)
            {
                source.IsDefault = false;
            }

            if (Combo.GetValue<DataSourceStartUpType>(cbDataSourceStartUpType) != DataSourceStartUpType.UseDefaultDatasource)
            {
                return;
            }


            BaseConnectionDataSource defaultDataSource = this.cbDefaultDataSource.SelectedItem as BaseConnectionDataSource;
            if (defaultDataSource == null)
            {
                return;
            }

            foreach (BaseConnectionDataSource source in DataSourceList)
            {
                source.IsDefault = (source.ID == defaultDataSource.ID);
            }
        }

        private void butDeleteDataSource_Click(object sender, EventArgs e)
        {
            this.Delete();
        }

        /// <summary>
        /// The copy gets a new ID, a duplicate label, no default flag and reset caches. It then
        /// goes through the same edition check and dialog as a new source.
        /// </summary>
        private void butDuplicate_Click(object sender, EventArgs e)
        {
            if (this.CurrentConnectionDataSource == null)
                return;
            BaseConnectionDataSource temp = this.CurrentConnectionDataSource.Clone();
            temp.ID = Guid.NewGuid();
            temp.Name = ConnectionManager.FormatDuplicateConnectionLabel(temp.Name);
            temp.IsDefault = false;
            temp.ResetCredentialCache();
            temp.ResetConnectionCache();

            if (AddDataSource(temp))
            {
                this.isModified = true;
            }
        }

        private void butEditDataSource_Click(object sender, EventArgs e)
        {
            this.Edit();
        }

        /// <summary>
        /// The suggested file name is the source name plus .rdd, or "Datasource.rdd" when the name
        /// is empty. A clone is exported, so the export call never holds the grid's object.
        /// </summary>
        private void butExportDataSource_Click(object sender, EventArgs e)
        {
            if(!RegistrationManager.IsEnterpriseEdition)
            {
                RegistrationManager.ShowFeatureNotSupported(String.Format(MsgResources.ExportDataSourceIsOnlyAvailableInTheXEdition,RegistrationManager.EnterpriseLabel));
                return;
            }

            string filename = StringUtils.ToNotNullOrEmpty(CurrentConnectionDataSource.Name,"Datasource") + ".rdd";
            string selectedFilename = GuiHelper.SaveFile("Data Source Files (*.rdd)|*.rdd", filename, null);
            ImportExportManager.ExportDataSource(selectedFilename, CurrentConnectionDataSource.Clone());
        }

        /// <summary>
        /// The grid rows are searched by reference for the returned object. The new row is selected
        /// only if the import placed that same instance into DataSourceList.
        /// </summary>
        private void butImportDataSource_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.IsEnterpriseEdition)
            {
                RegistrationManager.ShowFeatureNotSupported(String.Format(MsgResources.ImportDataSourceIsOnlyAvailableInTheXEdition, RegistrationManager.EnterpriseLabel));
                return;
            }

            string selectedFilename = GuiHelper.OpenFile("Data Source Files (*.rdd)|*.rdd", true);
            BaseConnectionDataSource dataSource = ImportExportManager.ImportDataSource(selectedFilename,DataSourceList);
            if (dataSource == null)
                return;

            // The imported source gets a new ID and loses any default flag before the grid is
            // re-sorted.
            dataSource.ID = Guid.NewGuid();
            dataSource.IsDefault = false;
            RefreshDataSource();
            this.isModified = true;

            foreach (DataGridViewRow row in this.dgDataSource.Rows)
            {
                if(row.DataBoundItem == dataSource)
                {
                    row.Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// The lock button is only visible for a selected, unlocked row. Button states and the
        /// row's lock icon are refreshed even when the dialog is cancelled.
        /// </summary>
        private void butLock_Click(object sender, EventArgs e)
        {
            using (FrmLockDataSource frm = new FrmLockDataSource())
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    this.CurrentConnectionDataSource.LockUICode = Encode(frm.Password);
                    this.isModified = true;
                }
            }
            SetControlStates();
            RefreshGrid();
        }

        private void butNewDataSource_Click(object sender, EventArgs e)
        {
            // new datasource

            using (FrmAddDataSource frm = new FrmAddDataSource())
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen type is cloned, so the instance offered by FrmAddDataSource is
                    // never edited or added itself.
                    BaseConnectionDataSource temp = frm.CurrentDataSourceType.Clone();
                    temp.ID = Guid.NewGuid();

                    if (AddDataSource(temp))
                    {
                        this.isModified = true;
                    }
                }
            }
        }

        /// <summary>
        /// SetDefaultDataSource runs first so IsDefault flags are final before cloning. The
        /// start-up choice is stored as two flags, and UseDefaultDatasource writes both as false.
        /// Clearing isModified lets the OK close pass FormClosing without a prompt.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            SetDefaultDataSource();

            OptionManager.Options.DataSourceList.Clear();
            foreach (BaseConnectionDataSource source in DataSourceList)
            {
                OptionManager.Options.DataSourceList.Add(source.Clone());
            }
            
            OptionManager.Options.ReOpenLastDatasource = (Combo.GetValue<DataSourceStartUpType>(this.cbDataSourceStartUpType)) == DataSourceStartUpType.OpenLastUsedDatasource;
            OptionManager.Options.PromptDataSourceOnStartUp = (Combo.GetValue<DataSourceStartUpType>(this.cbDataSourceStartUpType)) == DataSourceStartUpType.PromptForDatasource;
            
            OptionManager.SaveOptions(false);
            this.isModified = false;
        }

        /// <summary>
        /// The dialog is given the stored hash to verify against, and the lock code is cleared only
        /// when it returns OK.
        /// </summary>
        private void butUnlock_Click(object sender, EventArgs e)
        {
            using (FrmLockDataSource frm = new FrmLockDataSource())
            {
                frm.SetVerifyMode(CurrentConnectionDataSource.LockUICode);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    CurrentConnectionDataSource.LockUICode = string.Empty;
                    this.isModified = true;
                }
            }
            SetControlStates();
            RefreshGrid();
        }

        private void cbDataSourceStartUpAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// Runs the toolbar button stored in Tag, so a menu item and its button share one handler.
        /// Items without a button in Tag do nothing.
        /// </summary>
        private void contextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;
            if (item == null)
                return;

            ToolStripButton toolStripButton = item.Tag as ToolStripButton;
            if (toolStripButton == null)
                return;
            toolStripButton.PerformClick();

        }

        /// <summary>
        /// Enabled states are copied fresh at each opening, because button states change with the
        /// selection after the menu was built. Items without a button in Tag are always enabled.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            foreach (ToolStripItem item in this.contextMenuStrip.Items)
            {
                ToolStripButton toolStripButton = item.Tag as ToolStripButton;
                if (toolStripButton == null)
                {
                    item.Enabled = true;
                    continue;
                }
                item.Enabled = toolStripButton.Enabled;
            }
        }

        private void dgDataSource_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.Edit();
        }

        /// <summary>
        /// Image cells get their values at format time from the bound object: column 0 shows the
        /// type icon, column 2 a lock when LockUICode is set, and column 3 a marker when IsDefault
        /// is set. All other cases show Resources.Blank.
        /// </summary>
        private void dgDataSource_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!(this.dgDataSource.Columns[e.ColumnIndex] is DataGridViewImageColumn))
                return;

            BaseConnectionDataSource connectionDataSource = this.dgDataSource.Rows[e.RowIndex].DataBoundItem as BaseConnectionDataSource;

            if(e.ColumnIndex == 0)
            {
                // Icon //
                if (connectionDataSource != null)
                {
                    e.Value = connectionDataSource.ImageSmall;
                }
                else
                {
                    e.Value = Resources.Blank;
                }
            }
            else if (e.ColumnIndex == 2)
            {
                // Lock // 
                if (connectionDataSource != null && !String.IsNullOrEmpty(connectionDataSource.LockUICode))
                {
                    e.Value = Resources.RibbonLockSmall;
                }
                else
                {
                    e.Value = Resources.Blank;
                }
            }
            else if (e.ColumnIndex == 3)
            {
                // Default // 
                if (connectionDataSource != null && connectionDataSource.IsDefault)
                {
                    e.Value = Resources.HostAvailableSmall;
                }
                else
                {
                    e.Value = Resources.Blank;
                }
            }
        }

        /// <summary>
        /// Every change of current cell re-selects the frame, reloads it and recomputes the button
        /// states.
        /// </summary>
        private void dgDataSource_CurrentCellChanged(object sender, EventArgs e)
        {
            this.LoadCurrentDataSource();
        }

        /// <summary>
        /// Having a DataError handler keeps the grid from showing its default error dialog, so such
        /// errors are ignored here.
        /// </summary>
        private void dgDataSource_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Detaches the right-click handler attached in DoInitializeComponent before disposing
        /// components and the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            foreach (ToolStripItem item in contextMenuStrip.Items)
            {
                if (item is ToolStripButton)
                {
                    item.Tag = null;
                }
            }

            this.dgDataSource.MouseDown -= WinFormsUtils.DataGridViewSelectOnRightClick;
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region
        /// <summary>
        /// Set by each committed change and cleared after loading and after OK. FormClosing reads
        /// it to decide whether to ask.
        /// </summary>
        private bool isModified;
        private System.ComponentModel.IContainer components;
        private Button butCancel;
        private Button butOk;
        private FolderBrowserDialog folderBrowserDialog;
        private DataGridView dgDataSource;
        private ToolStripEx tsDataSources;
        private ToolStripButton butEditDataSource;
        private ToolStripButton butDeleteDataSource;
        private ToolStripButton butImportDataSource;
        private ToolStripButton butExportDataSource;
        private ToolStripButton butNewDataSource;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton butDuplicateDataSource;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton butLockDataSource;
        private ToolStripButton butUnlockDataSource;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem mnuEditDataSource;
        private ToolStripMenuItem mnuDuplicateDataSource;
        private ToolStripMenuItem mnuDeleteDataSource;
        private HorizontalPanel horizontalPanel1;
        private Panel pnlDataSource;
        private OfficePanel panel;
        private ComboBox cbDataSourceStartUpType;
        private Label lblOnStartUp;
        private ComboBox cbDefaultDataSource;
        /// <summary>
        /// One entry per data source type whose CreateFrame returned a frame.
        /// </summary>
        private List<FreBaseDataSource> frames;
        /// <summary>
        /// Frame shown by the previous SetControlStates call. Edit uses it to choose the dialog's
        /// opening tab.
        /// </summary>
        private FreBaseDataSource lastFrameDataSource;

        /// <summary>
        /// Creates and wires the controls. The toolbar buttons are created here but not added to
        /// tsDataSources, and the three menu items added here are replaced by LoadContextMenuStrip.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuEditDataSource = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDuplicateDataSource = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteDataSource = new System.Windows.Forms.ToolStripMenuItem();
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.panel = new Controls.OfficePanel();
            this.dgDataSource = new System.Windows.Forms.DataGridView();
            this.tsDataSources = new ToolStripEx();
            this.butNewDataSource = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.butEditDataSource = new System.Windows.Forms.ToolStripButton();
            this.butDuplicateDataSource = new System.Windows.Forms.ToolStripButton();
            this.butDeleteDataSource = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.butImportDataSource = new System.Windows.Forms.ToolStripButton();
            this.butExportDataSource = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.butLockDataSource = new System.Windows.Forms.ToolStripButton();
            this.butUnlockDataSource = new System.Windows.Forms.ToolStripButton();
            this.pnlDataSource = new System.Windows.Forms.Panel();
            this.horizontalPanel1 = new Controls.HorizontalPanel();
            this.cbDefaultDataSource = new System.Windows.Forms.ComboBox();
            this.lblOnStartUp = new System.Windows.Forms.Label();
            this.cbDataSourceStartUpType = new System.Windows.Forms.ComboBox();
            this.contextMenuStrip.SuspendLayout();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDataSource)).BeginInit();
            this.tsDataSources.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.ProgramFiles;
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditDataSource,
            this.mnuDuplicateDataSource,
            this.mnuDeleteDataSource});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(191, 70);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            this.contextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_ItemClicked);
            // 
            // mnuEditDataSource
            // 
            this.mnuEditDataSource.Name = "mnuEditDataSource";
            this.mnuEditDataSource.Size = new System.Drawing.Size(190, 22);
            this.mnuEditDataSource.Text = "Edit Data Source";
            this.mnuEditDataSource.Click += new System.EventHandler(this.butEditDataSource_Click);
            // 
            // mnuDuplicateDataSource
            // 
            this.mnuDuplicateDataSource.Name = "mnuDuplicateDataSource";
            this.mnuDuplicateDataSource.Size = new System.Drawing.Size(190, 22);
            this.mnuDuplicateDataSource.Text = "Duplicate Data Source";
            this.mnuDuplicateDataSource.Click += new System.EventHandler(this.butDuplicate_Click);
            // 
            // mnuDeleteDataSource
            // 
            this.mnuDeleteDataSource.Name = "mnuDeleteDataSource";
            this.mnuDeleteDataSource.Size = new System.Drawing.Size(190, 22);
            this.mnuDeleteDataSource.Text = "Delete Data Source";
            this.mnuDeleteDataSource.Click += new System.EventHandler(this.butDeleteDataSource_Click);
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(500, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 4;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(577, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 5;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel.Controls.Add(this.dgDataSource);
            this.panel.Controls.Add(this.tsDataSources);
            this.panel.Controls.Add(this.pnlDataSource);
            this.panel.Location = new System.Drawing.Point(9, 6);
            this.panel.Name = "panel";
            this.panel.Padding = new System.Windows.Forms.Padding(4);
            this.panel.Size = new System.Drawing.Size(643, 522);
            this.panel.TabIndex = 9;
            // 
            // dgDataSource
            // 
            this.dgDataSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgDataSource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDataSource.ContextMenuStrip = this.contextMenuStrip;
            this.dgDataSource.Location = new System.Drawing.Point(8, 355);
            this.dgDataSource.Name = "dgDataSource";
            this.dgDataSource.RowTemplate.Height = 24;
            this.dgDataSource.Size = new System.Drawing.Size(628, 158);
            this.dgDataSource.TabIndex = 0;
            this.dgDataSource.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDataSource_CellDoubleClick);
            this.dgDataSource.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgDataSource_CellFormatting);
            this.dgDataSource.CurrentCellChanged += new System.EventHandler(this.dgDataSource_CurrentCellChanged);
            this.dgDataSource.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgDataSource_DataError);
            // 
            // tsDataSources
            // 
            this.tsDataSources.ClickThrough = true;
            this.tsDataSources.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsDataSources.Location = new System.Drawing.Point(4, 4);
            this.tsDataSources.Name = "tsDataSources";
            this.tsDataSources.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsDataSources.Size = new System.Drawing.Size(635, 25);
            this.tsDataSources.TabIndex = 7;
            this.tsDataSources.Text = "toolStrip1";
            // 
            // butNewDataSource
            // 
            this.butNewDataSource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butNewDataSource.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.NewSmall;
            this.butNewDataSource.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butNewDataSource.Name = "butNewDataSource";
            this.butNewDataSource.Size = new System.Drawing.Size(23, 22);
            this.butNewDataSource.Text = "Add a New Data Source";
            this.butNewDataSource.Click += new System.EventHandler(this.butNewDataSource_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // butEditDataSource
            // 
            this.butEditDataSource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butEditDataSource.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonEditSmall;
            this.butEditDataSource.Name = "butEditDataSource";
            this.butEditDataSource.Size = new System.Drawing.Size(23, 22);
            this.butEditDataSource.Text = "Edit Data Source";
            this.butEditDataSource.Click += new System.EventHandler(this.butEditDataSource_Click);
            // 
            // butDuplicateDataSource
            // 
            this.butDuplicateDataSource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDuplicateDataSource.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDuplicateSmall;
            this.butDuplicateDataSource.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDuplicateDataSource.Name = "butDuplicateDataSource";
            this.butDuplicateDataSource.Size = new System.Drawing.Size(23, 22);
            this.butDuplicateDataSource.Text = "Duplicate Data Source";
            this.butDuplicateDataSource.Click += new System.EventHandler(this.butDuplicate_Click);
            // 
            // butDeleteDataSource
            // 
            this.butDeleteDataSource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDeleteDataSource.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDeleteSmall;
            this.butDeleteDataSource.Name = "butDeleteDataSource";
            this.butDeleteDataSource.Size = new System.Drawing.Size(23, 22);
            this.butDeleteDataSource.Text = "Delete Data Source";
            this.butDeleteDataSource.Click += new System.EventHandler(this.butDeleteDataSource_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // butImportDataSource
            // 
            this.butImportDataSource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butImportDataSource.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDataSourceImportSmall;
            this.butImportDataSource.Name = "butImportDataSource";
            this.butImportDataSource.Size = new System.Drawing.Size(23, 22);
            this.butImportDataSource.Text = "Import Data Source...";
            this.butImportDataSource.Click += new System.EventHandler(this.butImportDataSource_Click);
            // 
            // butExportDataSource
            // 
            this.butExportDataSource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butExportDataSource.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDataSourceExportSmall;
            this.butExportDataSource.Name = "butExportDataSource";
            this.butExportDataSource.Size = new System.Drawing.Size(23, 22);
            this.butExportDataSource.Text = "Export Data Source...";
            this.butExportDataSource.Click += new System.EventHandler(this.butExportDataSource_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // butLockDataSource
            // 
            this.butLockDataSource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butLockDataSource.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonLockSmall;
            this.butLockDataSource.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butLockDataSource.Name = "butLockDataSource";
            this.butLockDataSource.Size = new System.Drawing.Size(23, 22);
            this.butLockDataSource.Text = "Lock Edit Data Source with a Password";
            this.butLockDataSource.Click += new System.EventHandler(this.butLock_Click);
            // 
            // butUnlockDataSource
            // 
            this.butUnlockDataSource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butUnlockDataSource.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonUnlockSmall;
            this.butUnlockDataSource.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butUnlockDataSource.Name = "butUnlockDataSource";
            this.butUnlockDataSource.Size = new System.Drawing.Size(23, 22);
            this.butUnlockDataSource.Text = "Unlock Data Source";
            this.butUnlockDataSource.Click += new System.EventHandler(this.butUnlock_Click);
            // 
            // pnlDataSource
            // 
            this.pnlDataSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDataSource.Location = new System.Drawing.Point(6, 33);
            this.pnlDataSource.Name = "pnlDataSource";
            this.pnlDataSource.Padding = new System.Windows.Forms.Padding(6, 4, 3, 4);
            this.pnlDataSource.Size = new System.Drawing.Size(631, 316);
            this.pnlDataSource.TabIndex = 8;
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.cbDefaultDataSource);
            this.horizontalPanel1.Controls.Add(this.lblOnStartUp);
            this.horizontalPanel1.Controls.Add(this.cbDataSourceStartUpType);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 534);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(659, 38);
            this.horizontalPanel1.TabIndex = 14;
            // 
            // cbDefaultDataSource
            // 
            this.cbDefaultDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefaultDataSource.FormattingEnabled = true;
            this.cbDefaultDataSource.Location = new System.Drawing.Point(310, 8);
            this.cbDefaultDataSource.Name = "cbDefaultDataSource";
            this.cbDefaultDataSource.Size = new System.Drawing.Size(175, 23);
            this.cbDefaultDataSource.TabIndex = 9;
            this.cbDefaultDataSource.Tag = "[value]";
            // 
            // lblOnStartUp
            // 
            this.lblOnStartUp.AutoSize = true;
            this.lblOnStartUp.Location = new System.Drawing.Point(14, 10);
            this.lblOnStartUp.Name = "lblOnStartUp";
            this.lblOnStartUp.Size = new System.Drawing.Size(66, 15);
            this.lblOnStartUp.TabIndex = 8;
            this.lblOnStartUp.Text = "On start up";
            // 
            // cbDataSourceStartUpType
            // 
            this.cbDataSourceStartUpType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDataSourceStartUpType.FormattingEnabled = true;
            this.cbDataSourceStartUpType.Location = new System.Drawing.Point(106, 8);
            this.cbDataSourceStartUpType.Name = "cbDataSourceStartUpType";
            this.cbDataSourceStartUpType.Size = new System.Drawing.Size(197, 23);
            this.cbDataSourceStartUpType.TabIndex = 7;
            this.cbDataSourceStartUpType.SelectedIndexChanged += new System.EventHandler(this.cbDataSourceStartUpAction_SelectedIndexChanged);
            // 
            // FrmDataSourceOptions
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(659, 572);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(675, 610);
            this.Name = "FrmDataSourceOptions";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDataSourceOptions_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDataSourceOptions_KeyDown);
            this.contextMenuStrip.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDataSource)).EndInit();
            this.tsDataSources.ResumeLayout(false);
            this.tsDataSources.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
