/*
 * Opens a LogMeIn connection in a web browser, passing the connection's LogMeIn settings, their
 * URL and their chosen browser to the inherited OpenBrowser.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class LogMeInConnector : WebBrowserConnector
    {
        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return OpenBrowser(connection, connection.LogMeIn, connection.LogMeIn.Url, connection.LogMeIn.WebBrowserApplication, openConnectionMode);
        }
    }
}
