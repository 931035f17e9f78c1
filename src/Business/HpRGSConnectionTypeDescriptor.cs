/*
 * Describes the HP Remote Graphics entry type, a remote connection that opens externally through a
 * new HpRGSConnector and reports no credential support.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The HP Remote Graphics (RGS) entry type.
    /// </summary>
    public class HpRGSConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public HpRGSConnectionTypeDescriptor()
            : base("HP Remote Graphics (RGS)", ConnectionType.HpRgs, Resources.SessionHpRgsSmall, Resources.SessionHpRgsLarge)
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

        /// <summary>
        /// The entry and open mode are not consulted; each call returns a fresh HpRGSConnector.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new HpRGSConnector();
        }

        /// <summary>
        /// False, and unlike the Host type, this type overrides no host or credential accessor.
        /// </summary>
        public override bool SupportCredentials
        {
            get { return false; }
        }
    }
}
