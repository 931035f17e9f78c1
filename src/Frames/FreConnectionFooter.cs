/*
 * Shows the entry's name, followed by " - " and its host when it has one, in a label that ends in
 * an ellipsis when the text is too long.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Footer of a session tab: the name and host of the entry shown.
    /// </summary>
    public class FreConnectionFooter : FreBase
    {
        private Label lblDetails;

        public void LoadConnectionDetails(Connection connection)
        {
            this.lblDetails.Text = connection == null ? string.Empty
                : string.IsNullOrEmpty(connection.Host) ? connection.Name : connection.Name + " - " + connection.Host;
        }

        public void SetControlStates()
        {
        }

        protected override void DoInitializeComponent()
        {
            this.lblDetails = new Label();
            this.lblDetails.AutoEllipsis = true;
            this.lblDetails.Dock = DockStyle.Fill;
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Tag = "[Value]";
            this.lblDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Controls.Add(this.lblDetails);
            Height = 22;
        }
    }
}
