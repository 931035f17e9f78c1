/*
 * Registers the VMware entry type as a remote connection that opens embedded in a VMware dashboard
 * connector and takes no credentials.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The VMware entry type.
    /// </summary>
    public class VMwareConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public VMwareConnectionTypeDescriptor()
            : base("VMware", ConnectionType.VMWare, Resources.RibbonVMWareSmall, Resources.RibbonVMWareLarge)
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

        /// <summary>
        /// Ignores the connection and the requested mode, so each call returns a new embedded
        /// dashboard connector.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new EmbeddedVMwareDashboardConnector();
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
