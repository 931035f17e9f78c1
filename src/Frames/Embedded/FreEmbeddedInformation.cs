/*
 * Shows the information of one entry in a tab, in view mode. The constructor keeps the connection
 * and uses its name as the tab text, or an empty text when it is null. Connect loads the
 * connection into the frame.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// The information of an entry (computer, contact, hardware...), read only, in a tab.
    /// </summary>
    public class FreEmbeddedInformation : FreEmbeddedView
    {
        #region Fields

        private readonly Connection connection;
        private FreInformation frame;

        #endregion

        #region Constructors

        public FreEmbeddedInformation(Connection connection)
        {
            this.connection = connection;
            this.Text = connection == null ? string.Empty : connection.Name;
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            // Set before the load, so the frame already has view mode while it fills its controls.
            this.frame.IsViewMode = true;
            this.frame.LoadConnectionInControls(this.connection);
            return true;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.frame = new FreInformation { Dock = DockStyle.Fill, Name = "frame" };
            this.Controls.Add(this.frame);
            this.Name = "FreEmbeddedInformation";
        }

        #endregion
    }
}
