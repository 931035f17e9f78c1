/*
 * Shows a checkable list of offline changes, one row per ConnectionSync, with its name, its
 * offline action and whether a live copy exists. Selecting a row shows its offline XML and live
 * XML side by side. OK writes each row's check state into that change's Accept, so the caller
 * reads the decisions from the same list it passed in. ShowGoOffline changes the caption of the
 * cancel button.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Lists the edits made offline with the entry as it is now online; each checked edit is
    /// accepted (sent to the data source) on OK, the others are rejected.
    /// </summary>
    public class FrmSyncOfflineChanges : FrmBase
    {
        #region Fields

        private Button butCancel;
        private ListView lvChanges;
        private TextBox txtLive;
        private TextBox txtOffline;

        #endregion

        #region Constructors

        /// <summary>
        /// lvChanges must already exist when this body runs, since it is created in
        /// DoInitializeComponent and not here.
        /// </summary>
        public FrmSyncOfflineChanges(List<OfflineManager.ConnectionSync> changes)
        {
            foreach (OfflineManager.ConnectionSync change in changes)
            {
                // A change with no offline copy shows a blank name and a blank action.
                ListViewItem item = new ListViewItem(change.Offline == null ? string.Empty : change.Offline.Name);
                item.SubItems.Add(change.Offline == null ? string.Empty : change.Offline.OfflineAction.ToString());
                item.SubItems.Add(change.Live == null ? "No" : "Yes");
                // An undecided change (Accept null) starts checked; only an explicit false starts
                // unchecked.
                item.Checked = !change.Accept.HasValue || change.Accept.Value;
                item.Tag = change;
                this.lvChanges.Items.Add(item);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The mode is stored only as the button caption, and the getter compares that text.
        /// </summary>
        public bool ShowGoOffline
        {
            get { return this.butCancel.Text == "Go Offline"; }
            set { this.butCancel.Text = value ? "Go Offline" : "Cancel"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The OK handler copies every item's check state into its change before the dialog closes.
        /// Cancel leaves every Accept as it was.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.lvChanges = new ListView();
            this.txtOffline = new TextBox();
            this.txtLive = new TextBox();
            SplitContainer split = new SplitContainer();
            SplitContainer splitXml = new SplitContainer();
            Button butOk = new Button();
            this.butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.lvChanges.CheckBoxes = true;
            this.lvChanges.Dock = DockStyle.Fill;
            this.lvChanges.FullRowSelect = true;
            this.lvChanges.HideSelection = false;
            this.lvChanges.MultiSelect = false;
            this.lvChanges.View = View.Details;
            this.lvChanges.Columns.Add("Entry (checked = accept)", 300);
            this.lvChanges.Columns.Add("Offline action", 100);
            this.lvChanges.Columns.Add("Exists online", 100);
            this.lvChanges.SelectedIndexChanged += (sender, e) => this.ShowCurrentChange();
            foreach (TextBox textBox in new[] { this.txtOffline, this.txtLive })
            {
                textBox.Dock = DockStyle.Fill;
                textBox.Multiline = true;
                textBox.ReadOnly = true;
                textBox.ScrollBars = ScrollBars.Both;
                textBox.WordWrap = false;
            }

            splitXml.Dock = DockStyle.Fill;
            splitXml.Panel1.Controls.Add(this.txtOffline);
            splitXml.Panel2.Controls.Add(this.txtLive);
            split.Dock = DockStyle.Fill;
            split.Orientation = Orientation.Horizontal;
            split.Panel1.Controls.Add(this.lvChanges);
            split.Panel2.Controls.Add(splitXml);

            butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(556, 8);
            butOk.Size = new Size(75, 23);
            butOk.Text = "OK";
            butOk.Click += (sender, e) =>
            {
                foreach (ListViewItem item in this.lvChanges.Items)
                {
                    ((OfflineManager.ConnectionSync)item.Tag).Accept = item.Checked;
                }
            };
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(637, 8);
            this.butCancel.Size = new Size(75, 23);
            this.butCancel.Text = "Cancel";
            horizontalPanel.Controls.Add(butOk);
            horizontalPanel.Controls.Add(this.butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(724, 40);

            this.AcceptButton = butOk;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(724, 520);
            this.Controls.Add(split);
            this.Controls.Add(horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmSyncOfflineChanges";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Offline Changes";
        }

        private void ShowCurrentChange()
        {
            // With no selection both text boxes are emptied.
            OfflineManager.ConnectionSync change = this.lvChanges.SelectedItems.Count == 1 ? this.lvChanges.SelectedItems[0].Tag as OfflineManager.ConnectionSync : null;
            this.txtOffline.Text = change == null ? string.Empty : change.OfflineXml;
            this.txtLive.Text = change == null ? string.Empty : change.LiveXml;
        }

        #endregion
    }
}
