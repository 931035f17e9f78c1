/*
 * Describes the VMware Dashboard entry type to the rest of the program. It gives the display name,
 * type key and icons, files the type under remote connections, opens it embedded and takes no
 * credentials.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The VMware Dashboard entry type.
    /// </summary>
    public class VMwareConsoleConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public VMwareConsoleConnectionTypeDescriptor()
            : base("VMware Dashboard", ConnectionType.VMWareConsole, Resources.SessionVMWareConsoleSmall, Resources.SessionVMWareConsoleLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.RemoteConnection; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // The connection and requested mode are ignored, so every open yields a new embedded
            // dashboard connector, whatever mode the caller asked for.
            return new EmbeddedVMwareDashboardConnector();
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
