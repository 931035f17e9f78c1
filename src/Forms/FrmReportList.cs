/*
 * Lists only visible and enabled reports from ReportManager and tags each item with its
 * descriptor. OK is enabled, and a double click accepts, only when CurrentReport finds exactly one
 * selected item.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Lists the reports that can run here; OK (or a double click) picks the current one.
    /// </summary>
    public class FrmReportList : FrmBase
    {
        #region Fields

        private ListViewXP lvReports;

        #endregion

        #region Properties

        public ReportDescriptor CurrentReport
        {
            get { return this.lvReports.SelectedItems.Count == 1 ? this.lvReports.SelectedItems[0].Tag as ReportDescriptor : null; }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.lvReports = new ListViewXP();
            ImageList imageList = new ImageList();
            Button butOk = new Button();
            Button butCancel = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            imageList.ColorDepth = ColorDepth.Depth32Bit;
            this.lvReports.Dock = DockStyle.Fill;
            this.lvReports.FullRowSelect = true;
            this.lvReports.HideSelection = false;
            this.lvReports.MultiSelect = false;
            this.lvReports.SmallImageList = imageList;
            this.lvReports.View = View.Details;
            this.lvReports.Columns.Add("Report", 220);
            this.lvReports.Columns.Add("Description", 320);
            foreach (ReportDescriptor descriptor in ReportManager.Reports)
            {
                if (!descriptor.IsVisible || !descriptor.IsEnabled)
                {
                    continue;
                }

                ListViewItem item = new ListViewItem(descriptor.Title);
                if (descriptor.ImageSmall != null)
                {
                    imageList.Images.Add(descriptor.ImageSmall);
                    item.ImageIndex = imageList.Images.Count - 1;
                }

                item.SubItems.Add(descriptor.Description);
                item.Tag = descriptor;
                this.lvReports.Items.Add(item);
            }

            this.lvReports.SelectedIndexChanged += (sender, e) => butOk.Enabled = this.CurrentReport != null;
            this.lvReports.DoubleClick += (sender, e) =>
            {
                if (this.CurrentReport != null)
                {
                    this.DialogResult = DialogResult.OK;
                }
            };

            butOk.DialogResult = DialogResult.OK;
            butOk.Enabled = false;
            butOk.Location = new Point(392, 8);
            butOk.Size = new Size(75, 23);
            butOk.Text = "OK";
            butCancel.DialogResult = DialogResult.Cancel;
            butCancel.Location = new Point(473, 8);
            butCancel.Size = new Size(75, 23);
            butCancel.Text = "Cancel";
            horizontalPanel.Controls.Add(butOk);
            horizontalPanel.Controls.Add(butCancel);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(560, 40);

            this.AcceptButton = butOk;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(560, 380);
            this.Controls.Add(this.lvReports);
            this.Controls.Add(horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmReportList";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Reports";
        }

        #endregion
    }
}
