/*
 * Shows the attachment list of one entry or group inside a tab. The constructor keeps the
 * connection and uses its name as the tab text, or an empty text when it is null.
 * DoInitializeComponent creates the list frame that fills the tab, and Connect hands the stored
 * connection to that frame.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// The attachments of an entry or a group, in a tab.
    /// </summary>
    public class FreEmbeddedAttachments : FreEmbeddedView
    {
        #region Fields

        private readonly Connection connection;
        private FreAttachmentList frame;

        #endregion

        #region Constructors

        public FreEmbeddedAttachments(Connection connection)
        {
            this.connection = connection;
            this.Text = connection == null ? string.Empty : connection.Name;
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            this.frame.LoadConnectionInControls(this.connection);
            return true;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.frame = new FreAttachmentList { Dock = DockStyle.Fill, Name = "frame" };
            this.Controls.Add(this.frame);
            this.Name = "FreEmbeddedAttachments";
        }

        #endregion
    }
}
