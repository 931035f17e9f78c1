/*
 * Builds the embedded frame for an Active Directory console connection. It returns null when the
 * result carries no connection or the enterprise registration check fails. Otherwise it prepares
 * the connection's credentials first, then builds the frame, which keeps the original result.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedActiveDirectoryConsoleDashboardConnector : EmbeddedConnector
    {
        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            if (result.Connection == null)
            {
                return null;
            }

            if (!RegistrationManager.ValidateEnterprise())
            {
                return null;
            }

            if (result.Connection != null)
            {
                // For ADConsole results whose console user name is set, credentials come from the
                // current session; any other case uses the one-argument overload.
                if (result.ConnectionType == ConnectionType.ADConsole && !string.IsNullOrEmpty(result.Connection.ActiveDirectoryConsole.UserName))
                {
                    SessionToolManager.PrepareCredentials(result.Connection, ToolCredentialSource.CurrentSession);
                }
                else
                {
                    SessionToolManager.PrepareCredentials(result.Connection);
                }
            }

            return new FreEmbeddedActiveDirectoryConsole(result.Connection)
            {
                ConnectionResult = result
            };
        }
    }
}
