/*
 * Dialog that lists the items of a play list under their connection names and lets Up and Down
 * move the selected one. LoadPlayList must run before ConnectionPlayList is read. The getter
 * clones the loaded list, clears the clone and refills it in the list box's current order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Sets the order in which the entries of a play list are opened.
    /// </summary>
    public class FrmPlayListOrderer : FrmBase
    {
        #region Fields

        /// <summary>
        /// Serves as the template that the ConnectionPlayList getter clones.
        /// </summary>
        private ConnectionPlayList connectionPlayList;
        private ListBox lbEntries;

        #endregion

        #region Properties

        public ConnectionPlayList ConnectionPlayList
        {
            get
            {
                ConnectionPlayList result = (ConnectionPlayList)this.connectionPlayList.Clone();
                result.Clear();
                foreach (EntryItem entry in this.lbEntries.Items)
                {
                    result.Add(entry.Item);
                }

                return result;
            }
        }

        #endregion

        #region Methods

        public void LoadPlayList(ConnectionPlayList playList, Connection[] connections)
        {
            // A null play list becomes an empty one, and a null connections array matches nothing.
            this.connectionPlayList = playList ?? new ConnectionPlayList();
            this.lbEntries.Items.Clear();
            foreach (ConnectionPlayListItem item in this.connectionPlayList.List)
            {
                // If no connection has that ID, the item is shown by its ID as text.
                string name = item.ConnectionID.ToString();
                foreach (Connection connection in connections ?? new Connection[0])
                {
                    if (connection.ID == item.ConnectionID)
                    {
                        name = connection.Name;
                        break;
                    }
                }

                this.lbEntries.Items.Add(new EntryItem(item, name));
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.lbEntries = new ListBox();
            Button butUp = new Button();
            Button butDown = new Button();
            Button butOk = new Button();
            Button butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            this.lbEntries.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbEntries.IntegralHeight = false;
            this.lbEntries.Location = new Point(12, 12);
            this.lbEntries.Size = new Size(290, 260);
            butUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butUp.Location = new Point(310, 12);
            butUp.Size = new Size(80, 23);
            butUp.Text = "Up";
            butUp.Click += (sender, e) => this.MoveSelected(-1);
            butDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butDown.Location = new Point(310, 41);
            butDown.Size = new Size(80, 23);
            butDown.Text = "Down";
            butDown.Click += (sender, e) => this.MoveSelected(1);

            butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butOk.DialogResult = DialogResult.OK;
            butOk.Location = new Point(234, 8);
            butOk.Size = new Size(75, 23);
            butOk.Text = "OK";
            butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(315, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";
            horizontalPanel.Controls.Add(butOk);
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(402, 40);

            this.AcceptButton = butOk;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(402, 324);
            this.Controls.Add(this.lbEntries);
            this.Controls.Add(butUp);
            this.Controls.Add(butDown);
            this.Controls.Add(horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmPlayListOrderer";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Play List Order";
        }

        /// <summary>
        /// Offset is -1 or 1. With 4 items, selection 3 and offset 1 give target 4, which is out of
        /// range, so nothing moves; nothing moves either when no item is selected.
        /// </summary>
        private void MoveSelected(int offset)
        {
            int index = this.lbEntries.SelectedIndex;
            int target = index + offset;
            if (index < 0 || target < 0 || target >= this.lbEntries.Items.Count)
            {
                return;
            }

            object item = this.lbEntries.Items[index];
            // Removing first and then inserting at target swaps neighbours: the item at index 1
            // moved down is removed, then reinserted at index 2, behind the item that had followed
            // it.
            this.lbEntries.Items.RemoveAt(index);
            this.lbEntries.Items.Insert(target, item);
            this.lbEntries.SelectedIndex = target;
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Wraps a play list item so the list box shows its name through ToString, while keeping
        /// the item itself for the getter.
        /// </summary>
        private class EntryItem
        {
            public EntryItem(ConnectionPlayListItem item, string name)
            {
                this.Item = item;
                this.Name = name;
            }

            public ConnectionPlayListItem Item { get; private set; }

            public string Name { get; private set; }

            public override string ToString()
            {
                return this.Name;
            }
        }

        #endregion
    }
}
