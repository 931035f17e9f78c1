/*
 * Shows the entries' notifications in a tab titled "Notifications", through a notification list
 * view frame that DoInitializeComponent docks to fill the view.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// The notifications of the entries, in a tab.
    /// </summary>
    public class FreEmbeddedNotification : FreEmbeddedView
    {
        #region Fields

        private FreNotificationListView frame;

        #endregion

        #region Constructors

        public FreEmbeddedNotification()
        {
            this.Text = "Notifications";
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.frame = new FreNotificationListView { Dock = DockStyle.Fill, Name = "frame" };
            this.Controls.Add(this.frame);
            this.Name = "FreEmbeddedNotification";
        }

        #endregion
    }
}
