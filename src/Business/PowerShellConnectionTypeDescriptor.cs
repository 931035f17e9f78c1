/*
 * Describes the PowerShell entry type as a remote connection that can run externally, opens with a
 * new PowerShell connector each time and offers no credentials.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The PowerShell entry type.
    /// </summary>
    public class PowerShellConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public PowerShellConnectionTypeDescriptor()
            : base("PowerShell", ConnectionType.PowerShell, Resources.SessionPowerShellSmall, Resources.SessionPowerShellLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.RemoteConnection; }
        }

        public override bool SupportExternal
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // The open mode is not looked at, so every open gets the same kind of connector.
            return new PowerShellConnector();
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
