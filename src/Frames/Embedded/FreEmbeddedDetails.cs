/*
 * Shows the details of one entry in a tab. The constructor keeps the connection and uses its name
 * as the tab text, or an empty text when it is null. Connect loads the connection into the details
 * frame that DoInitializeComponent created.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// The details of an entry, in a tab.
    /// </summary>
    public class FreEmbeddedDetails : FreEmbeddedView
    {
        #region Fields

        private readonly Connection connection;
        private FreConnectionDetails frame;

        #endregion

        #region Constructors

        public FreEmbeddedDetails(Connection connection)
        {
            this.connection = connection;
            this.Text = connection == null ? string.Empty : connection.Name;
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            // Always reports success, even when the stored connection is null.
            this.frame.LoadConnectionInControls(this.connection);
            return true;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.frame = new FreConnectionDetails { Dock = DockStyle.Fill, Name = "frame" };
            this.Controls.Add(this.frame);
            this.Name = "FreEmbeddedDetails";
        }

        #endregion
    }
}
