/*
 * Manages the status-bar combo that picks the active connection data source. Initialize sets up
 * the DevExpress repository item, its type images, a combo and an ellipsis button, and a context
 * menu. RefreshDataSources rebuilds the items from the options list and chooses a selection.
 * Changing the edit value pushes the choice into ConnectionManager and refreshes the main form.
 * The in-place ImageComboBoxEdit exists only while the editor is shown, so ShownEditor and
 * HiddenEditor attach and detach its mouse handler and context menu. The ellipsis button, a
 * double-click and the Edit menu item all open the data source editor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    public class DataSourceListControlDecorator : BarEditItemControlDecorator
    {
        /// <summary>
        /// One menu instance is built in Initialize and reattached to each new in-place editor in
        /// ShownEditor.
        /// </summary>
        private readonly ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
        private readonly ToolStripMenuItem mnuEditDataSources = new ToolStripMenuItem();
        private readonly ToolStripMenuItem mnuSetAsDefault = new ToolStripMenuItem();
        /// <summary>
        /// Re-entrancy flag for EditValueChanged, set for the duration of its work.
        /// </summary>
        private bool editing;

        public ImageComboBoxEdit ComboBoxEdit { get; private set; }

        /// <summary>
        /// The selected data source is stored directly as the bar item's EditValue. Setting this
        /// property is what drives EditValueChanged.
        /// </summary>
        public BaseConnectionDataSource DataSource
        {
            get { return BarEditItem.EditValue as BaseConnectionDataSource; }
            set { BarEditItem.EditValue = value; }
        }

        public RepositoryItemImageComboBox RepositoryItemComboBox
        {
            get { return BarEditItem == null ? null : BarEditItem.Edit as RepositoryItemImageComboBox; }
        }

        public void DataSourceChanged()
        {
            // The hint shows the selected source's description, or nothing when no source is
            // selected.
            BarEditItem.Hint = DataSource == null ? string.Empty : DataSource.Description;
        }

        public override void Initialize(BarEditItem item)
        {
            base.Initialize(item);

            item.Glyph = Resources.DashboardDataSourcesSmall;
            // Images must be registered before SmallImages is bound and before items are created,
            // since items look up their icon index by type name.
            this.PrepareImageList();

            this.RepositoryItemComboBox.DoubleClick += RepositoryItemComboBoxOnDoubleClick;
            // The list never drops down by itself. The combo button and a left click open it
            // explicitly through ShowPopup.
            this.RepositoryItemComboBox.ShowDropDown = ShowDropDown.Never;
            this.RepositoryItemComboBox.Sorted = true;
            this.RepositoryItemComboBox.SmallImages = this.SmallImageList;

            this.RepositoryItemComboBox.Buttons.Clear();
            // Button order matters: ButtonClick treats index 0 as the combo and index 1 as the
            // ellipsis.
            this.RepositoryItemComboBox.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Ellipsis) });

            this.PrepareContextMenuStrip(this.contextMenuStrip);

            this.RepositoryItemComboBox.ButtonClick += this.ButtonClick;
        }

        public void RefreshDataSources()
        {
            // Does nothing until Initialize has bound a bar item with an image combo repository.
            if (null == this.RepositoryItemComboBox)
                return;

            // The current selection is captured before the items are cleared so it can be restored
            // afterwards.
            Guid? selectedGuid = null;
            if (null != this.DataSource)
                selectedGuid = this.DataSource.ID;
            this.RepositoryItemComboBox.Items.Clear();

            // A non-empty auto-open ID overrides everything. The default source is used only when
            // nothing is selected and no auto-open ID is set. Example: the list is [A (default),
            // B], nothing is selected, and the auto-open ID is B's. At A the first test fails
            // because the auto-open ID is set, and at B the second test matches, so B is chosen.
            foreach (BaseConnectionDataSource dataSource in OptionManager.Options.DataSourceList)
            {
                //automatically select the default datasource if it's not overrided by current call
                if (!selectedGuid.HasValue && dataSource.IsDefault
                    && AutoOpenManager.DataSourceID == Guid.Empty)
                    selectedGuid = dataSource.ID;
                else if (dataSource.ID == AutoOpenManager.DataSourceID)
                    selectedGuid = dataSource.ID;

                ImageComboBoxItem box = new ImageComboBoxItem(dataSource);
                // The icon index comes from the image registered for this source's TypeName in
                // PrepareImageList.
                box.ImageIndex = ImageManager.GetSmallImageIndex(this.SmallImageList, dataSource.TypeName);
                this.RepositoryItemComboBox.Items.Add(box);
            }

            // The chosen ID is looked up by its string form. If nothing matches and
            // ConnectionManager has any sources, the first one is used, so a selection exists
            // whenever any data source does.
            BaseConnectionDataSource data = ConnectionManager.FindDataSource(selectedGuid.ToString());
            if (null == data && ConnectionManager.DataSources.Length > 0)
                data = ConnectionManager.DataSources[0];
            this.DataSource = data;
        }

        public void RefreshSelectedDataSource()
        {
            this.DataSource = ConnectionManager.DataSource;
        }

        public override void SetControlStates()
        {
            base.SetControlStates();
            // Hidden unless the options place the data source selector in the status bar.
            this.BarEditItem.Visibility = ToVisibility(OptionManager.Options.DataSourceLocation == DataSourceLocation.Statusbar);
        }

        protected override void EditValueChanged(object sender, EventArgs e)
        {
            base.EditValueChanged(sender, e);

            // Stops this handler from running again while the calls below are still working, if
            // they cause the edit value to change.
            if (this.editing)
                return;

            this.editing = true;
            try
            {
                ConnectionManager.DataSource = this.DataSource;

                if (UIManager.FrmMain != null)
                {
                    // State refreshes are suspended while the main form updates. The finally block
                    // turns them back on even if an update throws.
                    UIManager.FrmMain.DisableSetControlStates();
                    try
                    {
                        UIManager.FrmMain.DataSourceChanged();
                        UIManager.FrmMain.RefreshDetails();
                    }
                    finally
                    {
                        UIManager.FrmMain.EnableSetControlStates();
                    }
                }
            }
            finally
            {
                this.editing = false;
            }
        }

        protected override void HiddenEditor(object sender, ItemClickEventArgs e)
        {
            base.HiddenEditor(sender, e);

            // Unhooks from the editor instance that is going away so no stale handler or menu
            // stays attached to it.
            if (null != this.ComboBoxEdit)
            {
                this.ComboBoxEdit.MouseClick -= this.ComboBoxEdit_MouseClick;
                this.ComboBoxEdit.ContextMenuStrip = null;
            }
            this.ComboBoxEdit = null;
        }

        protected override void ShownEditor(object sender, ItemClickEventArgs e)
        {
            base.ShownEditor(sender, e);
            // ActiveEditor is the live in-place editor only while it is shown. It may not be an
            // ImageComboBoxEdit, in which case nothing is attached.
            this.ComboBoxEdit = this.BarEditItem.Manager.ActiveEditor as ImageComboBoxEdit;
            if (null != this.ComboBoxEdit)
            {
                this.ComboBoxEdit.MouseClick += this.ComboBoxEdit_MouseClick;
                this.ComboBoxEdit.ContextMenuStrip = this.contextMenuStrip;
            }
        }

        private void ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the two buttons added in Initialize are handled. Any other index is ignored.
            switch (e.Button.Index)
            {
                case 0:
                    {
                        // Open the editor
                        this.ComboBoxEdit.ShowPopup();
                        return;
                    }

                case 1:
                    {
                        ActionManager.EditDataSource();
                        return;
                    }
            }
        }

        private void ComboBoxEdit_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A left click opens the list unless its X position falls in the last 20 pixels of
                // the item width, where the editor buttons are. For example, with a width of 150,
                // X of 120 opens the list and X of 140 does not.
                if (this.ComboBoxEdit.PointToClient(e.Location).X < this.BarEditItem.Width - 20)
                    this.ComboBoxEdit.ShowPopup();
            }
        }

        private void PrepareContextMenuStrip(ContextMenuStrip contextMenu)
        {
            UIManager.ApplyStyle(contextMenu);
            // The Edit entry comes first and Set as default second.
            contextMenu.Items.AddRange(new ToolStripItem[] { this.mnuEditDataSources, this.mnuSetAsDefault });

            this.mnuEditDataSources.Image = Resources.RibbonEditSmall;
            this.mnuEditDataSources.Name = "mnuEditDataSources";
            this.mnuEditDataSources.Size = new System.Drawing.Size(165, 22);
            this.mnuEditDataSources.Text = UIResources.mnuEditDataSources;
            this.mnuEditDataSources.Click += new EventHandler(this.mnuEditDataSources_Click);

            this.mnuSetAsDefault.Image = Resources.HostAvailableSmall;
            this.mnuSetAsDefault.Name = "mnuSetAsDefault";
            this.mnuSetAsDefault.Size = new System.Drawing.Size(165, 22);
            this.mnuSetAsDefault.Text = UIResources.mnuSetAsDefault;
            this.mnuSetAsDefault.Click += new EventHandler(this.mnuSetAsDefault_Click);
        }

        private void PrepareImageList()
        {
            foreach (BaseConnectionDataSource item in DataSourceTypeManager.DataSourceTypes)
            {
                // Internal data source types get no image and keep no icon slot.
                if (item.IsInternal == false)
                    this.SmallImageList.AddImage(item.ImageSmall, item.TypeName);
            }
        }

        private void RepositoryItemComboBoxOnDoubleClick(object sender, EventArgs eventArgs)
        {
            ActionManager.EditDataSource();
        }

        private void mnuEditDataSources_Click(object sender, EventArgs e)
        {
            ActionManager.EditDataSource();
        }

        private void mnuSetAsDefault_Click(object sender, EventArgs e)
        {
            // Acts on ConnectionManager.DataSource, which EditValueChanged keeps in step with the
            // combo selection.
            OptionManager.SetDataSourceToDefault(ConnectionManager.DataSource.ID);
            UIManager.ShowMessage(string.Format(MsgResources.DataSourceIsNowSetToDefault, ConnectionManager.DataSource.Name));
        }
    }
}
