/*
 * Three dashboard connectors build the Hyper-V, VMware and XenServer virtual-machine views. Each
 * returns null for a missing connection or when RegistrationManager.ValidateEnterprise fails, then
 * creates the matching frame from the connection and attaches the result to it. Only the Hyper-V
 * variant prepares credentials first.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using XenAPI;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedHyperVDashboardConnector : EmbeddedConnector
    {
        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            if (result.Connection == null)
            {
                return null;
            }

            // Comes after the null test, so a missing connection returns null without any edition
            // check.
            if (!RegistrationManager.ValidateEnterprise())
            {
                return null;
            }

            if (result.Connection != null)
            {
                // A HyperV-type result with its own HyperV user name prepares credentials from the
                // CurrentSession tool source; any other case, including an empty user name, uses
                // the default PrepareCredentials overload.
                if (result.ConnectionType == ConnectionType.HyperV && !string.IsNullOrEmpty(result.Connection.HyperV.UserName))
                {
                    SessionToolManager.PrepareCredentials(result.Connection, ToolCredentialSource.CurrentSession);
                }
                else
                {
                    SessionToolManager.PrepareCredentials(result.Connection);
                }
            }

            // The result is assigned through the initializer after construction, so the frame's
            // constructor runs without it.
            return new FreEmbeddedHyperVVirtualMachines(result.Connection) { ConnectionResult = result };
        }
    }

    public class EmbeddedVMwareDashboardConnector : EmbeddedConnector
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

            return new FreEmbeddedVMwareVirtualMachines(result.Connection) { ConnectionResult = result };
        }
    }

    public class EmbeddedXenServerDashboardConnector : EmbeddedConnector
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

            return new FreEmbeddedXenServerVirtualMachines(result.Connection) { ConnectionResult = result };
        }
    }
}
