/*
 * Shows an entry's log in a tab by hosting a connection log list frame that fills the view.
 * DoInitializeComponent creates the frame, and Connect hands it the connection given to the
 * constructor, so Connect depends on the frame field that only DoInitializeComponent sets.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// The log of an entry, in a tab.
    /// </summary>
    public class FreEmbeddedLog : FreEmbeddedView
    {
        #region Fields

        private readonly Connection connection;
        private FreConnectionLogList frame;

        #endregion

        #region Constructors

        public FreEmbeddedLog(Connection connection)
        {
            this.connection = connection;
            // A null connection gives an empty tab title.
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
            this.frame = new FreConnectionLogList { Dock = DockStyle.Fill, Name = "frame" };
            this.Controls.Add(this.frame);
            this.Name = "FreEmbeddedLog";
        }

        #endregion
    }
}
