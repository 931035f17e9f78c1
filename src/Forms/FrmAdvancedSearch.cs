/*
 * The type box lists each descriptor's search item type. Add creates that descriptor's frame,
 * wraps it in a group box in pnlCriteria, and records the type and frame in the criteria list.
 * Searching and saving go through GetParameters, which asks each frame to save itself into fresh
 * data. Loading a saved search clears the frames and rebuilds them from the stored data. Saved
 * searches live in the options' array and are matched by name; changes are written with
 * OptionManager.SaveOptions and the combo is refilled. Double-clicking a result opens that entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Searches the entries of the data source on several criteria combined with AND. Each
    /// criterion is edited by the frame of its search descriptor. Searches can be saved in the
    /// options, and imported from or exported to a file.
    /// </summary>
    public class FrmAdvancedSearch : FrmBorder
    {
        #region Fields

        /// <summary>
        /// Kept in the order criteria were added, which becomes the order of data in built
        /// parameters; must stay in step with the group boxes in pnlCriteria.
        /// </summary>
        private readonly List<KeyValuePair<SearchItemType, FreBaseSearchItem>> criteria = new List<KeyValuePair<SearchItemType, FreBaseSearchItem>>();

        private Button butAdd;
        private Button butClear;
        private Button butClose;
        private Button butExport;
        private Button butImport;
        private Button butSave;
        private Button butSearch;
        private ComboBox cboSavedSearches;
        private ComboBox cboSearchItemType;
        private ColumnHeader colGroup;
        private ColumnHeader colHost;
        private ColumnHeader colName;
        private FlowLayoutPanel pnlCriteria;
        private HorizontalPanel horizontalPanel;
        private ListView lvResults;
        private Panel pnlTop;

        #endregion

        #region Methods

        /// <summary>
        /// Selects the first type so that Add works at once, then loads the saved search names.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();

            foreach (SearchDescriptor descriptor in AdvancedSearchManager.Descriptors)
            {
                this.cboSearchItemType.Items.Add(descriptor.SearchItemType);
            }

            if (this.cboSearchItemType.Items.Count > 0)
            {
                this.cboSearchItemType.SelectedIndex = 0;
            }

            this.RefreshSavedSearches();
        }

        private void AddCriterion(SearchItemType searchItemType, SearchItemData data)
        {
            SearchDescriptor descriptor = AdvancedSearchManager.GetDescriptor(searchItemType);
            // An unknown type adds nothing, so loaded data of such a type is dropped.
            if (descriptor == null)
            {
                return;
            }

            FreBaseSearchItem frame = descriptor.CreateSearchItemType();
            if (data != null)
            {
                frame.LoadFromData(data);
            }

            GroupBox box = new GroupBox();
            box.Text = searchItemType.ToString();
            // Width is at least 312: a frame 250 wide gives max(250, 300) + 12 = 312. The extra 12
            // and 24 leave room around a frame placed at 6,18.
            box.Size = new Size(Math.Max(frame.Width, 300) + 12, frame.Height + 24);
            frame.Location = new Point(6, 18);
            box.Controls.Add(frame);
            // Double-clicking the box removes the criterion from the list and the panel and
            // disposes it; the list entry is found by frame reference.
            box.DoubleClick += (sender, e) =>
            {
                this.criteria.RemoveAll(pair => pair.Value == frame);
                this.pnlCriteria.Controls.Remove(box);
                box.Dispose();
            };
            this.pnlCriteria.Controls.Add(box);
            this.criteria.Add(new KeyValuePair<SearchItemType, FreBaseSearchItem>(searchItemType, frame));
        }

        private void ClearCriteria()
        {
            // Copied to an array first, because disposing a control removes it from the collection
            // being looped.
            foreach (Control control in this.pnlCriteria.Controls.Cast<Control>().ToArray())
            {
                control.Dispose();
            }

            this.pnlCriteria.Controls.Clear();
            this.criteria.Clear();
        }

        private SearchItemParameters GetParameters()
        {
            SearchItemParameters parameters = new SearchItemParameters();
            // Each call builds new data objects, while the frames keep the values being edited.
            parameters.Data = this.criteria.Select(pair =>
            {
                SearchItemData data = new SearchItemData();
                data.SearchItemType = pair.Key;
                pair.Value.SaveToData(data);
                return data;
            }).ToArray();
            return parameters;
        }

        private void LoadParameters(SearchItemParameters parameters)
        {
            this.ClearCriteria();
            // The stored order of the data gives the order of the rebuilt boxes.
            foreach (SearchItemData data in parameters.Data)
            {
                this.AddCriterion(data.SearchItemType, data);
            }
        }

        private void RefreshSavedSearches()
        {
            this.cboSavedSearches.Items.Clear();
            foreach (SearchItemParameters parameters in OptionManager.Options.SavedSearchItemParametersArray)
            {
                this.cboSavedSearches.Items.Add(parameters.Name);
            }
        }

        private SearchItemParameters SelectedSavedSearch()
        {
            // Matched on the combo text rather than the index, so a typed name also finds an
            // existing search; with repeated names, the first match wins.
            string name = this.cboSavedSearches.Text;
            return OptionManager.Options.SavedSearchItemParametersArray.FirstOrDefault(p => p != null && p.Name == name);
        }

        private void butAdd_Click(object sender, EventArgs e)
        {
            if (this.cboSearchItemType.SelectedItem is SearchItemType)
            {
                this.AddCriterion((SearchItemType)this.cboSearchItemType.SelectedItem, null);
            }
        }

        private void butClear_Click(object sender, EventArgs e)
        {
            this.ClearCriteria();
            this.lvResults.Items.Clear();
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "XML files (*.xml)|*.xml";
                // A cancelled dialog passes a null file name; it is the saved searches that are
                // exported, not the current criteria.
                AdvancedSearchManager.ExportSearchParameters(dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null, OptionManager.Options.SavedSearchItemParametersArray);
            }
        }

        private void butImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "XML files (*.xml)|*.xml";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // The import changes the options in memory; they are then saved and the combo is
                // refilled.
                AdvancedSearchManager.ImportSearchParameters(dialog.FileName);
                OptionManager.SaveOptions(false);
                this.RefreshSavedSearches();
            }
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            string name = this.cboSavedSearches.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            // A matching name edits that saved search and keeps its description; otherwise a new
            // one is created with an empty description.
            SearchItemParameters existing = this.SelectedSavedSearch();
            if (existing != null)
            {
                AdvancedSearchManager.EditSavedSearch(existing, this.GetParameters(), name, existing.Description);
            }
            else
            {
                AdvancedSearchManager.CreateSearchParameters(this.GetParameters(), name, string.Empty);
            }

            OptionManager.SaveOptions(false);
            this.RefreshSavedSearches();
            // Puts the saved name back so it stays shown after the refill.
            this.cboSavedSearches.Text = name;
        }

        private void butSearch_Click(object sender, EventArgs e)
        {
            this.lvResults.BeginUpdate();
            try
            {
                this.lvResults.Items.Clear();
                // Results come from the current criteria, not from the selected saved search.
                foreach (Connection connection in AdvancedSearchManager.Search(this.GetParameters()))
                {
                    ListViewItem item = new ListViewItem(connection.Name);
                    item.SubItems.Add(connection.Group);
                    item.SubItems.Add(connection.Host);
                    item.Tag = connection;
                    this.lvResults.Items.Add(item);
                }
            }
            finally
            {
                this.lvResults.EndUpdate();
            }
        }

        private void cboSavedSearches_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchItemParameters parameters = this.SelectedSavedSearch();
            if (parameters != null)
            {
                this.LoadParameters(parameters);
            }
        }

        private void lvResults_DoubleClick(object sender, EventArgs e)
        {
            // Only a single selection opens an entry; the tag holds the Connection found by the
            // search.
            if (this.lvResults.SelectedItems.Count == 1)
            {
                ConnectionManager.OpenConnection((Connection)this.lvResults.SelectedItems[0].Tag);
            }
        }

        private static Button CreateButton(string name, string text, int left, EventHandler click)
        {
            Button button = new Button();
            button.Location = new Point(left, 8);
            button.Name = name;
            button.Size = new Size(75, 23);
            button.Text = text;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Docking handles later-added controls first, so pnlTop sits above pnlCriteria and
        /// lvResults, added first, fills what the panels and button bar leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new Panel();
            this.cboSearchItemType = new ComboBox();
            this.cboSavedSearches = new ComboBox();
            this.pnlCriteria = new FlowLayoutPanel();
            this.lvResults = new ListView();
            this.colName = new ColumnHeader();
            this.colGroup = new ColumnHeader();
            this.colHost = new ColumnHeader();
            this.horizontalPanel = new HorizontalPanel();
            this.SuspendLayout();

            this.cboSearchItemType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSearchItemType.Location = new Point(12, 9);
            this.cboSearchItemType.Name = "cboSearchItemType";
            this.cboSearchItemType.Size = new Size(180, 21);
            this.butAdd = CreateButton("butAdd", "Add", 198, this.butAdd_Click);
            this.butClear = CreateButton("butClear", "Clear", 279, this.butClear_Click);
            this.cboSavedSearches.Location = new Point(380, 9);
            this.cboSavedSearches.Name = "cboSavedSearches";
            this.cboSavedSearches.Size = new Size(180, 21);
            this.cboSavedSearches.SelectedIndexChanged += new EventHandler(this.cboSavedSearches_SelectedIndexChanged);
            this.butSave = CreateButton("butSave", "Save", 566, this.butSave_Click);
            this.pnlTop.Controls.AddRange(new Control[] { this.cboSearchItemType, this.butAdd, this.butClear, this.cboSavedSearches, this.butSave });
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(700, 40);

            this.pnlCriteria.AutoScroll = true;
            this.pnlCriteria.Dock = DockStyle.Top;
            this.pnlCriteria.Name = "pnlCriteria";
            this.pnlCriteria.Size = new Size(700, 200);

            this.colName.Text = "Name";
            this.colName.Width = 250;
            this.colGroup.Text = "Group";
            this.colGroup.Width = 250;
            this.colHost.Text = "Host";
            this.colHost.Width = 180;
            this.lvResults.Columns.AddRange(new ColumnHeader[] { this.colName, this.colGroup, this.colHost });
            this.lvResults.Dock = DockStyle.Fill;
            this.lvResults.FullRowSelect = true;
            this.lvResults.Name = "lvResults";
            this.lvResults.View = View.Details;
            this.lvResults.DoubleClick += new EventHandler(this.lvResults_DoubleClick);

            this.butSearch = CreateButton("butSearch", "Search", 12, this.butSearch_Click);
            this.butImport = CreateButton("butImport", "Import", 93, this.butImport_Click);
            this.butExport = CreateButton("butExport", "Export", 174, this.butExport_Click);
            this.butClose = CreateButton("butClose", "Close", 613, (sender, e) => this.Close());
            this.butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butClose.DialogResult = DialogResult.Cancel;
            this.horizontalPanel.Controls.AddRange(new Control[] { this.butSearch, this.butImport, this.butExport, this.butClose });
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(700, 40);

            this.AcceptButton = this.butSearch;
            this.CancelButton = this.butClose;
            this.ClientSize = new Size(700, 520);
            this.Controls.Add(this.lvResults);
            this.Controls.Add(this.pnlCriteria);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmAdvancedSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Advanced Search";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
