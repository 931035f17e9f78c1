/*
 * Lists every descriptor from ConnectionStatusManager as a checkable StatusItem, whose ToString
 * supplies the shown name, plus a status message check box. Selected descriptors are read from the
 * checked items and written by matching on ID, so other instances with equal IDs still check the
 * right items.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Options of the entry status report: the statuses to list and whether the status message
    /// is shown. OK needs at least one status.
    /// </summary>
    public class FrmConnectionStatusReportOptions : FrmPromptBase
    {
        private CheckedListBox clbStatuses;
        private CheckBox chkShowStatusMessage;

        public ConnectionStatusDescriptor[] SelectedConnectionStatusDescriptors
        {
            get
            {
                return this.clbStatuses.CheckedItems.Cast<StatusItem>().Select(item => item.Descriptor).ToArray();
            }

            set
            {
                for (int index = 0; index < this.clbStatuses.Items.Count; index++)
                {
                    string id = ((StatusItem)this.clbStatuses.Items[index]).Descriptor.ID;
                    // A null array clears every item; IDs that match no item are ignored.
                    this.clbStatuses.SetItemChecked(index, value != null && value.Any(descriptor => descriptor.ID == id));
                }

                // Called directly because ItemCheck only queues an update once a window handle
                // exists, which may not be true before the form is shown.
                this.SetControlStates();
            }
        }

        public bool ShowStatusMessage
        {
            get { return this.chkShowStatusMessage.Checked; }
            set { this.chkShowStatusMessage.Checked = value; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.clbStatuses = new CheckedListBox();
            this.clbStatuses.CheckOnClick = true;
            this.clbStatuses.Location = new Point(12, 12);
            this.clbStatuses.Name = "clbStatuses";
            this.clbStatuses.Size = new Size(380, 180);
            foreach (ConnectionStatusDescriptor descriptor in ConnectionStatusManager.ConnectionStatusDecriptors)
            {
                this.clbStatuses.Items.Add(new StatusItem(descriptor));
            }

            this.clbStatuses.ItemCheck += (sender, e) => this.BeginInvokeSetControlStates();
            Controls.Add(this.clbStatuses);
            this.chkShowStatusMessage = new CheckBox();
            this.chkShowStatusMessage.AutoSize = true;
            this.chkShowStatusMessage.Location = new Point(12, 200);
            this.chkShowStatusMessage.Name = "chkShowStatusMessage";
            this.chkShowStatusMessage.Text = "Show status message";
            Controls.Add(this.chkShowStatusMessage);
            ClientSize = new Size(ClientSize.Width, 270);
            Name = "FrmConnectionStatusReportOptions";
            Text = "Entry Status Report";
        }

        /// <summary>
        /// ItemCheck fires before the new check state is applied, so CheckedItems still shows the
        /// old state; BeginInvoke delays the count until after the change.
        /// </summary>
        private void BeginInvokeSetControlStates()
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(this.SetControlStates));
            }
        }

        private void SetControlStates()
        {
            OkButton.Enabled = this.clbStatuses.CheckedItems.Count > 0;
        }

        private sealed class StatusItem
        {
            public StatusItem(ConnectionStatusDescriptor descriptor)
            {
                this.Descriptor = descriptor;
            }

            public ConnectionStatusDescriptor Descriptor { get; private set; }

            public override string ToString()
            {
                return this.Descriptor.Name;
            }
        }
    }
}
