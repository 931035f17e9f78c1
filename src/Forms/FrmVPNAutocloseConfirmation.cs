/*
 * Builds a top-most, fixed-size prompt whose answer the caller reads from DialogResult, because
 * each button carries its own result and closes the modal dialog when clicked. Enter picks Close
 * through AcceptButton, and Escape picks Keep Open through CancelButton. The message label fills
 * whatever space the bottom button panel leaves.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks, when a VPN has been open for its configured time, whether to close it now (Yes),
    /// ask again after another period (Ignore), or keep it open without asking again (Cancel).
    /// </summary>
    public class FrmVPNAutocloseConfirmation : FrmBase
    {
        #region Constructors

        /// <summary>
        /// vpnConnection and its VPN settings must not be null, because the message reads
        /// vpnConnection.VPN.CloseConnectionAfterTime.
        /// </summary>
        public FrmVPNAutocloseConfirmation(Connection vpnConnection)
        {
            Label lblMessage = new Label();
            Button butClose = new Button();
            Button butLater = new Button();
            Button butKeepOpen = new Button();
            HorizontalPanel horizontalPanel = new HorizontalPanel();

            lblMessage.Dock = DockStyle.Fill;
            lblMessage.Padding = new Padding(12);
            // The minutes come straight from the VPN setting, so a setting of 30 reads "has been
            // open for 30 minute(s)".
            lblMessage.Text = string.Format("The VPN {0} has been open for {1} minute(s). Do you want to close it?", vpnConnection.Name, vpnConnection.VPN.CloseConnectionAfterTime);
            // Clicking a button that has a DialogResult closes the modal dialog with that result,
            // so no click handlers are needed.
            butClose.DialogResult = DialogResult.Yes;
            butClose.Location = new Point(156, 8);
            butClose.Size = new Size(75, 23);
            butClose.Text = "Close";
            butLater.DialogResult = DialogResult.Ignore;
            butLater.Location = new Point(237, 8);
            butLater.Size = new Size(75, 23);
            butLater.Text = "Later";
            butKeepOpen.DialogResult = DialogResult.Cancel;
            butKeepOpen.Location = new Point(318, 8);
            butKeepOpen.Size = new Size(75, 23);
            butKeepOpen.Text = "Keep Open";
            horizontalPanel.Controls.Add(butClose);
            horizontalPanel.Controls.Add(butLater);
            horizontalPanel.Controls.Add(butKeepOpen);
            horizontalPanel.Dock = DockStyle.Bottom;
            horizontalPanel.Size = new Size(404, 40);

            this.AcceptButton = butClose;
            this.CancelButton = butKeepOpen;
            this.ClientSize = new Size(404, 110);
            // The label is added before the panel because docking lays out the last-added control
            // first: the panel takes its bottom strip and the Fill label gets the rest.
            this.Controls.Add(lblMessage);
            this.Controls.Add(horizontalPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmVPNAutocloseConfirmation";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "VPN";
            // TopMost keeps the question above other windows.
            this.TopMost = true;
        }

        #endregion
    }
}
