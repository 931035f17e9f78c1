/*
 * Connector whose Connect returns null for every connection and open mode, so no session is
 * produced.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class DatabaseConnector : BaseConnector
    {

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return null;
        }
    }
}
