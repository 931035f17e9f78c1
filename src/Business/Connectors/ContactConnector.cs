/*
 * Handles contact entries by showing the contact through the action manager. No session or process
 * is started, so Connect always yields a null result.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class ContactConnector : BaseConnector
    {
        #region Methods

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            ActionManager.ViewContact(connection);

            return null;
        }
        #endregion        
    }
}
