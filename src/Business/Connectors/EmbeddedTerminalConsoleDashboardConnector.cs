/*
 * Opens the terminal console dashboard as an embedded sessions view for the connection's
 * configured host. CreateFrame returns null, and so does Connect, when there is no connection or
 * the enterprise check fails. Otherwise the view is initialized with the host and the auto-refresh
 * flag and is linked to the result.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedTerminalConsoleDashboardConnector : EmbeddedConnector
    {
        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            if (result.Connection == null) { return null; }

            if (RegistrationManager.ValidateEnterprise() == false) { return null; }
            
            var embeddedSessions = new FreEmbeddedTerminalSessions(result.Connection);
            embeddedSessions.Initialize(result.Connection.TerminalConsole.Host, false, result.Connection.TerminalConsole.AutoRefresh);
            embeddedSessions.ConnectionResult = result;

            return embeddedSessions;
        }
    }
}
