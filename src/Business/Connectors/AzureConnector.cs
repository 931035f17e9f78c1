/*
 * Declares the connector for Azure entries as a BaseConnector subclass with its own override of
 * the Connect entry point.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.AzureManagement;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class AzureConnector : BaseConnector
    {
        #region Methods

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return null;
        }
        #endregion        
    }
}
