/*
 * Opens an add-on session in an external process by handing the connection's add-on properties to
 * the add-on and wrapping the process it returns in a ConnectionResult. Add-ons that implement
 * ISessionAddOn3 also receive the whole connection and return a result carrying an ID, and their
 * process is moved to the connection's display monitor; older add-ons return only a process.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class AddOnConnector : BaseConnector
    {
        private readonly ISessionAddOn sessionAddOn;

        public AddOnConnector(ISessionAddOn sessionAddOn)
        {
            this.sessionAddOn = sessionAddOn;
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // The as-cast yields null for add-ons that implement only the older interface, and
            // that null selects the second branch.
            ISessionAddOn3 addon3 = sessionAddOn as ISessionAddOn3;
            if (addon3 != null)
            {
                ExternalConnectionAddOnResult result = 
                    addon3.ConnectExternal(connection.AddOn.Properties, connection);

                // A null result from the add-on aborts the connection, so Connect returns null
                // instead of a result.
                if (result == null)
                    return null;

                ScreenHelper.MoveToDisplayMonitor(result.Process, connection.DisplayMonitor);
                ConnectionResult conResult = new ConnectionResult(result.ResultID, ConnectionType.AddOn, connection.ConnectionSubType,
                    connection, openConnectionMode, result.Process);

                return conResult;
            }
            else
            {
                Process process = sessionAddOn.ConnectExternal(connection.AddOn.Properties);
                return new ConnectionResult(ConnectionType.AddOn, connection.ConnectionSubType, connection, openConnectionMode, process);
            }
        }
    }
}
