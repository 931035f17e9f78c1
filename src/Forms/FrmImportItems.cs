/*
 * The review step of an import. LoadItems shows each ImportItem as a checked row with name, group
 * and host, and stores the item in the row's Tag so SelectedItems can map checked rows back to
 * objects. The caller sets ParseCount, SkipCount and ErrorCount, and each setter, like LoadItems,
 * calls RefreshCounts to rebuild the summary line under the list. The Check all and Uncheck all
 * buttons toggle every row, while OK and Cancel only set the dialog result.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Lists the items found by an import, all checked; SelectedItems are the ones still checked
    /// when OK is pressed. The counts of parsed, skipped and failed rows are shown under the list.
    /// </summary>
    public class FrmImportItems : FrmBorder
    {
        #region Fields

        /// <summary>
        /// This field is public, unlike the other controls, so callers can reach the header
        /// directly; its title starts as "Import".
        /// </summary>
        public FreWizardHeader freWizardHeader;

        private Button butCancel;
        private Button butCheckAll;
        private Button butOk;
        private Button butUncheckAll;
        private ColumnHeader colGroup;
        private ColumnHeader colHost;
        private ColumnHeader colName;
        private HorizontalPanel horizontalPanel;
        private Label lblCounts;
        private ListView lvItems;
        /// <summary>
        /// Counters shown only in the summary line; a value of zero hides its part of the text.
        /// </summary>
        private int errorCount;
        private int parseCount;
        private int skipCount;

        #endregion

        #region Properties

        public int ErrorCount
        {
            get { return this.errorCount; }
            set
            {
                this.errorCount = value;
                this.RefreshCounts();
            }
        }

        public int ParseCount
        {
            get { return this.parseCount; }
            set
            {
                this.parseCount = value;
                this.RefreshCounts();
            }
        }

        public ImportItem[] SelectedItems
        {
            // Returns an empty array when nothing is checked. The cast relies on every row having
            // been added by LoadItems, which stores the ImportItem in Tag.
            get { return this.lvItems.CheckedItems.Cast<ListViewItem>().Select(item => (ImportItem)item.Tag).ToArray(); }
        }

        public int SkipCount
        {
            get { return this.skipCount; }
            set
            {
                this.skipCount = value;
                this.RefreshCounts();
            }
        }

        #endregion

        #region Methods

        public void LoadItems(ImportItem[] items)
        {
            this.lvItems.BeginUpdate();
            try
            {
                this.lvItems.Items.Clear();
                // A null array is treated as empty, so the list is simply cleared.
                foreach (ImportItem importItem in items ?? new ImportItem[0])
                {
                    ListViewItem item = new ListViewItem(new[] { importItem.Name, importItem.Group, importItem.Host });
                    // Every row starts checked, so pressing OK straight away selects all the
                    // loaded items.
                    item.Checked = true;
                    item.Tag = importItem;
                    this.lvItems.Items.Add(item);
                }
            }
            finally
            {
                // EndUpdate sits in finally, so the list view resumes painting even if adding a
                // row throws.
                this.lvItems.EndUpdate();
            }

            // This refresh updates the item count part, which reads the number of rows.
            this.RefreshCounts();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets every row to the same state: true for Check all, false for Uncheck all.
        /// </summary>
        private void CheckAll(bool check)
        {
            foreach (ListViewItem item in this.lvItems.Items)
            {
                item.Checked = check;
            }
        }

        /// <summary>
        /// The row count always appears, and counts all rows whether checked or not; each counter
        /// is appended only when above zero. For example, 12 rows with 15 parsed, 3 skipped and 0
        /// errors give "12 item(s), 15 parsed, 3 skipped".
        /// </summary>
        private void RefreshCounts()
        {
            string text = string.Format("{0} item(s)", this.lvItems.Items.Count);
            if (this.parseCount > 0)
            {
                text += string.Format(", {0} parsed", this.parseCount);
            }

            if (this.skipCount > 0)
            {
                text += string.Format(", {0} skipped", this.skipCount);
            }

            if (this.errorCount > 0)
            {
                text += string.Format(", {0} error(s)", this.errorCount);
            }

            this.lblCounts.Text = text;
        }

        /// <summary>
        /// Shared by the four footer buttons. Each is 85 by 23 and sits 8 pixels from the footer's
        /// top; only the name, text and left edge differ.
        /// </summary>
        private static Button CreateButton(string name, string text, int left)
        {
            Button button = new Button();
            button.Location = new Point(left, 8);
            button.Name = name;
            button.Size = new Size(85, 23);
            button.Text = text;
            return button;
        }

        private void InitializeComponent()
        {
            this.freWizardHeader = new FreWizardHeader();
            this.lvItems = new ListView();
            this.colName = new ColumnHeader();
            this.colGroup = new ColumnHeader();
            this.colHost = new ColumnHeader();
            this.lblCounts = new Label();
            this.horizontalPanel = new HorizontalPanel();
            this.SuspendLayout();

            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new Size(640, 61);
            this.freWizardHeader.Title = "Import";

            this.colName.Text = "Name";
            this.colName.Width = 220;
            this.colGroup.Text = "Group";
            this.colGroup.Width = 200;
            this.colHost.Text = "Host";
            this.colHost.Width = 190;
            this.lvItems.CheckBoxes = true;
            this.lvItems.Columns.AddRange(new ColumnHeader[] { this.colName, this.colGroup, this.colHost });
            this.lvItems.Dock = DockStyle.Fill;
            this.lvItems.FullRowSelect = true;
            this.lvItems.Name = "lvItems";
            this.lvItems.View = View.Details;

            this.lblCounts.Dock = DockStyle.Bottom;
            this.lblCounts.Name = "lblCounts";
            this.lblCounts.Padding = new Padding(6, 4, 0, 0);
            this.lblCounts.Size = new Size(640, 22);

            this.butCheckAll = CreateButton("butCheckAll", "Check all", 12);
            this.butCheckAll.Click += (sender, e) => this.CheckAll(true);
            this.butUncheckAll = CreateButton("butUncheckAll", "Uncheck all", 103);
            this.butUncheckAll.Click += (sender, e) => this.CheckAll(false);
            this.butOk = CreateButton("butOk", "OK", 452);
            this.butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butCancel = CreateButton("butCancel", "Cancel", 543);
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.horizontalPanel.Controls.AddRange(new Control[] { this.butCheckAll, this.butUncheckAll, this.butOk, this.butCancel });
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(640, 40);

            this.AcceptButton = this.butOk;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(640, 460);
            this.Controls.Add(this.lvItems);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.lblCounts);
            this.Controls.Add(this.horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmImportItems";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
