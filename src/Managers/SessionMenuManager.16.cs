/*
 * Handles three session menu clicks. The agent-status click shows a virtual-channel status dialog
 * for the open embedded RDP session of the first selected entry. The two status clicks check edit
 * rights and then pass the whole selection to ConnectionStatusManager.
 */
using System;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Business.PS;
using static Daldevel.RemoteDesktopManager.Extensions;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class SessionMenuManager
    {
        // Virtual Channels
        private void mnuAgentStatus_Click(object sender, EventArgs eventArgs)
        {
            // No dialog opens when the enterprise check fails, the selection is empty, or the
            // entry has no open embedded session. Only the first selected entry is used.
            if (!RegistrationManager.ValidateEnterprise())
                return;

            var cs = new ConnectionControlStates(Source);
            var connection = cs.CurrentConnections.FirstOrDefault();
            if (connection == null)
                return;

            var embedded = QuickScriptManager.GetOpenedEmbeddedRDP(connection);
            if (embedded == null)
                return;

            // The using block disposes the dialog once ShowDialog returns, since a form shown
            // modally is not disposed on close.
            using (var frm = new FrmVirtualChannelStatus())
            {
                frm.Intialize(embedded.Client, connection);
                frm.ShowDialog();
            }
        }

        private void mnuStatusEdit_Click(object sender, EventArgs e)
        {
            // Rights are checked for Source.CurrentConnectionWithGroup. Any result other than Ok
            // shows the denial and stops before the status change reaches
            // Source.CurrentConnectionsWithGroups.
            var canSaveResult = SecurityManager.CanEditBySecurityGroupDetails(Source.CurrentConnectionWithGroup);
            if (canSaveResult.Result != CanSaveResult.ResultValue.Ok)
            {
                UIManager.ShowAccessDenied(canSaveResult);
                return;
            }

            ConnectionStatusManager.StatusEdit(Source.CurrentConnectionsWithGroups);
        }

        private void mnuStatus_Click(object sender, EventArgs e)
        {
            var canSaveResult = SecurityManager.CanEditBySecurityGroupDetails(Source.CurrentConnectionWithGroup);
            if (canSaveResult.Result != CanSaveResult.ResultValue.Ok)
            {
                UIManager.ShowAccessDenied(canSaveResult);
                return;
            }

            // The as cast passes null when the sender is not a ToolStripMenuItem.
            ConnectionStatusManager.StatusClick(sender as ToolStripMenuItem, Source.CurrentConnectionsWithGroups);
        }
    }
}
