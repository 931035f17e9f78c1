/*
 * Shows NotificationManager.List as a two-column details list and reloads it whenever the manager
 * raises NotificationListChanged. The handler is attached in DoInitializeComponent and detached in
 * Dispose, so the manager's event no longer reaches the frame once it is disposed. The first load
 * waits until the window handle exists.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// The notifications of the entries (expirations, warnings), kept up to date with the
    /// notification list; a double click edits the notification when it can be edited.
    /// </summary>
    public class FreNotificationListView : FreBase
    {
        #region Fields

        private ListView lvNotifications;

        #endregion Fields

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                NotificationManager.NotificationListChanged -= NotificationListChanged;
            }

            base.Dispose(disposing);
        }

        protected override void DoInitializeComponent()
        {
            this.lvNotifications = new ListView();
            SuspendLayout();
            this.lvNotifications.Columns.Add("Level", 80);
            this.lvNotifications.Columns.Add("Details", 400);
            this.lvNotifications.Dock = DockStyle.Fill;
            this.lvNotifications.FullRowSelect = true;
            this.lvNotifications.Name = "lvNotifications";
            this.lvNotifications.View = View.Details;
            this.lvNotifications.DoubleClick += LvNotificationsDoubleClick;
            Controls.Add(this.lvNotifications);
            ResumeLayout(false);

            NotificationManager.NotificationListChanged += NotificationListChanged;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            LoadNotifications();
        }

        private void LoadNotifications()
        {
            // BeginUpdate holds back repainting while the rows are rebuilt. The finally block
            // makes EndUpdate run even if adding a row throws.
            this.lvNotifications.BeginUpdate();
            try
            {
                this.lvNotifications.Items.Clear();
                foreach (NotificationInfo notification in NotificationManager.List)
                {
                    ListViewItem item = new ListViewItem(new[] { notification.Level.ToString(), notification.Details });
                    item.Tag = notification;
                    this.lvNotifications.Items.Add(item);
                }
            }
            finally
            {
                this.lvNotifications.EndUpdate();
            }
        }

        private void LvNotificationsDoubleClick(object sender, EventArgs e)
        {
            // Takes the tag of the first selected row. With no selection, or a tag that is not a
            // NotificationInfo, notification is null and the double click does nothing.
            NotificationInfo notification = this.lvNotifications.SelectedItems.Count == 0 ? null : this.lvNotifications.SelectedItems[0].Tag as NotificationInfo;
            // Short-circuit order means Edit runs only when CanEdit agrees, and the list reloads
            // only when Edit reports success.
            if (notification != null && NotificationManager.CanEdit(notification) && NotificationManager.Edit(notification))
            {
                LoadNotifications();
            }
        }

        private void NotificationListChanged(object sender, EventArgs e)
        {
            // BeginInvoke posts the reload to the thread that owns the handle and needs that
            // handle. Before the handle exists, the change is skipped and OnHandleCreated performs
            // the first load.
            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)LoadNotifications);
            }
        }

        #endregion Methods
    }
}
