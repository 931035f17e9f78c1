/*
 * Opens a Citrix entry through the shared browser launcher. It passes the Citrix settings as the
 * web settings, together with their URL and chosen browser, so it follows the same launch and
 * auto-fill rules as web entries.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SHDocVw;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class CitrixWebConnector : WebBrowserConnector
    {
        #region Methods
        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {            
            return OpenBrowser(connection, connection.Citrix, connection.Citrix.Url, connection.Citrix.WebBrowserApplication, openConnectionMode);
        }
        #endregion

    }
    
}
