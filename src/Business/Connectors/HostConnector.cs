/*
 * Opens a host entry by delegating to another connection. In sub-connection mode it opens the
 * host's only child directly or lets the user pick one in FrmSelectConnection. Otherwise the user
 * picks one of the host's templates, a clone of it receives the host's settings, and that clone is
 * opened. Every non-null result gets a fresh ID before it is returned.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class HostConnector : BaseConnector
    {
        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            if (connection.HostDetails.DoubleClickAction == DoubleClickActions.SelectSubConnection)
            {
                // No children means there is nothing to open; exactly one child is opened without
                // showing the dialog.
                if (connection.Children.Length == 0)
                {
                    return null;
                }

                if (connection.Children.Length == 1)
                {
                    return ProcessConnectionResult(ActionManager.OpenConnection(connection.Children[0], openConnectionMode));
                }

                using (FrmSelectConnection frmSelectConnection = new FrmSelectConnection())
                {
                    frmSelectConnection.LoadConnectionList(connection.Children);

                    // Cancelling the dialog opens nothing and returns null.
                    if (frmSelectConnection.ShowDialog() != DialogResult.OK)
                    {
                        return null;
                    }

                    return ProcessConnectionResult(ActionManager.OpenConnection(frmSelectConnection.CurrentItem, openConnectionMode));
                }
            }
            else
            {
                Connection selectedConnection = TemplateManager.SelectTemplate(connection.HostDetails.TemplateIDList);

                if (selectedConnection == null)
                {
                    return null;
                }

                // Cloned so that applying the host's settings leaves the stored template
                // unchanged.
                selectedConnection = selectedConnection.Clone(false);

                TemplateManager.ApplySpecificSettingsToTemplate(selectedConnection, connection, true, true, true, true, false, true);

                return ProcessConnectionResult(ActionManager.OpenConnection(selectedConnection, openConnectionMode));
            }
        }

        private ConnectionResult ProcessConnectionResult(ConnectionResult connectionResult)
        {
            if (connectionResult == null)
            {
                return null;
            }

            // Replaces the ID assigned when the delegated result was created; a null result from a
            // cancelled or failed open passes through as null.
            connectionResult.NewID();
            return connectionResult;
        }
    }
}
